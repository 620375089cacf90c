/*
 * Static helper for the UI layer. It gates input during a step-by-step guide through a filter that
 * can be paused and resumed, looks up child objects by path, and fills sprites and labels with
 * icons, quality frames, coloured names and attribute text taken from DataManager's tables and the
 * language container. Most methods take a type integer cast to ICON_TYPE plus a template id,
 * resolve the matching description record, and then either set widget fields or return a string.
 * Tip and popup methods first store their input in static fields on the target view and only then
 * ask GUIManager to show it, so that order must be kept. The guide filter state is shared by the
 * GuideControl setter, FilterGuide, PauseFilter, ResumeFilter and ClearFilter, which must be used
 * as pause/resume pairs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 界面公共库
/// </summary>
public class UIHelper
{
    // Item main type of hero soul pieces, which use the soul icon set.
    public const int SOUL_MAINTYPE = (int)EProductType.Hero;

    // Icon kinds for GetQualityIcon(type, tempID); the small rank frame is an equipment's.
    public static class eIconType
    {
        public const int eIcon_RankInSmall = (int)ICON_TYPE.Equip;
    }

    /// <summary>
    /// True from the first PauseFilter until the ResumeFilter that brings the nesting counter back
    /// to zero. While it is set, the GuideControl setter parks new targets in m_CacheControl
    /// instead of activating them, so FilterGuide stays open during the pause.
    /// </summary>
    private static bool m_IsOnPause = false;
    /// <summary>
    /// Nesting depth of PauseFilter calls. Only the resume that brings it back to zero unpauses.
    /// For example, two pauses followed by one resume leave it at 1, and the filter stays paused.
    /// </summary>
    private static int m_PauseIndex = 0;

    /// <summary>
    /// Guide target held back while the filter is paused. ResumeFilter moves it into m_GuideControl
    /// and clears it, and a null assignment to GuideControl or ClearFilter drops it.
    /// </summary>
    private static GameObject m_CacheControl = null;
    /// <summary>
    /// Object the guide filter lets input through to. Null means no guide is active, and
    /// FilterGuide then lets every object pass.
    /// </summary>
    private static GameObject m_GuideControl = null;

    /// <summary>
    /// Entry point for starting or ending a guide step. Reading returns only the live target, so
    /// during a pause it returns null even when a target is cached.
    /// </summary>
    public static GameObject GuideControl
    {
        get{ return m_GuideControl; }
        set
        {
            // Null ends the guide in both slots at once, even mid-pause, so a later ResumeFilter
            // has nothing to restore.
            if (value == null)
            {
                m_CacheControl = null;
                m_GuideControl = null;
                return;
            }

            // While paused, the new target only becomes live when the last ResumeFilter runs, so
            // input stays unfiltered until then.
            if (m_IsOnPause)
            {
                m_CacheControl = value;
            }
            else
            {
                m_GuideControl = value;
            }
        }
    }    

    /// <summary>
    /// 新手引导过滤
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static bool FilterGuide(GameObject go)
    {
        // Returns true when input to go should be accepted. Without a live guide target every
        // object passes, which is also the state during a pause because PauseFilter moves the
        // target out.
        if (m_GuideControl == null)            
            return true;        

        // Checked before the target comparison, so an object named "GuideFinish" passes whatever
        // the current target is.
        if (go.name == "GuideFinish")
            return true;

        // An object named "InputHandler" is refused while a guide is active, even though it is not
        // the target.
        if (go.name == "InputHandler")
            return false;
                        
        // Only the target itself or a direct child passes: the parent comparison does not walk
        // further up, so a grandchild of the target is refused.
        if (m_GuideControl == go || go.transform.parent == m_GuideControl.transform)
            return true;        

        return false;
    }

#region 过滤器重定义接口
    /// <summary>
    /// Suspends guide filtering. It can be nested, and each call must be matched by a ResumeFilter.
    /// </summary>
    public static void PauseFilter()
    {
        // Counted before the target moves, so a nested pause still raises the depth even when
        // there is nothing to cache.
        m_PauseIndex++;
        
        // On a nested pause the live slot is already null. The guard keeps that null from
        // overwriting the target cached by the outer pause.
        if (m_GuideControl != null)
        {
            m_CacheControl = m_GuideControl;
            m_GuideControl = null;
        }

        // From here on the GuideControl setter writes into the cache, so a target assigned
        // mid-pause does not reopen filtering early.
        m_IsOnPause = true;
    }

    /// <summary>
    /// Undoes one PauseFilter. Filtering comes back only when the nesting depth falls to zero or
    /// below.
    /// </summary>
    public static void ResumeFilter()
    {
        m_PauseIndex--;

        // With the depth still above zero an outer pause is active, so the flag and the cached
        // target are left as they are.
        if (m_PauseIndex > 0)
            return;
        
        m_IsOnPause = false;

        // Nothing is restored if the guide was ended with a null assignment during the pause,
        // because that assignment cleared the cache too.
        if (m_CacheControl != null)
        {
            m_GuideControl = m_CacheControl;
            m_CacheControl = null;            
        }
    }

    /// <summary>
    /// Hard reset of all four fields whatever the nesting depth, for example when a guide ends
    /// abruptly. Pauses still outstanding are forgotten rather than unwound.
    /// </summary>
    public static void ClearFilter()
    {
        m_IsOnPause = false;
        m_PauseIndex = 0;    
        m_CacheControl = null;
        m_GuideControl = null;        
    }
#endregion

#region UIView下的方法
    /// <summary>
    /// 获取指定物体下的指定子物体
    /// parent：父物体
    /// childPath：子物体的绝对路径(其中根为Parent)如‘ｆ/ｆｉｎｄ/ｃｈｉｌｄ’
    /// </summary>
    public static T GetChild<T>(GameObject parent, string childPath) where T : MonoBehaviour
    {
        // A null parent returns null without logging; otherwise the transform overload below does
        // the search and the logging.
        if (parent == null)
            return null;

        return GetChild<T>(parent.transform, childPath);
    }

    /// <summary>
    /// 获取指定变换下的指定子物体
    /// parentTrans：父物体变换
    /// childPath：子物体的绝对路径(其中根为Parent)如‘ｆ/ｆｉｎｄ/ｃｈｉｌｄ’
    /// </summary>
    public static T GetChild<T>(Transform parentTrans, string childPath) where T : MonoBehaviour
    {
        // Like the GameObject overload, a null transform is reported only by the null return.
        if (parentTrans == null)
            return null;

        // The path is resolved relative to parentTrans, with segments separated by '/', as in the
        // summary's example.
        Transform trans = parentTrans.FindChild(childPath);

        if (trans != null)
        {
            // If the child exists but lacks a T component, a warning naming the path and type is
            // logged and null is still returned, so callers must check the result in both failure
            // cases.
            T component = trans.GetComponent<T>();

            if (component == null)
            {
                Debuger.LogWarning(childPath + " is not exist component: " + typeof(T));
            }

            return component;
        }
        else
        {
            // The warning carries the parent's name so the failing lookup can be traced in the
            // log.
            Debuger.LogWarning(parentTrans.name + " : can't find child: " + childPath);
            return null;
        }
    }    

    /// <summary>
    /// 获取指定物体下的指定子物体
    /// parent：父物体
    /// childPath：子物体的绝对路径(其中根为Parent)如‘ｆ/ｆｉｎｄ/ｃｈｉｌｄ’
    /// </summary>
    public static GameObject GetChild(GameObject parent, string childPath)
    {
        // Keeps the GameObject form consistent with the transform form: a null parent or a missing
        // child both give null.
        if (parent == null)
            return null;

        Transform childTrans = GetChild(parent.transform, childPath);

        // The transform overload has already logged a missing child, so nothing more is logged
        // here.
        return childTrans == null ? null : childTrans.gameObject;
    }

    /// <summary>
    /// 获取指定变换下的指定子物体
    /// parentTrans：父物体变换
    /// childPath：子物体的绝对路径(其中根为Parent)如‘ｆ/ｆｉｎｄ/ｃｈｉｌｄ’
    /// </summary>
    public static Transform GetChild(Transform parentTrans, string childPath)
    {
        // Untyped variant of the lookup; it logs a missing child but never checks for a component.
        if (parentTrans == null)
            return null;

        Transform trans = parentTrans.FindChild(childPath);

        if (trans == null)
        {
            Debuger.LogWarning(parentTrans.name + " : can't find child: " + childPath);
        }

        return trans;
    }

    /// <summary>
    /// 获取指定物体下的指定子物体
    /// parent：父物体
    /// childPath：子物体的绝对路径(其中根为Parent)如‘ｆ/ｆｉｎｄ/ｃｈｉｌｄ’
    /// </summary>
    public static GameObject GetChild(IView view, string childPath)
    {
        // The lookup is left to the view's own path resolution; view is dereferenced, so it must
        // not be null.
        return view.GetChildByPath(childPath);        
    }

    /// <summary>
    /// Resolves a guide step's target from a string that names the view and the child path,
    /// separated by '#'. For a path like "BagView#grid/item1", field 0 gives the view name
    /// "BagView" and field 1 gives the child path "grid/item1".
    /// </summary>
    public static GameObject GetChildForGuide(string path)
    {
        // A path without '#' cannot be split into view and child, so it is rejected with a warning
        // before any view lookup.
        if (!path.Contains("#"))
        {
            Debuger.LogWarning("UI Component path is not correct!");
            return null;
        }

        string viewName = XmlHelper.GetStrValue(path, 0);
        string childPath = XmlHelper.GetStrValue(path, 1);

        // The view is fetched from GUIManager by name, and the child is then resolved through that
        // view's own path lookup.
        return GetChild(GUIManager.Instance.GetView(viewName), childPath);
    }
#endregion

    /// <summary>
    /// Makes a sibling copy of a template item, for example to grow a list of icons. It returns
    /// null for a null template.
    /// </summary>
    public static GameObject CloneTemplate(GameObject template)
    {
        if (template == null)
            return null;

        // Instantiate on its own leaves the copy at the scene root. The lines below put it under
        // the template's parent and copy the local position and scale so it looks like the
        // template in the same layout; rotation is not copied.
        GameObject go = GameObject.Instantiate(template) as GameObject;

        go.transform.parent = template.transform.parent;
        go.transform.localPosition = template.transform.localPosition;
        go.transform.localScale = template.transform.localScale;

        return go;
    }

    /// <summary>
    /// Maps a reward's ICON_TYPE to the matching TipType and forwards obj unchanged; Reputation
    /// maps to TipType.Rep. Icon types without a branch show no tip at all.
    /// </summary>
    public static void ShowTipByAward(object obj, ICON_TYPE iconType)
    {
        if (iconType == ICON_TYPE.Equip)
        {
            ShowTipByTipType(obj, TipType.EquiptTemp);
        }
        else if (iconType == ICON_TYPE.Item)
        {
            ShowTipByTipType(obj, TipType.Item);
        }
        else if (iconType == ICON_TYPE.Coin)
        {
            ShowTipByTipType(obj, TipType.Coin);
        }
        else if (iconType == ICON_TYPE.Gold)
        {
            ShowTipByTipType(obj, TipType.Gold);
        }
        else if (iconType == ICON_TYPE.Exp)
        {
            ShowTipByTipType(obj, TipType.Exp);
        }
        else if (iconType == ICON_TYPE.Title)
        {
            ShowTipByTipType(obj, TipType.Title);
        }
        else if (iconType == ICON_TYPE.HeroExp)
        {
            ShowTipByTipType(obj, TipType.HeroExp);
        }
        else if (iconType == ICON_TYPE.WuJiang)
        {
            ShowTipByTipType(obj, TipType.WuJiang);
        }
        else if (iconType == ICON_TYPE.Reputation)
        {
            ShowTipByTipType(obj, TipType.Rep);
        }
        else if (iconType == ICON_TYPE.GreenHeroSoul)
        {
            ShowTipByTipType(obj, TipType.GreenHeroSoul);
        }
        else if (iconType == ICON_TYPE.BlueHeroSoul)
        {
            ShowTipByTipType(obj, TipType.BlueHeroSoul);
        }
        else if (iconType == ICON_TYPE.PurpleHeroSoul)
        {
            ShowTipByTipType(obj, TipType.PurpleHeroSoul);
        }
        else if (iconType == ICON_TYPE.OrangeHeroSoul)
        {
            ShowTipByTipType(obj, TipType.OrangeHeroSoul);
        }
        else if (iconType == ICON_TYPE.Tili)
        {
            ShowTipByTipType(obj, TipType.Tili);
        }
        else if (iconType == ICON_TYPE.MaxTili)
        {
            ShowTipByTipType(obj, TipType.MaxTili);
        }
        else if (iconType == ICON_TYPE.ForceContribution)
        {
            ShowTipByTipType(obj, TipType.ForceContribution);
        }
        else if (iconType == ICON_TYPE.ForceBuild)
        {
            ShowTipByTipType(obj, TipType.ForceBuild);
        }
        else if (iconType == ICON_TYPE.ForceCapital)
        {
            ShowTipByTipType(obj, TipType.ForceCapital);
        }
        else if (iconType == ICON_TYPE.Fashion)
        {
            ShowTipByTipType(obj, TipType.Fashion);
        }
        else if (iconType == ICON_TYPE.StrengthOfFaith)
        {
            ShowTipByTipType(obj, TipType.StrengthOfFaith);
        }
    }

    public static void ShowTipByTipType(object obj, TipType tipType)
    {
        // For EquiptDetail, obj must be an Equip instance. Every other tip type unboxes obj as an
        // int template id.
        if (tipType == TipType.EquiptDetail)
        {
            // Static fields are filled before ShowView so the view can read them when it opens; if
            // the order were swapped it would read the previous call's values.
            EquipTipsView.Eq = obj as Equip;
            EquipTipsView.Type = EquipTipsView.InputDataType.Data;
            GUIManager.Instance.ShowView<EquipTipsView>();
        }
        else
        {
            // Unboxing to int only works for a boxed int. A boxed long or any other type throws
            // InvalidCastException here, before any branch runs.
            int tempId = (int)obj;

            if (tipType == TipType.EquiptTemp)
            {  
                EquipTipsView.TempID = tempId;
                EquipTipsView.Type = EquipTipsView.InputDataType.TempId;
                GUIManager.Instance.ShowView<EquipTipsView>();
            }
            else if (tipType == TipType.WuJiang)
            {
                // The hero tip view receives the looked-up description record instead of the raw
                // id.
                HeroTipsView.kHeroDesc = DataManager.Instance.HeroDesContainer.GetData(tempId);
                GUIManager.Instance.ShowView<HeroTipsView>();
            }
            else if (tipType == TipType.Coin || tipType == TipType.Gold || tipType == TipType.Exp
                || tipType == TipType.HeroExp || tipType == TipType.Rep || tipType == TipType.GreenHeroSoul
                || tipType == TipType.BlueHeroSoul || tipType == TipType.PurpleHeroSoul || tipType == TipType.OrangeHeroSoul
                || tipType == TipType.Tili || tipType == TipType.MaxTili || tipType == TipType.ForceContribution || tipType == TipType.ForceBuild || tipType == TipType.ForceCapital || tipType == TipType.StrengthOfFaith)
            {
                // The common tip view receives only the tip type; tempId is not passed on for
                // these currency-like kinds.
                CommonTipsView.ItemType = tipType;
                GUIManager.Instance.ShowView<CommonTipsView>();
            }
            else if (tipType == TipType.Item)
            {
                ItemTipsView.TempID = tempId;
                GUIManager.Instance.ShowView<ItemTipsView>();
            }
            else if (tipType == TipType.Title)
            {
                TitleTipsView.TempID = tempId;
                GUIManager.Instance.ShowView<TitleTipsView>();
            }
            else if (tipType == TipType.Fashion)
            {
                // Fashion tips need a further lookup to choose between two views, which
                // ShowFashionTipView does.
                ShowFashionTipView(tempId);
            }
        }
    }

    /// <summary>
    /// An id that is not in the fashion table returns silently without opening any view. Otherwise
    /// the fashion type decides between the wing tip view and the general fashion tip view, and the
    /// id is handed over through the chosen view's static TempID.
    /// </summary>
    public static void ShowFashionTipView(int tempID)
    {
        if(!DataManager.Instance.FashionDescContainer.IsExist(tempID))
        {
            return;
        }

        FashionType artifactType = DataManager.Instance.FashionDescContainer.GetFashonType(tempID);

        if(artifactType == FashionType.Wing)
        {
            WingsTipsView.TempID = tempID;
            GUIManager.Instance.ShowView<WingsTipsView>();
        }
        else
        {
            FashionTipsView.TempID = tempID;
            GUIManager.Instance.ShowView<FashionTipsView>();
        }        
    }

    /// <summary>
    /// Skill id and level are both stored on the view before it opens, so the tip can show
    /// level-specific data.
    /// </summary>
    public static void ShowSkillTip(int skillID, int lv)
	{
        SkillTipsView.TempID = skillID;
        SkillTipsView.Lv = lv;
        GUIManager.Instance.ShowView<SkillTipsView>();
	}

    #region 设置Icon及品质相关函数
    /// <summary>
    /// 更新图标头像函数
    /// </summary>
    public static bool SetSprite(UISprite sprite, string atlas, string spriteName)
    {
        // Returns true only when the sprite exists, the atlas loads and carries a UIAtlas
        // component, and spriteName is found in that atlas. The icon setters below chain fallback
        // atlases on a false result.
        if (sprite == null)
        {
            return false;
        }

        // Atlas names are resource names understood by ResourcesManager; a failed load returns
        // false and leaves the sprite untouched.
        GameObject go = ResourcesManager.Instance.LoadUIAtlas(atlas);
        
        if(go == null)
        {
            return false;
        }

        UIAtlas tempAtlas = go.GetComponent<UIAtlas>();

        if (tempAtlas != null)
        {
            // The atlas is switched before validation, so after a failed name check the sprite
            // keeps the new atlas and shows "none".
            sprite.atlas = tempAtlas;
            sprite.spriteName = spriteName;

            if (!sprite.isValid)
            {
                sprite.spriteName = "none";
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// 设置英雄头像
    /// </summary>
    public static void SetHeroHeadSprite(UISprite sprite, string spriteName)
    {
        // Single-atlas lookup; a name missing from the hero atlas leaves the sprite showing
        // "none".
        SetSprite(sprite, "Atlas_HeroIcon", spriteName);
    }

    /// <summary>
    /// 设置装备头像
    /// </summary>
    public static void SetEquipIcon(UISprite sprite, string spriteName)
    {
        // Single-atlas lookup in the equipment icon atlas; the bool result of SetSprite is
        // discarded.
        SetSprite(sprite, "Atlas_EquipIcon", spriteName);
    }

    /// <summary>
    /// 设置时装头像
    /// </summary>
    public static void SetFashionIcon(UISprite sprite, string spriteName)
    {
        // Single-atlas lookup in the fashion icon atlas.
        SetSprite(sprite, "Atlas_FashionIcon", spriteName);
    }

    /// <summary>
    /// 设置道具图标
    /// </summary>
    public static void SetItemIcon(UISprite sprite, string spriteName)
    {
        // Item icons are spread over three atlases that are tried in order. A name found in none
        // of them leaves the sprite on the third atlas showing "none".
        if (!SetSprite(sprite, "Atlas_ItemIcon", spriteName))
        {
            if (!SetSprite(sprite, "Atlas_ItemIcon2", spriteName))
            {
                SetSprite(sprite, "Atlas_ItemIcon3", spriteName);
            }
        }
    }
        
    /// <summary>
    /// 设置玩家头像
    /// </summary>
    public static void SetPlayerHeadSprite(UISprite sprite, string spriteName)
    {
        // Player portraits come from one atlas; failures are silent to the caller.
        SetSprite(sprite, "Atlas_PlayerIcon", spriteName);
    }

    /// <summary>
    /// 设置玩家主城头衔
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="spriteName"></param>
    /// <param name="bHigh"></param>
    public static void SetPlayerNameSprite(UISprite sprite, string spriteName, bool bHigh)
    {
        // Only the sprite's colour changes: white when bHigh is true, black otherwise.
        if (bHigh)
        {
            sprite.GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            sprite.GetComponent<UISprite>().color = Color.black;
        }
    }

    /// <summary>
    /// 设置技能图标
    /// </summary>
    public static void SetSkillIcon(UISprite sprite, string spriteName)
    {
        // Skill icons are split over two atlases; the second is tried only when the first lacks
        // the name.
        if (!SetSprite(sprite, "Atlas_SkillIcon", spriteName))
        {
            SetSprite(sprite, "Atlas_SkillIcon2", spriteName);
        }
    }

    /// <summary>
    /// 设置NPC头像
    /// </summary>
    public static void SetNPCIcon(UISprite sprite, string spriteName)
    {
        // NPC portraits come from their own atlas with no fallback.
        SetSprite(sprite, "Atlas_NPCIcon", spriteName);
    }

    /// <summary>
    /// 设置美女图标
    /// </summary>
    public static void SetBeautyIcon(UISprite sprite, string spriteName)
    {
        // Single-atlas lookup for this icon set.
        SetSprite(sprite, "Atlas_BeautyIcon", spriteName);
    }

    /// <summary>
    /// 设置英雄光圈图片
    /// </summary>
    public static void SetHeroCycleIcon(UISprite sprite, string spriteName)
    {
        // Hero ring images are split over two atlases, tried in order.
        if (!SetSprite(sprite, "Atlas_HeroCycleIcon1", spriteName))
        {
            SetSprite(sprite, "Atlas_HeroCycleIcon2", spriteName);
        }
    }

    /// <summary>
    /// 设置将魂图标
    /// </summary>
    public static void SetSoulIcon(UISprite sprite, string springName)
    {
        // Soul icons come from one atlas with no fallback.
        SetSprite(sprite, "Atlas_SoulIcon", springName);
    }

    /// <summary>
    /// 设置章节奖励图标
    /// </summary>
    public static void SetChapterAwardIcon(UISprite sprite, string spriteName)
    {
        // Chapter reward icons are split over two atlases; a name found in neither leaves the
        // sprite on the second showing "none".
        if (!SetSprite(sprite, "Atlas_ChapterAward", spriteName))
        {
            SetSprite(sprite, "Atlas_ChapterAward2", spriteName);
        }
    }

    /// <summary>
    /// 更新物品图标
    /// </summary>
    public static void SetUIIcon(UISprite icon, int type, int tempID, int num)
    {
        // Convenience overload: no mask; num is passed through so the count label shows when num
        // is above 1.
        SetUIIcon(icon, type, tempID, false, num);
    }

    public static void SetUIIcon(UISprite icon, int type, int tempID)
    {
        // Overload with no mask and a count of 0, so the count label is hidden.
        SetUIIcon(icon, type, tempID, false, 0);
    }

    public static void SetUIIcon(UISprite icon, int type, int tempID, bool isShowMask)
    {
        // Overload with a count of 0, which hides the count label.
        SetUIIcon(icon, type, tempID, isShowMask, 0);
    }

    /// <summary>
    /// 更新物品
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="type">1：装备；2：道具；3：货币类(银币、金币、经验等、主要用于不需要Tips显示的物品)；7：武将</param>
    /// <param name="tempID"></param>
    /// <param name="num"></param>
    public static void SetUIIcon(UISprite icon, int type, int tempID, bool isShowMask, int num)
    {
        // Stays null when iconType matches no branch below, for example Reputation, which has no
        // icon branch here; the fallback after the chain then shows "none" from the item atlas.
        UIAtlas tempAtlas = null;
        string spriteName = "none";

        // type is the raw ICON_TYPE value; the parameter notes above list some of the values.
        ICON_TYPE iconType = (ICON_TYPE)type;

        //物品品级    
        int quality = 0;

        // Each branch chooses an atlas and a sprite name. Branches backed by a table record return
        // early when the record is missing, leaving the icon as it was.
        if (iconType == ICON_TYPE.Equip)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_EquipIcon").GetComponent<UIAtlas>();
            EquipmentsDesc desc = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempID);

            // An unknown equipment id leaves the icon, frame, mask and count untouched.
            if (desc == null)
            {
                return;
            }
            
            quality = desc.m_color;
            spriteName = desc.m_resCode;
        }
        else if (iconType == ICON_TYPE.Item)
        {
            ItemDesc desc = DataManager.Instance.ItemDescContainer.GetItemData(tempID);

            if (desc == null)
            {
                // A missing item is logged here, but the atlas is still chosen before the early
                // return below.
                Debuger.LogError("item : " + tempID + "   type : " + type + "   is not found");
            }

            // Items whose main type is Hero draw from the hero atlas, except the record with id 1,
            // which stays on the item atlas.
            if (desc != null && desc.m_mainType == (int)EProductType.Hero)
            {
                if (desc.m_id == 1) 
                {
                    tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
                }
                else
                {
                    tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_HeroIcon").GetComponent<UIAtlas>();
                }
            }
            else
            {
                tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            }

            // Return point for a missing item, placed after the atlas choice; nothing on the icon
            // has been changed yet.
            if (desc == null)
            {
                return;
            }

            spriteName = desc.m_resCode;
            quality = desc.m_color;
        }
        else if (iconType == ICON_TYPE.Coin || iconType == ICON_TYPE.Gold || iconType == ICON_TYPE.Exp)
        {
            // Currency kinds have no table record: a fixed sprite name from the item atlas, and
            // quality stays 0.
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();

            if (iconType == ICON_TYPE.Coin)
            {
                spriteName = "coin";
            }
            else if (iconType == ICON_TYPE.Gold)
            {
                spriteName = "gold";
            }
            else if (iconType == ICON_TYPE.Exp)
            {
                spriteName = "exp";
            }
        }
        else if (iconType == ICON_TYPE.WuJiang)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_HeroIcon").GetComponent<UIAtlas>();
            HeroDesc desc = DataManager.Instance.HeroDesContainer.GetData(tempID);

            // Unlike the equipment branch, a missing hero is logged before returning.
            if (desc == null)
            {
                Debuger.LogError("hero : " + tempID + "  is not found");
                return;
            }

            spriteName = desc.m_resCode;
            quality = desc.m_quality;
        }
		else if (iconType == ICON_TYPE.Title)
		{
			// Fixed icon name for title rewards; no record is read.
			tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
			spriteName = "title";
		}
        else if (iconType == ICON_TYPE.HeroExp)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            spriteName = "hero_exp";
        }
        else if (iconType == ICON_TYPE.GreenHeroSoul || iconType == ICON_TYPE.BlueHeroSoul || iconType == ICON_TYPE.PurpleHeroSoul || iconType == ICON_TYPE.OrangeHeroSoul)
        {
            // The four soul colours share the item atlas; GetHeroSoulSpriteName picks the name
            // from the icon type.
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            spriteName = GetHeroSoulSpriteName((int)iconType);
        }
        else if (iconType == ICON_TYPE.Tili)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            spriteName = "tili";
        }
        else if (iconType == ICON_TYPE.MaxTili)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            spriteName = "maxTili";
        }
        else if (iconType == ICON_TYPE.ForceContribution)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            spriteName = "ForceContribution";
        }
        else if (iconType == ICON_TYPE.ForceBuild)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            spriteName = "ForceBuild";
        }
        else if (iconType == ICON_TYPE.ForceCapital)
        {
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            spriteName = "ForceCapital";
        }
        else if (iconType == ICON_TYPE.Fashion)
        {
            // Fashion uses its own atlas and the record's colour as quality; a missing record
            // returns before any change.
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_FashionIcon").GetComponent<UIAtlas>();
            FashionDesc desc = DataManager.Instance.FashionDescContainer.GetData(tempID);

            if (desc == null)
            {
                return;
            }

            quality = desc.m_color;
            spriteName = desc.m_resCode;
        }
        else if (iconType == ICON_TYPE.StrengthOfFaith)
        {
            // The only branch that uses the second item atlas.
            tempAtlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon2").GetComponent<UIAtlas>();
            spriteName = "StrengthOfFaith";
        }
        // Covers types with no branch; the item atlas is loaded so the icon still shows a defined
        // "none" frame.
        if (tempAtlas == null)
        {
            icon.atlas = ResourcesManager.Instance.LoadUIAtlas("Atlas_ItemIcon").GetComponent<UIAtlas>();
            icon.spriteName = "none";
        }
        else
        {
            icon.atlas = tempAtlas;

            // A name missing from the chosen atlas falls back to "none" instead of leaving a name
            // the atlas cannot draw.
            if (tempAtlas.GetSprite(spriteName) != null)
            {
                icon.spriteName = spriteName;
            }
            else
            {
                icon.spriteName = "none";
            }
        }


        // Optional child named "mask"; icons built without it skip this step, and isShowMask sets
        // its visibility.
        Transform maskTrans = icon.transform.FindChild("mask");

        //更新蒙版图片
        if (maskTrans != null)  
        {
            if (isShowMask)
            {
                maskTrans.gameObject.SetActive(true);
            }
            else
            {
                maskTrans.gameObject.SetActive(false);
            }
        }

        // Optional quality frame. Record-backed types look their record up again through
        // GetQualityIcon(type, tempID); all other types get the level-0 frame.
        Transform backTrans = icon.transform.FindChild("back");

        //更新背景图片
        if (backTrans != null)  
        {
            if (iconType == ICON_TYPE.Equip || iconType == ICON_TYPE.Item || iconType == ICON_TYPE.WuJiang 
                || iconType == ICON_TYPE.Fashion)
            {
                backTrans.GetComponent<UISprite>().spriteName = GetQualityIcon(type, tempID);
            }
            else
            {
                backTrans.GetComponent<UISprite>().spriteName = GetQualityIcon(0);
            }
        }

        // Unlike the other optional children, this lookup goes through GetChild, which logs a
        // warning when "sprEffect" is missing.
        UISprite effectSprite = GetChild<UISprite>(icon.gameObject, "sprEffect");

        //更新品质特效
        if (effectSprite != null)  
        {
            if (iconType == ICON_TYPE.Equip || iconType == ICON_TYPE.Item 
                || iconType == ICON_TYPE.WuJiang || iconType == ICON_TYPE.Fashion)
            {
                // quality was read from the record above. Ranks 3 and 4 animate, and every other
                // rank hides the effect.
                SetItemEffect(effectSprite, quality);
            }
            else
            {
                effectSprite.gameObject.SetActive(false);
            }
        }

        // Optional count label, shown only when num is above 1; a single item shows no "1".
        Transform lblNuxTrans = icon.transform.FindChild("lblNum");

        if (lblNuxTrans != null)
        {
            if (num > 1)
            {
                lblNuxTrans.gameObject.SetActive(true);
                lblNuxTrans.GetComponent<UILabel>().text = num.ToString();
               
            }
            else
            {
                lblNuxTrans.gameObject.SetActive(false);
            }                        
        }

        // Icons without a "soul" child end here; the marker step only runs when one exists.
        if (icon.transform.Find("soul") == null)
        {
            return;
        }
        // The literal 2 is the item type from the parameter notes; only items whose main type is
        // Hero show the marker.
        if (type != 2 )
        {
            icon.transform.Find("soul").gameObject.SetActive(false);
        }
        else
        {
            // The item record is fetched again here; it is dereferenced without a null check.
            ItemDesc desc = DataManager.Instance.ItemDescContainer.GetItemData(tempID);
            if (desc.m_mainType== (int)EProductType.Hero)
            {
                icon.transform.Find("soul").gameObject.SetActive(true);
            }
            else
            {
                icon.transform.Find("soul").gameObject.SetActive(false);
            }
        }        
    }

    /// <summary>
    /// 设置物品高品级背景特效
    /// </summary>
    public static void SetItemEffect(UISprite sprite, int rank)
    {
        // Ranks 0–2 and any rank outside 0–4 hide the effect; only 3 and 4 animate.
        if (rank == 0 || rank == 1 || rank == 2)
        {
            sprite.gameObject.SetActive(false);
        }
        else if (rank == 3)
        {
            //紫色
            sprite.spriteName = "effect_zise_01";
            // The first frame is set before Play so the sprite shows a valid image at once. The
            // sprite must carry a UISpriteAnimationEx component.
            sprite.GetComponent<UISpriteAnimationEx>().namePrefix = "effect_zise";
            sprite.GetComponent<UISpriteAnimationEx>().Play();
            sprite.gameObject.SetActive(true);
        }
        else if (rank == 4)
        {
            //橙色
            sprite.spriteName = "effect_orange_01";
            sprite.GetComponent<UISpriteAnimationEx>().namePrefix = "effect_orange";
            sprite.GetComponent<UISpriteAnimationEx>().Play();
            sprite.gameObject.SetActive(true);
        }
        else
        {
            sprite.gameObject.SetActive(false);
        }        
    }

    /// <summary>
    /// Looks up the army type in the monster table or the hero table and maps it through
    /// GetUIMiliIcon. That method only knows SIDE_Self and SIDE_Enemy, so other sides set a null
    /// sprite name.
    /// </summary>
    public static void SetArmyIcon(UISprite sprite, int tempID, ESide side, bool isMonster)
    {
        if (isMonster)
        {
            sprite.spriteName = UIHelper.GetUIMiliIcon(DataManager.Instance.MonsterDescContainer.GetData(tempID).m_armyType, side);
        }
        else
        {
            sprite.spriteName = UIHelper.GetUIMiliIcon(DataManager.Instance.HeroDesContainer.GetData(tempID).m_armyType, side);
        }
    }

    /// <summary>
    /// The resource code comes from the monster or hero table, but both are drawn from the hero
    /// portrait atlas.
    /// </summary>
    public static void SetHeadIcon(UISprite sprite, int tempID, bool isMonster)
    {
        if (isMonster)
        {
            UIHelper.SetHeroHeadSprite(sprite, DataManager.Instance.MonsterDescContainer.GetResCode(tempID));
        }
        else
        {
            UIHelper.SetHeroHeadSprite(sprite, DataManager.Instance.HeroDesContainer.GetResCode(tempID));
        }
    }

    /// <summary>
    /// Maps quality to a frame name. Every value of 4 or more gets the orange frame (7 gives the
    /// same as 4); only negative values reach "none".
    /// </summary>
    public static string GetQualityIcon(int quality)
    {
        if (quality == 0)
        {
            return "icon_tongyong_putong";
        }
        else if (quality == 1)
        {
            return "icon_tongyong_lvse";
        }
        else if (quality == 2)
        {
            return "icon_tongyong_lanse";
        }
        else if (quality == 3)
        {
            return "icon_tongyong_zise";
        }
        else if (quality >= 4)
        {
            return "icon_tongyong_chengsese";
        }

        return "none";
    }

    /// <summary>
    /// Only 1–4 get a tint. 0, negative values and values above 4 are white, unlike GetQualityIcon,
    /// which gives every value of 4 or more the orange frame.
    /// </summary>
    public static Color GetQualityColor(int quality)
    {
        if (quality == 1)
        {
            return ColorDef.Green;
        }
        else if (quality == 2)
        {
            return ColorDef.Blue;
        }
        else if (quality == 3)
        {
            return ColorDef.Purple;
        }
        else if (quality == 4)
        {
            return ColorDef.Orange;
        }

        return Color.white;
    }

    /// <summary>
    /// 获取技能类型
    /// </summary>
    public static string GetSkillType(int isBig, int eSkill)
    {
        // Returns the "SkillType1" text when isBig is 1; otherwise the text depends on whether
        // eSkill is the normal skill kind.
        if (isBig == 1)
        {
            return DataManager.Instance.LanguageContainer.GetText("SkillType1");
        }
        else
        {
            if (eSkill == (int)EUnitSkill.MT_Normal)
            {
                return DataManager.Instance.LanguageContainer.GetText("SkillType2");
            }
            else
            {
                return DataManager.Instance.LanguageContainer.GetText("SkillType3");
            }
        }
    }

    /// <summary>
    /// 获取物品类型
    /// </summary>
    public static string GetItemType(int type)
    {
        // Maps an item use type to a category name. Six tool-use types share one text key, and
        // unmatched values fall back to "ItemType12".
        if (type == 1)
        {
            return DataManager.Instance.LanguageContainer.GetText("ItemType1");
        }
        else if (type == 2)
        {
            return DataManager.Instance.LanguageContainer.GetText("ItemType2");
        }
        else if (type == (int)EToolUseType.Opening1 || type == (int)EToolUseType.Opening2 || type == (int)EToolUseType.Closing1
            || type == (int)EToolUseType.Temp || type == (int)EToolUseType.Various1 || type == (int)EToolUseType.Various2)
        {
            return DataManager.Instance.LanguageContainer.GetText("ItemType345678");
        }
        else if (type == (int)EToolUseType.Sign)
        {
            return DataManager.Instance.LanguageContainer.GetText("ItemType9");
        }
        else if (type == (int)EToolUseType.InnateSkill)
        {
            return DataManager.Instance.LanguageContainer.GetText("ItemType10");
        }
        else if (type == (int)EToolUseType.Title)
        {
            return DataManager.Instance.LanguageContainer.GetText("ItemType11");
        }
        return DataManager.Instance.LanguageContainer.GetText("ItemType12"); ;
    }

    /// <summary>
    /// 获取物品类型
    /// </summary>
    public static string GetItemType(int mainType, int subType)
    {
        // Category name by main and sub type. An unknown subType under a known mainType gives an
        // empty string, while an unknown mainType gives the "ItemType12" text.
        if (mainType == 1)
        {
            // Main type 1 is compared as a literal; its sub types are read as EGemType values.
            if (subType == (int)EGemType.LifeGem)
            {
                return DataManager.Instance.LanguageContainer.GetText("LifeGem");
            }
            else if (subType == (int)EGemType.PhyAttackGem)
            {
                return DataManager.Instance.LanguageContainer.GetText("PhyAttackGem");
            }
            else if (subType == (int)EGemType.MagicAttackGem)
            {
                return DataManager.Instance.LanguageContainer.GetText("MagicAttackGem");
            }
            else if (subType == (int)EGemType.PhyDefGem)
            {
                return DataManager.Instance.LanguageContainer.GetText("PhyDefGem");
            }
            else if (subType == (int)EGemType.MagicDefGem)
            {
                return DataManager.Instance.LanguageContainer.GetText("MagicDefGem");
            }
            else
            {
                return string.Empty;
            }
        }
        else if (mainType == (int)EProductType.Hero)
        {
            // Hero main-type items use the same "ItemType2" key as use type 2 in the overload
            // above.
            return DataManager.Instance.LanguageContainer.GetText("ItemType2");
        }
        else if (mainType == (int)EProductType.SkillActivateItem)
        {
            return DataManager.Instance.LanguageContainer.GetText("SkillActivateItem");
        }
        else if (mainType == (int)EProductType.SkillLevelUpItem)
        {
            return DataManager.Instance.LanguageContainer.GetText("SkillLevelUpItem");
        }
        else if (mainType == (int)EProductType.SignItem)
        {
            return DataManager.Instance.LanguageContainer.GetText("SignItem");
        }
        else if (mainType == (int)EProductType.InnateSkillItem)
        {
            return DataManager.Instance.LanguageContainer.GetText("InnateSkillItem");
        }
        else if (mainType == (int)EProductType.TitleItem)
        {
            return DataManager.Instance.LanguageContainer.GetText("TitleItem");
        }
        else if (mainType == (int)EProductType.Material)
        {
            if (subType == (int)EPieceType.Various1 || subType == (int)EPieceType.Various2)
            {
                return DataManager.Instance.LanguageContainer.GetText("Material");
            }
            else if (subType == (int)EPieceType.RankUpPill)
            {
                return DataManager.Instance.LanguageContainer.GetText("RankUpPill");
            }
            else if (subType == (int)EPieceType.Equip)
            {
                return DataManager.Instance.LanguageContainer.GetText("Equip");
            }
            else if (subType == (int)EPieceType.PolishStone)
            {
                return DataManager.Instance.LanguageContainer.GetText("PolishStone");
            }
            else if (subType == (int)EPieceType.Hero)
            {
                return DataManager.Instance.LanguageContainer.GetText("Hero");
            }
            else
            {
                return string.Empty;
            }
        }
        else if (mainType == (int)EProductType.Func)
        {
            if (subType == (int)EFunctionType.HeroExpPill)
            {
                return DataManager.Instance.LanguageContainer.GetText("HeroExpPill");
            }
            else if (subType == (int)EFunctionType.PlayerExpPill)
            {
                return DataManager.Instance.LanguageContainer.GetText("PlayerExpPill");
            }
            else if (subType == (int)EFunctionType.PlayerLevelUpPill)
            {
                return DataManager.Instance.LanguageContainer.GetText("PlayerLevelUpPill");
            }
            else if (subType == (int)EFunctionType.Tili)
            {
                return DataManager.Instance.LanguageContainer.GetText("RelieveFatigue");
            }
            else if (subType == (int)EFunctionType.MaxTili)
            {
                return DataManager.Instance.LanguageContainer.GetText("PhysicalStrength");
            }
            else
            {
                return string.Empty;
            }
        }
        else if (mainType == (int)EProductType.Gift)
        {
            if (subType == (int)EGiftType.NormalGift)
            {
                return DataManager.Instance.LanguageContainer.GetText("NormalGift");
            }
            else if (subType == (int)EGiftType.RandomGift)
            {
                return DataManager.Instance.LanguageContainer.GetText("RandomGift");
            }
            else if (subType == (int)EGiftType.SelectableGift)
            {
                return DataManager.Instance.LanguageContainer.GetText("SelectableGift");
            }
            else
            {
                return string.Empty;
            }
        }
        else if (mainType == (int)EProductType.Virtual)
        {
            // Virtual main-type items reuse key "ItemType11", which the overload above uses for
            // the Title use type.
            return DataManager.Instance.LanguageContainer.GetText("ItemType11");
        }
        return DataManager.Instance.LanguageContainer.GetText("ItemType12");
    }

    public static string GetQualityIcon(int type, int tempID)
    {
        // Delegates to GetQuality, so tempID must exist in the table for its type; other types get
        // the level-0 frame.
        return GetQualityIcon(GetQuality(type, tempID));
    }

    public static Color GetQualityColor(int type, int tempID)
    {
        // Same lookup as GetQualityIcon(type, tempID), mapped to a colour instead of a frame name.
        return GetQualityColor(GetQuality(type, tempID));
    }

    public static string GetNameByTypeAndID(int type, int tempID)
    {
        // Plain, uncoloured name.
        return GetNameByTypeAndID(type, tempID, false);
    }

    /// <summary>
    /// 获取物品名（根据type及tempID），bColor：指要获取的名字是否带颜色，带颜色的输出格式为：[颜色]文本[-]
    /// </summary>
    public static string GetNameByTypeAndID(int type, int tempID, bool bColor)
    {
        // Unmatched types return this empty string.
        string name = string.Empty;
        ICON_TYPE iconType = (ICON_TYPE)type;

        if (iconType == ICON_TYPE.Equip)
        {
            // The record is dereferenced directly, so tempID must exist in the equipment table.
            name = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempID).m_name;

            if (bColor)
            {
                // With bColor set, the record is fetched again for its colour and the name is
                // wrapped in the matching colour markup.
                int quality = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempID).m_color;
                name = UIHelper.GetColorCodeText(name, quality);
            }
        }
        else if (iconType == ICON_TYPE.Item)
        {
            name = DataManager.Instance.ItemDescContainer.GetItemData(tempID).m_name;

            if (bColor)
            {
                int quality = DataManager.Instance.ItemDescContainer.GetItemData(tempID).m_color;
                name = UIHelper.GetColorCodeText(name, quality);
            }
        }
        else if (iconType == ICON_TYPE.Coin)
        {
            // Currency-like types read fixed language keys through GetReplaceText; bColor has no
            // effect on them.
            name = GetReplaceText("Money");
        }
        else if (iconType == ICON_TYPE.Gold)
        {
            name = GetReplaceText("Gold");
        }
        else if (iconType == ICON_TYPE.Exp)
        {
            name = GetReplaceText("Exp");
        }
        else if (iconType == ICON_TYPE.WuJiang)
        {
            // Heroes are named through GetHeroPrefixName at rank 0; the hero name is never
            // coloured, even with bColor.
            name = GetHeroPrefixName(DataManager.Instance.HeroDesContainer.GetData(tempID).m_name, 0);
        }
        else if (iconType == ICON_TYPE.HeroExp)
        {
            name = GetReplaceText("HeroExp");
        }
        else if (iconType == ICON_TYPE.Title)
        {
            name = GetReplaceText("Title");
        }
        else if (iconType == ICON_TYPE.GreenHeroSoul)
        {
            name = GetReplaceText("GreenHeroSoul");
        }
        else if (iconType == ICON_TYPE.BlueHeroSoul)
        {
            name = GetReplaceText("BlueHeroSoul");
        }
        else if (iconType == ICON_TYPE.PurpleHeroSoul)
        {
            name = GetReplaceText("PurpleHeroSoul");
        }
        else if (iconType == ICON_TYPE.OrangeHeroSoul)
        {
            name = GetReplaceText("OrangeHeroSoul");
        }
        else if (iconType == ICON_TYPE.Reputation)
        {
            name = GetReplaceText("Reputation");
        }
        else if (iconType == ICON_TYPE.Tili)
        {
            name = GetReplaceText("tili");
        }
        else if (iconType == ICON_TYPE.MaxTili)
        {
            name = GetReplaceText("maxTili");
        }
        else if (iconType == ICON_TYPE.ForceContribution)
        {
            name = GetReplaceText("ForceContribution");
        }
        else if (iconType == ICON_TYPE.ForceBuild)
        {
            name = GetReplaceText("ForceBuild");
        }
        else if (iconType == ICON_TYPE.ForceCapital)
        {
            name = GetReplaceText("ForceCapital");
        }
        else if (iconType == ICON_TYPE.Fashion)
        {
            // Fashion follows the equipment pattern: the name, plus colour markup from the
            // record's colour when bColor is set.
            name = DataManager.Instance.FashionDescContainer.GetData(tempID).m_name;

            if (bColor)
            {
                int quality = DataManager.Instance.FashionDescContainer.GetData(tempID).m_color;
                name = UIHelper.GetColorCodeText(name, quality);
            }
        }
        else if (iconType == ICON_TYPE.StrengthOfFaith)
        {
            name = GetReplaceText("StrengthOfFaith");
        }
        return name;
    }

    /// <summary>
    /// Coloured name followed by "x" and the count with no spaces, so a name "Sword" and num 3
    /// become the coloured "Sword" then "x3".
    /// </summary>
    public static string GetNameAndNumByData(int type, int itemId, int num)
    {
        string text = string.Empty;
        text = GetNameByTypeAndID(type, itemId, true);
        text = string.Format("{0}x{1}", text, num);
        return text;
    }

    public static string GetNameAndNumByStr(string condition)
    {
        // Default separator '#' for reward strings.
        return GetNameAndNumByStr(condition, '#');
    }

    public static string GetNameAndNumByStr(string condition, char symbol)
    {
        // Field positions inside the reward string come from EXmlMainStr, so the order of id, type
        // and count inside the string is set there.
        int itemID = XmlHelper.GetIntValue(condition, (int)EXmlMainStr.ItemTempID, symbol);
        int itemType = XmlHelper.GetIntValue(condition, (int)EXmlMainStr.ItemType, symbol);
        int needNum = XmlHelper.GetIntValue(condition, (int)EXmlMainStr.ItemCount, symbol);

        string txt = GetNameAndNumByData(itemType, itemID, needNum);
        return txt;
    }

    /// <summary>
    /// Array form with the default '#' separator.
    /// </summary>
    public static string GetNameAndNumListByStr(string[] conditionList)
    {
        return GetNameAndNumListByStr(conditionList, '#');
    }

    public static string GetNameAndNumListByStrList(List<string> conditionList)
    {
        // Copies the list into an array so the array overload can do the work.
        string[] strArr = new string[conditionList.Count];
        for(int i = 0; i < conditionList.Count; i++)
        {
            strArr[i] = conditionList[i];
        }

        return GetNameAndNumListByStr(strArr, '#');
    }

    /// <summary>
    /// Joins each entry's "namexcount" with the localized "or" text between entries. An empty array
    /// gives an empty string, and one entry gives no separator.
    /// </summary>
    public static string GetNameAndNumListByStr(string[] conditionList, char symbol)
    {
        string resultStr = string.Empty;

        for (int i = 0; i < conditionList.Length; i++)
        {
            if (i != 0)
            {
                resultStr += GetReplaceText("or");
            }

            resultStr += GetNameAndNumByStr(conditionList[i], symbol);
        }

        return resultStr;
    }

    /// <summary>
    /// Reads quality from the table matching the type; the record must exist. Types without a
    /// quality column return 0.
    /// </summary>
    public static int GetQuality(int type, int tempID)
    {
        int quality = 0;

        if (type == (int)ICON_TYPE.Equip)
        {
            quality = DataManager.Instance.EquipmentsDescContainer.GetEquipmentsData(tempID).m_color;
        }
        else if (type == (int)ICON_TYPE.Item)
        {
            quality = DataManager.Instance.ItemDescContainer.GetItemData(tempID).m_color;
        }
        else if (type == (int)ICON_TYPE.WuJiang)
        {
            quality = DataManager.Instance.HeroDesContainer.GetData(tempID).m_quality;
        }
        else if (type == (int)ICON_TYPE.Fashion)
        {
            quality = DataManager.Instance.FashionDescContainer.GetData(tempID).m_color;
        }

        return quality;
    }
    #endregion

    #region 属性相关
    /// <summary>
    /// 获取鉴定属性
    /// </summary>
    public static string GetIdentifyAttr(string attrName, float value)
    {
        // Builds "name + value" text from an attribute key and raw value. Flat keys cast the value
        // to int, so 12.9 shows as 12. "Per" keys multiply by 0.01, round to two decimals and add
        // "%", so 1550 shows as "15.5%". Unknown keys give an empty string.
        string result = string.Empty;
        float temp = value;

        switch (attrName)
        {
            case "maxHp":
                result = DataManager.Instance.LanguageContainer.GetText("maxHp") + " + " + (int)temp;
                break;
            case "maxHpPer":
                // maxHpPer reuses the maxHp label; hit, dodge, crit, tough and hurt use their own
                // "Per" labels further down.
                result = DataManager.Instance.LanguageContainer.GetText("maxHp") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "phyAttack":
                result = DataManager.Instance.LanguageContainer.GetText("phyAttack") + " + " + (int)temp;
                break;
            case "phyAttackPer":
                result = DataManager.Instance.LanguageContainer.GetText("phyAttack") + " + " + Math.Round((double)temp * 0.01,2) + "%";
                break;
            case "phyDef":
                result = DataManager.Instance.LanguageContainer.GetText("phyDef") + " + " + (int)temp;
                break;
            case "phyDefPer":
                result = DataManager.Instance.LanguageContainer.GetText("phyDef") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "magicAttack":
                result = DataManager.Instance.LanguageContainer.GetText("magicAttack") + " + " + (int)temp;
                break;
            case "magicAttackPer":
                result = DataManager.Instance.LanguageContainer.GetText("magicAttack") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "magicDef":
                result = DataManager.Instance.LanguageContainer.GetText("magicDef") + " + " + (int)temp;
                break;
            case "magicDefPer":
                result = DataManager.Instance.LanguageContainer.GetText("magicDef") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "attSpeed":
                // attSpeed and moveSpeed use the "Per" label text for both the flat and the
                // percentage form.
                result = DataManager.Instance.LanguageContainer.GetText("attSpeedPer") + " + " + (int)temp;
                break;
            case "attSpeedPer":
                result = DataManager.Instance.LanguageContainer.GetText("attSpeedPer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "moveSpeed":
                result = DataManager.Instance.LanguageContainer.GetText("moveSpeedPer") + " + " + (int)temp;
                break;
            case "moveSpeedPer":
                result = DataManager.Instance.LanguageContainer.GetText("moveSpeedPer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "hit":
                result = DataManager.Instance.LanguageContainer.GetText("hit") + " + " + (int)temp;
                break;
            case "hitPer":
                result = DataManager.Instance.LanguageContainer.GetText("hitPer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "dodge":
                result = DataManager.Instance.LanguageContainer.GetText("dodge") + " + " + (int)temp;
                break;
            case "dodgePer":
                result = DataManager.Instance.LanguageContainer.GetText("dodgePer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "crit":
                result = DataManager.Instance.LanguageContainer.GetText("crit") + " + " + (int)temp;
                break;
            case "critPer":
                result = DataManager.Instance.LanguageContainer.GetText("critPer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "tough":
                result = DataManager.Instance.LanguageContainer.GetText("tough") + " + " + (int)temp;
                break;
            case "toughPer":
                result = DataManager.Instance.LanguageContainer.GetText("toughPer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "hurt":
                result = DataManager.Instance.LanguageContainer.GetText("hurt") + " + " + (int)temp;
                break;
            case "hurtPer":
                result = DataManager.Instance.LanguageContainer.GetText("hurtPer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
            case "reduceHurtPer":
                result = DataManager.Instance.LanguageContainer.GetText("reduceHurtPer") + " + " + Math.Round((double)temp * 0.01, 2) + "%";
                break;
        }

        return result;
    }

    /// <summary>
    /// 获取洗练属性
    /// </summary>
    public static string GetWashAttr(string attrName, float value)
    {
        // Like GetIdentifyAttr but without spaces around "+" and without rounding: 1234 becomes
        // "12.34%". There is no flat "hurt" case, and unknown keys produce the "Empty" language
        // text instead of an empty string.
        string result = string.Empty;
        float temp = value;

        switch (attrName)
        {
            case "maxHp":
                result = DataManager.Instance.LanguageContainer.GetText("maxHp") + "+" + (int)temp;
                break;
            case "maxHpPer":
                result = DataManager.Instance.LanguageContainer.GetText("maxHp") + "+" + (double)temp * 0.01 + "%";
                break;
            case "phyAttack":
                result = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "+" + (int)temp;
                break;
            case "phyAttackPer":
                result = DataManager.Instance.LanguageContainer.GetText("phyAttack") + "+" + (double)temp * 0.01 + "%";
                break;
            case "phyDef":
                result = DataManager.Instance.LanguageContainer.GetText("phyDef") + "+" + (int)temp;
                break;
            case "phyDefPer":
                result = DataManager.Instance.LanguageContainer.GetText("phyDef") + "+" + (double)temp * 0.01 + "%";
                break;
            case "magicAttack":
                result = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "+" + (int)temp;
                break;
            case "magicAttackPer":
                result = DataManager.Instance.LanguageContainer.GetText("magicAttack") + "+" + (double)temp * 0.01 + "%";
                break;
            case "magicDef":
                result = DataManager.Instance.LanguageContainer.GetText("magicDef") + "+" + (int)temp;
                break;
            case "magicDefPer":
                result = DataManager.Instance.LanguageContainer.GetText("magicDef") + "+" + (double)temp * 0.01 + "%";
                break;
            case "attSpeed":
                result = DataManager.Instance.LanguageContainer.GetText("attSpeedPer") + "+" + (int)temp;
                break;
            case "attSpeedPer":
                result = DataManager.Instance.LanguageContainer.GetText("attSpeedPer") + "+" + (double)temp * 0.01 + "%";
                break;
            case "moveSpeed":
                result = DataManager.Instance.LanguageContainer.GetText("moveSpeedPer") + "+" + (int)temp;
                break;
            case "moveSpeedPer":
                result = DataManager.Instance.LanguageContainer.GetText("moveSpeedPer") + "+" + (double)temp * 0.01 + "%";
                break;
            case "hit":
                result = DataManager.Instance.LanguageContainer.GetText("hit") + "+" + (int)temp;
                break;
            case "hitPer":
                result = DataManager.Instance.LanguageContainer.GetText("hitPer") + "+" + (double)temp * 0.01 + "%";
                break;
            case "dodge":
                result = DataManager.Instance.LanguageContainer.GetText("dodge") + "+" + (int)temp;
                break;
            case "dodgePer":
                result = DataManager.Instance.LanguageContainer.GetText("dodgePer") + "+" + (double)temp * 0.01 + "%";
                break;
            case "crit":
                result = DataManager.Instance.LanguageContainer.GetText("crit") + "+" + (int)temp;
                break;
            case "critPer":
                result = DataManager.Instance.LanguageContainer.GetText("critPer") + "+" + (double)temp * 0.01 + "%";
                break;
            case "tough":
                result = DataManager.Instance.LanguageContainer.GetText("tough") + "+" + (int)temp;
                break;
            case "toughPer":
                result = DataManager.Instance.LanguageContainer.GetText("toughPer") + "+" + (double)temp * 0.01 + "%";
                break;
            case "hurtPer":
                result = DataManager.Instance.LanguageContainer.GetText("hurtPer") + "+" + (double)temp * 0.01 + "%";
                break;
            case "reduceHurtPer":
                result = DataManager.Instance.LanguageContainer.GetText("reduceHurtPer") + "+" + (double)temp * 0.01 + "%";
                break;
        }

        if (result == string.Empty)
        {
            result = DataManager.Instance.LanguageContainer.GetText("Empty");
        }

        return result;
    }

    /// <summary>
    /// 获取洗练属性颜色（根据属性星级）
    /// </summary>
    /// <param name="star">星级</param>
    public static Color GetWashAttrColor(int star)
    {
        // Star bands: 0–3 use Unity's Color.green rather than ColorDef.Green, 4–6 blue, 7–9
        // purple, exactly 10 orange. Negative values and values above 10 give white.
        if (star >= 0 && star <= 3)
        {
            return Color.green;
        }
        else if (star >= 4 && star <= 6)
        {
            return ColorDef.Blue;
        }
        else if (star >= 7 && star <= 9)
        {
            return ColorDef.Purple;
        }
        else if (star == 10)
        {
            return ColorDef.Orange;
        }

        return Color.white;
    }

    /// <summary>
    /// Stars 1–5 map to keys "RefinePrefix1" to "RefinePrefix5"; every other value gives an empty
    /// prefix.
    /// </summary>
    public static string GetRefinePrefix(int star)
    {
        if (star >= 1 && star <= 5)
        {
            string textId = string.Format("RefinePrefix{0}", star);
            return GetReplaceText(textId);
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取精炼属性加成字符串
    /// </summary>
    public static string GetRefineAttr(int star, string attrType, float value)
    {
        // The refine prefix goes inside 【】 before the identify-style text. Star 2 with phyAttack
        // 30 gives "【" + prefix 2 + "】" + the phyAttack label + " + 30"; a star outside 1–5 leaves
        // the brackets empty.
        string prefix = GetRefinePrefix(star);
        string attrBonus = GetIdentifyAttr(attrType, value);
        string result = string.Format("【{0}】{1}", prefix, attrBonus);
        
        return result;
    }
    #endregion

    #region 属性变化在底部弹出
    /// <summary>
    /// 显示武将属性变化
    /// </summary>
    public static void ShowHeroAttrChange(float[] originAttr, float[] curAttr)
    {
        // Compares two attribute arrays indexed by HeroAttrType position, builds one line per
        // changed attribute and shows them together in a floating view. curAttr must be at least
        // as long as originAttr.
        int length = originAttr.Length;
        string resultTxt = string.Empty;
        string textId = null;

        for (int i = 0; i < length; i++)
        {
            // Positive differences pick the "Improve" key and negative ones the "Sub" key with the
            // absolute value. Flat values are floored, so a drop of 12.7 is shown as 12.
            float difValue = curAttr[i] - originAttr[i];

            switch ((HeroAttrType)i)
            {
                case HeroAttrType.phyAttack:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.magicAttack:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.phyDef:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.magicDef:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.maxHp:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("HpImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("HpSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.attSpeed:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.moveSpeed:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.crit:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("CritImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("CritSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.hit:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("HitImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("HitSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.dodge:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("DodgeImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("DodgeSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.tough:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("ToughImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("ToughSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.hurt:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case HeroAttrType.hurtPer:
                    if (difValue > 0)
                    {
                        // hurtPer and reduceHurtPer are scaled by 100 before flooring, so a
                        // difference of 0.053 is shown as 5.
                        textId = UIHelper.GetReplaceText("hurtPerImprove", Mathf.FloorToInt(difValue * 100));

                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 100)));
                    }

                    break;
                case HeroAttrType.reduceHurtPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("reduceHurtPerImprove", Mathf.FloorToInt(difValue * 100));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("reduceHurtPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 100)));
                    }

                    break;
            }

            // Zero differences add nothing. Lines are separated by a blank line ("\n\n"), and the
            // first line has no leading separator.
            if (difValue != 0)
            {
                if (resultTxt == string.Empty)
                {
                    resultTxt += textId;
                }
                else
                {
                    resultTxt += string.Format("\n\n{0}", textId);
                }
            }
        }

        // The floating view only opens when at least one line was produced.
        if (resultTxt != string.Empty)
        {
            GUIManager.Instance.ShowFloatView(resultTxt);
        }
    }

    /// <summary>
    /// 显示装备属性变化
    /// </summary>
    public static void ShowEquipAttrChange(float[] originAttr, float[] curAttr)
    {
        // Equipment variant, with arrays indexed by AttrType position. Percentage attributes pass
        // the difference times 100 unfloored, so the language text controls how decimals appear.
        int length = originAttr.Length;
        string resultTxt = string.Empty;
        string textId = null;

        for (int i = 0; i < length; i++)
        {
            float difValue = curAttr[i] - originAttr[i];

            // Reset on each pass so an attribute with no text for its case adds nothing; the check
            // after the switch also requires a non-null text.
            textId = null;

            switch ((AttrType)i)
            {
                case AttrType.phyAttack:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.magicAttack:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.phyDef:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }
                    break;
                case AttrType.magicDef:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.maxHp:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("HpImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("HpSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                // Percentage attributes and the speeds report only increases; a decrease leaves
                // textId null and the attribute is skipped.
                case AttrType.phyAttackPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttPerImprove", difValue * 100);
                    }
                    break;
                case AttrType.magicAttackPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttPerImprove", difValue * 100);
                    }
                    break;
                case AttrType.phyDefPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefPerImprove", difValue * 100);
                    }
                    break;
                case AttrType.magicDefPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefPerImprove", difValue * 100);
                    }
                    break;
                case AttrType.maxHpPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("HpPerImprove", difValue * 100);
                    }
                    break;
                case AttrType.attSpeed:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedImprove", Mathf.FloorToInt(difValue));
                    }
                    break;
                case AttrType.attSpeedPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedPerImprove", difValue * 100);
                    }
                    break;
                case AttrType.moveSpeed:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedImprove", Mathf.FloorToInt(difValue));
                    }
                    break;
                case AttrType.moveSpeedPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedPerImprove", difValue * 100);
                    }
                    break;
                case AttrType.hurt:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtImprove", Mathf.FloorToInt(difValue));

                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }
                    break;
                case AttrType.hurtPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtPerImprove", difValue * 100);

                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtPerSub", Mathf.Abs(difValue * 100));
                    }
                    break;
                case AttrType.reduceHurtPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("reduceHurtPerImprove", difValue * 100);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("reduceHurtPerSub", Mathf.Abs(difValue * 100));
                    }
                    break;
            }

            if (difValue != 0 && textId != null)
            {
                if (resultTxt == string.Empty)
                {
                    resultTxt += textId;
                }
                else
                {
                    resultTxt += string.Format("\n\n{0}", textId);
                }
            }
        }

        if (resultTxt != string.Empty)
        {
            GUIManager.Instance.ShowFloatView(resultTxt);
        }
    }
    
    /// <summary>
    /// 显示属性变化
    /// </summary>
    public static void ShowAttrChangeByAttrType(Dictionary<AttrType, float> originAttr, Dictionary<AttrType, float> curAttr)
    {
        // Dictionary variant. It only walks keys of curAttr: keys missing from originAttr count as
        // a gain from zero, and keys present only in originAttr are never reported.
        string resultTxt = string.Empty;
        string textId = null;

        foreach (KeyValuePair<AttrType, float> iter in curAttr)
        {
            float difValue = 0f;

            if (originAttr.ContainsKey(iter.Key))
            {
                difValue = iter.Value - originAttr[iter.Key];
            }
            else
            {
                difValue = iter.Value;
            }

            textId = null;

            switch (iter.Key)
            {
                case AttrType.phyAttack:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.magicAttack:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.phyDef:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }
                    break;
                case AttrType.magicDef:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.maxHp:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("HpImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("HpSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.phyAttackPer:
                    if (difValue > 0)
                    {
                        // Percentage gains are multiplied by 10000 and passed unfloored, while
                        // losses are floored integers; a difference of 0.0025 becomes 25.
                        textId = UIHelper.GetReplaceText("PhyAttPerImprove", difValue * 10000f);
                    }
                    else if(difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyAttPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 10000f)));
                    }

                    break;
                case AttrType.magicAttackPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicAttPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 10000f)));
                    }

                    break;
                case AttrType.phyDefPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("PhyDefPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 10000f)));
                    }

                    break;
                case AttrType.magicDefPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MagicDefPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 10000f)));
                    }
                    
                    break;
                case AttrType.maxHpPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("HpPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("HpPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 10000f)));
                    }
                    break;
                case AttrType.attSpeed:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.attSpeedPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("AttSpeedPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 10000f)));
                    }

                    break;
                case AttrType.moveSpeed:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedImprove", Mathf.FloorToInt(difValue));
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }

                    break;
                case AttrType.moveSpeedPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("MoveSpeedPerSub", Mathf.FloorToInt(Mathf.Abs(difValue * 10000f)));
                    }

                    break;
                case AttrType.hurt:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtImprove", Mathf.FloorToInt(difValue));

                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtSub", Mathf.FloorToInt(Mathf.Abs(difValue)));
                    }
                    break;
                case AttrType.hurtPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("hurtPerSub", Mathf.Abs(difValue * 10000f));
                    }
                    break;
                case AttrType.reduceHurtPer:
                    if (difValue > 0)
                    {
                        textId = UIHelper.GetReplaceText("reduceHurtPerImprove", difValue * 10000f);
                    }
                    else if (difValue < 0)
                    {
                        textId = UIHelper.GetReplaceText("reduceHurtPerSub", Mathf.Abs(difValue * 10000f));
                    }
                    break;
            }

            if (difValue != 0 && textId != null)
            {
                if (resultTxt == string.Empty)
                {
                    resultTxt += textId;
                }
                else
                {
                    resultTxt += string.Format("\n\n{0}", textId);
                }
            }
        }

        if (resultTxt != string.Empty)
        {
            GUIManager.Instance.ShowFloatView(resultTxt);
        }
    }


    /// <summary>
    /// Maps a table attribute key to AttrType; names are case-sensitive, and unknown names give
    /// AttrType.None.
    /// </summary>
    public static AttrType GetAttrType(string attrName)
    {
        AttrType result = AttrType.None;

        switch (attrName)
        {
            case "maxHp":
                result = AttrType.maxHp;
                break;
            case "maxHpPer":
                result = AttrType.maxHpPer;
                break;
            case "phyAttack":
                result = AttrType.phyAttack;
                break;
            case "phyAttackPer":
                result = AttrType.phyAttackPer;
                break;
            case "phyDef":
                result = AttrType.phyDef;
                break;
            case "phyDefPer":
                result = AttrType.phyDefPer;
                break;
            case "magicAttack":
                result = AttrType.magicAttack;
                break;
            case "magicAttackPer":
                result = AttrType.magicAttackPer;
                break;
            case "magicDef":
                result = AttrType.magicDef;
                break;
            case "magicDefPer":
                result = AttrType.magicDefPer;
                break;
            case "attSpeed":
                result = AttrType.attSpeed;
                break;
            case "attSpeedPer":
                result = AttrType.attSpeedPer;
                break;
            case "moveSpeed":
                result = AttrType.moveSpeed;
                break;
            case "moveSpeedPer":
                result = AttrType.moveSpeedPer;
                break;
            case "hit":
                result = AttrType.hit;
                break;
            case "hitPer":
                result = AttrType.hitPer;
                break;
            case "dodge":
                result = AttrType.dodge;
                break;
            case "dodgePer":
                result = AttrType.dodgePer;
                break;
            case "crit":
                result = AttrType.crit;
                break;
            case "critPer":
                result = AttrType.critPer;
                break;
            case "tough":
                result = AttrType.tough;
                break;
            case "toughPer":
                result = AttrType.toughPer;
                break;
            case "hurt":
                result = AttrType.hurt;
                break;
            case "hurtPer":
                result = AttrType.hurtPer;
                break;
            case "reduceHurtPer":
                result = AttrType.reduceHurtPer;
                break;
        }

        return result;
    } 

    /// <summary>
    /// "label + value" text from an AttrType. Flat values are floored; percentage values are
    /// multiplied by 100 and floored, so 0.156 becomes 15. Unknown types give an empty string.
    /// </summary>
    public static string GetAttrByAttrType(AttrType type, float value)
    {
        string txt = string.Empty;

        switch (type)
        {
            case AttrType.phyAttack:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("phyAttack"), Mathf.FloorToInt(value));
                break;
            case AttrType.phyAttackPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("phyAttackPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.magicAttack:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("magicAttack"), Mathf.FloorToInt(value));
                break;
            case AttrType.magicAttackPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("magicAttackPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.phyDef:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("phyDef"), Mathf.FloorToInt(value));
                break;
            case AttrType.phyDefPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("phyDefPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.magicDef:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("magicDef"), Mathf.FloorToInt(value));
                break;
            case AttrType.magicDefPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("magicDefPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.maxHp:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("maxHp"), Mathf.FloorToInt(value));
                break;
            case AttrType.maxHpPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("maxHpPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.attSpeed:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("attSpeedPer"), Mathf.FloorToInt(value));
                break;
            case AttrType.attSpeedPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("attSpeedPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.moveSpeed:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("moveSpeedPer"), Mathf.FloorToInt(value));
                break;
            case AttrType.moveSpeedPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("moveSpeedPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.hit:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("hit"), Mathf.FloorToInt(value));
                break;
            case AttrType.hitPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("hitPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.dodge:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("dodge"), Mathf.FloorToInt(value));
                break;
            case AttrType.dodgePer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("dodgePer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.crit:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("crit"), Mathf.FloorToInt(value));
                break;
            case AttrType.critPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("critPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.tough:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("tough"), Mathf.FloorToInt(value));
                break;
            case AttrType.toughPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("toughPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.hurt:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("hurt"), Mathf.FloorToInt(value));
                break; 
            case AttrType.hurtPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("hurtPer"), Mathf.FloorToInt(100f * value));
                break;
            case AttrType.reduceHurtPer:
                txt = string.Format("{0} + {1}", DataManager.Instance.LanguageContainer.GetText("reduceHurtPer"), Mathf.FloorToInt(100f * value));
                break;
        }

        return txt;
    }

    /// <summary>
    /// 获取属性名称（String->float）
    /// </summary>
    public static float GetAttrTypeValue(string attrName, float value)
    {
        // Converts a table value to its runtime form: flat keys are truncated to whole numbers,
        // and "Per" keys are multiplied by 0.0001, so 1500 becomes 0.15. Unknown keys give 0.
        float result = 0f;

        switch (attrName)
        {
            case "phyAttack":
                result = (int)value;
                break;
            case "magicAttack":
                result = (int)value;
                break;
            case "phyDef":
                result = (int)value;
                break;
            case "magicDef":
                result = (int)value;
                break;
            case "maxHp":
                result = (int)value;
                break;
            case "phyAttackPer":
                result = value * 0.0001f;
                break;
            case "magicAttackPer":
                result = value * 0.0001f;
                break;
            case "phyDefPer":
                result = value * 0.0001f;
                break;
            case "magicDefPer":
                result = value * 0.0001f;
                break;
            case "maxHpPer":
                result = value * 0.0001f;
                break;
            case "attSpeed":
                result = (int)value;
                break;
            case "attSpeedPer":
                result = value * 0.0001f;
                break;
            case "moveSpeed":
                result = (int)value;
                break;
            case "moveSpeedPer":
                result = value * 0.0001f;
                break;
            case "hit":
                result = (int)value;
                break;
            case "hitPer":
                result = value * 0.0001f;
                break;
            case "dodge":
                result = (int)value;
                break;
            case "dodgePer":
                result = value * 0.0001f;
                break;
            case "crit":
                result = (int)value;
                break;
            case "critPer":
                result = value * 0.0001f;
                break;
            case "tough":
                result = (int)value;
                break;
            case "toughPer":
                result = value * 0.0001f;
                break;
            case "hurt":
                result = (int)value;
                break;
            case "hurtPer":
                result = value * 0.0001f;
                break;
            case "reduceHurtPer":
                result = value * 0.0001f;
                break;
        }

        return result;
    }

    /// <summary>
    /// 获取属性名称
    /// </summary>
    public static string GetAttrNameByType(HeroAttrType type)
    {
        // Label text for a hero attribute; attSpeed and moveSpeed reuse the "Per" label keys, and
        // unmatched types give an empty string.
        string name = string.Empty;

        switch (type)
        {
            case HeroAttrType.phyAttack:
                name = DataManager.Instance.LanguageContainer.GetText("phyAttack");
                break;
            case HeroAttrType.magicAttack:
                name = DataManager.Instance.LanguageContainer.GetText("magicAttack");
                break;
            case HeroAttrType.phyDef:
                name = DataManager.Instance.LanguageContainer.GetText("phyDef");
                break;
            case HeroAttrType.magicDef:
                name = DataManager.Instance.LanguageContainer.GetText("magicDef");
                break;
            case HeroAttrType.maxHp:
                name = DataManager.Instance.LanguageContainer.GetText("maxHp");
                break;
            case HeroAttrType.attSpeed:
                name = DataManager.Instance.LanguageContainer.GetText("attSpeedPer");
                break;
            case HeroAttrType.moveSpeed:
                name = DataManager.Instance.LanguageContainer.GetText("moveSpeedPer");
                break;
            case HeroAttrType.crit:
                name = DataManager.Instance.LanguageContainer.GetText("crit");
                break;
            case HeroAttrType.hit:
                name = DataManager.Instance.LanguageContainer.GetText("hit");
                break;
            case HeroAttrType.dodge:
                name = DataManager.Instance.LanguageContainer.GetText("dodge");
                break;
            case HeroAttrType.tough:
                name = DataManager.Instance.LanguageContainer.GetText("tough");
                break;
            case HeroAttrType.hurt:
                name = DataManager.Instance.LanguageContainer.GetText("hurt");
                break;
            case HeroAttrType.hurtPer:
                name = DataManager.Instance.LanguageContainer.GetText("hurtPer");
                break;
            case HeroAttrType.reduceHurtPer:
                name = DataManager.Instance.LanguageContainer.GetText("reduceHurtPer");
                break;
        }

        return name;
    }
    #endregion

    /// <summary>
    /// 获取武将带前缀的名称
    /// </summary>
    public static string GetHeroPrefixName(string heroName, int rank)
    {
        // Builds a rank-decorated hero name. The prefix comes from the star table at this rank,
        // and rank % 3 becomes a "+n" suffix. With prefix P: rank 4 gives "P·name+1" and rank 3
        // gives "P·name". With an empty prefix, rank 2 gives "name+2".
        string result = heroName;
        // The star record for rank is dereferenced directly, so rank must exist in the star table.
        string prefix = DataManager.Instance.HeroStarDescContainer.GetHeroStarData(rank).m_prefixName;
        
        if (prefix != string.Empty)
        {
            if (rank % 3 == 0)
            {
                result = string.Format("{0}·{1}", prefix, result);
            }
            else
            {
                result = string.Format("{0}·{1}+{2}", prefix, result, rank % 3);
            }
        }
        else
        {
            if (rank % 3 != 0)
            {
                result = string.Format("{0}+{1}", result, rank % 3);
            }
            else
            {
                result = heroName;
            }
        }
        
        return result;
    }

    /// <summary>
    /// 获取物品形象名称
    /// </summary>
    public static void GetItemBasicName(UILabel lbl, ItemDesc desc)
    {
        // Gradient is turned off so the flat quality colour is what shows.
        lbl.text = desc.m_name;
        lbl.applyGradient = false;
        lbl.color = GetQualityColor(desc.m_color);
        lbl.effectColor = Color.black;
    }

    /// <summary>
    /// 获取装备形象名称
    /// </summary>
    public static void GetEquipBasicName(UILabel lbl, EquipmentsDesc desc)
    {
        lbl.text = desc.m_name;
        lbl.applyGradient = false;
        lbl.color = GetQualityColor(desc.m_color);
        lbl.effectColor = Color.black;
    }

    /// <summary>
    /// 获取装备形象名称(加精炼)
    /// </summary>
    public static void GetEquipPrefixName(UILabel lbl, Equip equip)
    {
        // Unrefined equipment gets the flat quality colour like GetEquipBasicName. Refined
        // equipment gets a "prefix·name" title with the refine gradient and outline colours from
        // ColorDef on a white base.
        if (equip.RefineStar <= 0)
        {
            lbl.text = equip.BaseData.m_name;
            lbl.applyGradient = false;
            lbl.color = GetQualityColor(equip.BaseData.m_color);
            lbl.effectColor = Color.black;
        }
        else
        {
            string prefixID = GetRefinePrefix(equip.RefineStar);
            lbl.text = string.Format("{0}·{1}", prefixID, equip.BaseData.m_name);
            lbl.applyGradient = true;
            lbl.color = Color.white;
            lbl.gradientTop = ColorDef._EquipRefineTop;
            lbl.gradientBottom = ColorDef._EquipRefineBottom;
            lbl.effectColor = ColorDef._EquipRefineOutline;
        }
    }

    /// <summary>
    /// Text-only version of GetEquipPrefixName's naming; a refine star of 0 or below gives the
    /// plain base name.
    /// </summary>
    public static string GetEquipName(Equip equip)
    {
        string eqName;

        if(equip.RefineStar <= 0)
        {
            eqName = equip.BaseData.m_name;
        }
        else
        {
            string prefixID = GetRefinePrefix(equip.RefineStar);
            eqName = string.Format("{0}·{1}", prefixID, equip.BaseData.m_name);
        }
        return eqName;
    }

    /// <summary>
    /// 根据品级返回颜色该变的字符串
    /// </summary>
    public static string GetQualityColorCode(string name, EHeroQuality quality)
    {
        // Green, Blue, Purple and Orange get colour markup; White and any other value return the
        // name unchanged.
        string resultStr = name;

        if (quality == EHeroQuality.Green)
        {
            return string.Format("[00ff00]{0}[-]", name);
            
        }
        else if (quality == EHeroQuality.Blue)
        {
            return string.Format("[00ffff]{0}[-]", name);
        }
        else if (quality == EHeroQuality.Purple)
        {
            return string.Format("[ff00ff]{0}[-]", name);
        }
        else if (quality == EHeroQuality.Orange)
        {
            return string.Format("[ff6400]{0}[-]", name);
        }

        return resultStr;
    }

    #region 界面通用函数
    /// <summary>
    /// 设置按钮颜色
    /// </summary>
    public static void SetButtonColor(UIButton btn, Color col)
    {
        // All four state colours are set to the same value so the button no longer changes tint on
        // hover or press; UpdateColor(true) applies the change at once.
        btn.defaultColor = col;
        btn.pressed = col;
        btn.hover = col;
        btn.disabledColor = col;
        btn.UpdateColor(true);

        // Child sprites follow only for exact white (Normal state) or black (Disabled state);
        // other colours leave them as they were.
        if (col == Color.white)
        {
            btn.UpdatChildSpriteColor(UIButtonColor.State.Normal);
        }
        else if (col == Color.black)
        {
            btn.UpdatChildSpriteColor(UIButtonColor.State.Disabled);
        }
    }

    /// <summary>
    /// 设置激活状态下Toggle背景色
    /// </summary>
    public static void SetToggleColor(UIToggle tog, Color col)
    {
        // Tints both the toggle's own sprite and its active sprite, so both states show the
        // colour.
        tog.GetComponent<UISprite>().color = col;
        tog.activeSprite.color = col;
    }

    /// <summary>
    /// 设置Toggle状态
    /// </summary>
    public static void SetToggleState(UIToggle tog, Color lblColor, bool isActive, bool isLabelGra)
    {
        // The toggle needs a "Label2" child; without one, lbl is null and the colour assignments
        // below fail.
        UILabel lbl = GetChild<UILabel>(tog.gameObject, "Label2");
        tog.GetComponent<UISprite>().alpha = 1;
        // The active sprite is hidden through alpha, so the state shows only through the
        // background colour and the label.
        tog.activeSprite.alpha = 0;

        if (isActive)
        {
            tog.GetComponent<UISprite>().color = Color.white;
            lbl.color = lblColor;
            lbl.applyGradient = isLabelGra;
        }
        else
        {
            tog.GetComponent<UISprite>().color = Color.black;
            lbl.color = Color.gray;
            lbl.applyGradient = false;
        }
    }

    public static string GetMiliIcon(int mili, ESide side)
    {
        // Button icon name for an army type on a side. Tower and gate icons exist only for the
        // enemy and self sides; unmatched combinations return null.
        string icon = null;

        EMili eMili = (EMili)mili;

        if (side == ESide.SIDE_Enemy)
        {
            if (eMili == EMili.MT_Qiang)
            {
                icon = "btn_bingzhong_qiangbing_normal";
            }
            else if (eMili == EMili.MT_Qi)
            {
                icon = "btn_bingzhong_qibing_normal";
            }
            else if (eMili == EMili.MT_Gong)
            {
                icon = "btn_bingzhong_gongjian_normal";
            }
            else if (eMili == EMili.MT_Ceshi)
            {
                icon = "btn_bingzhong_ceshi_normal";
            }
            else if (eMili == EMili.MT_Tower)
            {
                icon = "btn_jianzhu_jianta_01";
            }
            else if (eMili == EMili.MT_Gate)
            {
                icon = "btn_jianzhu_chengchi_01";
            }
        }
        else if (side == ESide.SIDE_Self)
        {
            if (eMili == EMili.MT_Qiang)
            {
                icon = "btn_bingzhong_qiangbing_02_normal";
            }
            else if (eMili == EMili.MT_Qi)
            {
                icon = "btn_bingzhong_qibing_02_normal";
            }
            else if (eMili == EMili.MT_Gong)
            {
                icon = "btn_bingzhong_gongjian_02_normal";
            }
            else if (eMili == EMili.MT_Ceshi)
            {
                icon = "btn_bingzhong_ceshi_02_normal";
            }
            else if (eMili == EMili.MT_Tower)
            {
                icon = "btn_jianzhu_jianta_02";
            }
            else if (eMili == EMili.MT_Gate)
            {
                icon = "btn_jianzhu_chengchi_02";
            }
        }
        else if (side == ESide.SIDE_Ally)
        {
            if (eMili == EMili.MT_Qiang)
            {
                icon = "btn_bingzhong_qiangbing_04_normal";
            }
            else if (eMili == EMili.MT_Qi)
            {
                icon = "btn_bingzhong_qibing_04_normal";
            }
            else if (eMili == EMili.MT_Gong)
            {
                icon = "btn_bingzhong_gongjian_04_normal";
            }
            else if (eMili == EMili.MT_Ceshi)
            {
                icon = "btn_bingzhong_ceshi_04_normal";
            }
        }
        else
        {
            // Any ESide not handled above uses the "_03" icon set.
            if (eMili == EMili.MT_Qiang)
            {
                icon = "btn_bingzhong_qiangbing_03_normal";
            }
            else if (eMili == EMili.MT_Qi)
            {
                icon = "btn_bingzhong_qibing_03_normal";
            }
            else if (eMili == EMili.MT_Gong)
            {
                icon = "btn_bingzhong_gongjian_03_normal";
            }
            else if (eMili == EMili.MT_Ceshi)
            {
                icon = "btn_bingzhong_ceshi_03_normal";
            }
        }

        return icon;
    }

    /// <summary>
    /// Covers only SIDE_Self and SIDE_Enemy and the four troop types; every other combination
    /// returns null.
    /// </summary>
    public static string GetUIMiliIcon(int mili, ESide side)
    {
        string icon = null;

        EMili eMili = (EMili)mili;

        if (side == ESide.SIDE_Self)
        {
            if (eMili == EMili.MT_Qiang)
            {
                icon = "icon_qiangbing_haha";
            }
            else if (eMili == EMili.MT_Qi)
            {
                icon = "icon_qibing_haha";
            }
            else if (eMili == EMili.MT_Gong)
            {
                icon = "icon_gongbing_haha";
            }
            else if (eMili == EMili.MT_Ceshi)
            {
                icon = "icon_ceshi_haha";
            }
        }
        else if (side == ESide.SIDE_Enemy)
        {
            if (eMili == EMili.MT_Qiang)
            {
                icon = "icon_qiangbing_haha2";
            }
            else if (eMili == EMili.MT_Qi)
            {
                icon = "icon_qibing_haha2";
            }
            else if (eMili == EMili.MT_Gong)
            {
                icon = "icon_gongbing_haha2";
            }
            else if (eMili == EMili.MT_Ceshi)
            {
                icon = "icon_ceshi_haha2";
            }
        }       

        return icon;
    }

    /// <summary>
    /// Localized troop name; values outside the four troop types give an empty string.
    /// </summary>
    public static string GetArmyType(EMili eMili)
    {
        if (eMili == EMili.MT_Qiang)
        {
            return DataManager.Instance.LanguageContainer.GetText("SpearMan");
        }
        else if (eMili == EMili.MT_Qi)
        {
            return DataManager.Instance.LanguageContainer.GetText("Knight");
        }
        else if (eMili == EMili.MT_Gong)
        {
            return DataManager.Instance.LanguageContainer.GetText("BowMan");
        }
        else if (eMili == EMili.MT_Ceshi)
        {
            return DataManager.Instance.LanguageContainer.GetText("MagicMaster");
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 获取所需兵种
    /// </summary>
    public static string GetItemReqvArmy(EMiliMask mask)
    {
        // Tests the flags in a fixed order and joins the names with the "or" text, so a mask with
        // MT_Qiang and MT_Gong gives the SpearMan text, then "or", then the BowMan text. An empty
        // mask gives an empty string.
        string txt = string.Empty;
        EMiliMask condEnum = mask;

        if ((condEnum & EMiliMask.MT_Qiang) != 0)
        {
            txt += GetArmyType(EMili.MT_Qiang);
        }
        if ((condEnum & EMiliMask.MT_Qi) != 0)
        {
            if (txt != string.Empty)
            {
                txt += DataManager.Instance.LanguageContainer.GetText("or");
            }

            txt += GetArmyType(EMili.MT_Qi);
        }
        if ((condEnum & EMiliMask.MT_Gong) != 0)
        {
            if (txt != string.Empty)
            {
                txt += DataManager.Instance.LanguageContainer.GetText("or");
            }

            txt += GetArmyType(EMili.MT_Gong);
        }
        if ((condEnum & EMiliMask.MT_Ceshi) != 0)
        {
            if (txt != string.Empty)
            {
                txt += DataManager.Instance.LanguageContainer.GetText("or");
            }

            txt += GetArmyType(EMili.MT_Ceshi);
        }

        return txt;
    }

    public static string GetHpColor(ESide side)
    {
        // Health bar sprite per side; any side other than enemy, self and ally gets the yellow
        // bar.
        string color = null;

        if (side == ESide.SIDE_Enemy)
        {
            color = "icon_xuetiao_lanse";
        }
        else if (side == ESide.SIDE_Self)
        {
            color = "icon_xuetiao_hongse";
        }
        else if (side == ESide.SIDE_Ally)
        {
            color = "icon_xuetiao_lvse";
        }
        else
        {
            color = "icon_xuetiao_huangse";
        }

        return color;
    }

    /// <summary>
    /// 获取武将技能背景图
    /// </summary>
    public static string GetHeroBgIcon(int quality)
    {
        // Background name per hero quality from White to Orange; other values give "none".
        if (quality == (int)EHeroQuality.White)
        {
            return "bg_heroteam_001_1";
        }
        else if (quality == (int)EHeroQuality.Green)
        {
            return "bg_heroteam_001_2";
        }
        else if (quality == (int)EHeroQuality.Blue)
        {
            return "bg_heroteam_001_3";
        }
        else if (quality == (int)EHeroQuality.Purple)
        {
            return "bg_heroteam_001_4";
        }
        else if (quality == (int)EHeroQuality.Orange)
        {
            return "bg_heroteam_001_5";
        }
        else
        {
            return "none";
        }
    }

    /// <summary>
    /// 获取武将技能列图片
    /// </summary>
    public static string GetHeroColumnIcon(int quality)
    {
        // Column image name per quality, same bands as GetHeroBgIcon.
        if (quality == (int)EHeroQuality.White)
        {
            return "bg_heroteam_002_1";
        }
        else if (quality == (int)EHeroQuality.Green)
        {
            return "bg_heroteam_002_2";
        }
        else if (quality == (int)EHeroQuality.Blue)
        {
            return "bg_heroteam_002_3";
        }
        else if (quality == (int)EHeroQuality.Purple)
        {
            return "bg_heroteam_002_4";
        }
        else if (quality == (int)EHeroQuality.Orange)
        {
            return "bg_heroteam_002_5";
        }
        else
        {
            return "none";
        }
    }

    /// <summary>
    /// 根据宝石等级获取随机宝石icon
    /// </summary>
    public static void SetRandomGemIcon(UISprite spr, int level)
    {
        // Builds the sprite name from the level: level 2 gives "10016" and level 10 gives "10096".
        // Levels outside 2–10 leave the sprite unchanged.
        if (level > 1 && level <= 10)
        {
            string itemID = (10006 + (level - 1) * 10).ToString();
            UIHelper.SetItemIcon(spr, itemID);
        }
    }

    /// <summary>
    /// 设置属性 Label
    /// </summary>
    /// <param name="labAttrName">属性名称 Label</param>
    /// <param name="labAttrValue">属性值</param>
    /// <param name="attrStr">属性字符串(a#b)</param>
    public static void SetAttrLabel(UILabel labAttrName, UILabel labAttrValue, string attrStr)
    {
        // Either label missing stops the method before the string is parsed.
        if (labAttrName == null || labAttrValue == null)
        {
            return;
        }

        // Field 0 is a language key and field 1 an integer, so "maxHp#120" sets the maxHp label
        // text plus ":" and the value "120".
        string tempStr = XmlHelper.GetStrValue(attrStr, 0);
        int value = XmlHelper.GetIntValue(attrStr, 1);
        string attrNameStr = DataManager.Instance.LanguageContainer.GetText(tempStr);


        labAttrName.text = attrNameStr+":";
        labAttrValue.text = value.ToString();
    }
    #endregion


    /// <summary>
    /// 获取替换文本
    /// </summary>
    public static string GetReplaceText(string language, params object[] args)
    {
        // Fetches a language text and formats args into it. A text whose placeholders do not match
        // the arguments logs the exception and falls back to the unformatted text.
        string result = string.Empty;
        string targetStr = DataManager.Instance.LanguageContainer.GetText(language);

        if (args != null && args.Length > 0)
        {
            try
            {
                result = string.Format(targetStr, args);
            }
            catch (Exception e)
            {
                Debuger.LogError(e.ToString());
                result = targetStr;
            }
        }
        else
        {
            result = targetStr;
        }

        // Language texts store line breaks as a backslash and "n"; both the formatted and the raw
        // path turn them into real newlines.
        return result.Replace("\\n", "\n");
    }

    /// <summary>
    /// 根据品质获取代码颜色格式的字符串
    /// </summary>
    public static string GetColorCodeText(string text, int quality)
    {
        // Quality 1–4 get their colour markup, and any other value is wrapped in white. Orange
        // here is FFA500, while GetQualityDescStr and GetColorString use ffc800.
        if (quality == 1)
        {
            return "[00FF00]" + text + "[-]";
        }
        else if(quality == 2)
        {
            return "[00FFFF]" + text + "[-]";
        }
        else if(quality == 3)
        {
            return "[FF00FF]" + text + "[-]";
        }
        else if(quality == 4)
        {
            return "[FFA500]" + text + "[-]";
        }
        else
        {
            return "[FFFFFF]" + text + "[-]";
        }
    }

    /// <summary>
    /// 获取装备icon
    /// </summary>
    /// <param name="type">1:武器,2:头盔,3:衣服,4:首饰,5:裤子,6:鞋子</param>
    public static string GetEquipCommonIcon(int type)
    {
        // Placeholder icon per equipment slot 1–6 as listed in the parameter notes; any other
        // value gives an empty string.
        string icon = string.Empty;

        if (type == 1)
        {
            icon = "icon_tongyong_wuqi";
        }
        else if (type == 2)
        {
            icon = "icon_tongyong_tou";
        }
        else if (type == 3)
        {
            icon = "icon_tongyong_xiong";
        }
        else if (type == 4)
        {
            icon = "icon_tongyong_jiezhi";
        }
        else if (type == 5)
        {
            icon = "icon_tongyong_kuzi";
        }
        else if (type == 6)
        {
            icon = "icon_tongyong_xie";
        }
        
        return icon;
    }

    /// <summary>
    /// 获取特色伙伴装备(如绿色穿冲锋的装备)
    /// </summary>
    public static string GetSpecKindEquipName(int equipType, int quality, int heroType)
    {
        // Fills the "SpecColorEquip" text with four arguments in order: colour markup, quality
        // name, troop or attack-kind name, and slot name.
        string result = string.Empty;
        string equipName = string.Empty;
        string qualityName = string.Empty;
        string heroName = string.Empty;
        string green = string.Empty;

        switch (equipType)
        {
            case 1:
                equipName = DataManager.Instance.LanguageContainer.GetText("Weapon");
                break;
            case 2:
                equipName = DataManager.Instance.LanguageContainer.GetText("Helmet");
                break;
            case 3:
                equipName = DataManager.Instance.LanguageContainer.GetText("Armor");
                break;
            case 4:
                equipName = DataManager.Instance.LanguageContainer.GetText("Ring");
                break;
            case 5:
                equipName = DataManager.Instance.LanguageContainer.GetText("Trousers");
                break;
            case 6:
                equipName = DataManager.Instance.LanguageContainer.GetText("Shoes");
                break;
            default:
                equipName = DataManager.Instance.LanguageContainer.GetText("Equip");
                break;
        }

        // Only weapons (1) name a troop type and only rings (4) name physical or magic; other
        // slots leave that argument empty.
        if (equipType == 1)
        {
            if (heroType == 1)
            {
                heroName = DataManager.Instance.LanguageContainer.GetText("SpearMan");
            }
            else if (heroType == 2)
            {
                heroName = DataManager.Instance.LanguageContainer.GetText("Knight");
            }
            else if (heroType == 3)
            {
                heroName = DataManager.Instance.LanguageContainer.GetText("BowMan");
            }
            else if (heroType == 4)
            {
                heroName = DataManager.Instance.LanguageContainer.GetText("MagicMaster");
            }
        }
        else if (equipType == 4)
        {
            if (heroType == 1 || heroType == 2 || heroType == 3)
            {
                heroName = DataManager.Instance.LanguageContainer.GetText("Physics");
            }
            else if (heroType == 4)
            {
                heroName = DataManager.Instance.LanguageContainer.GetText("Magic");
            }
        }

        // The markup is passed as an argument, so the language text decides where the colour
        // starts.
        switch (quality)
        {
            case 0:
                qualityName = DataManager.Instance.LanguageContainer.GetText("White");
                green = "[FFFFFF]";
                break;
            case 1:
                qualityName = DataManager.Instance.LanguageContainer.GetText("Green");
                green = "[00ff00]";
                break;
            case 2:
                qualityName = DataManager.Instance.LanguageContainer.GetText("Blue");
                green = "[00ffff]";
                break;
            case 3:
                qualityName = DataManager.Instance.LanguageContainer.GetText("Purple");
                green = "[ff00ff]";
                break;
            case 4:
                qualityName = DataManager.Instance.LanguageContainer.GetText("Orange");
                green = "[ffc800]";
                break;
            default:
                qualityName = string.Empty;
                green = "[FFFFFF]";
                break;
        }

        // An unknown quality leaves qualityName empty, so the whole result stays empty.
        if (equipName != string.Empty && qualityName != string.Empty)
        {
            result = GetReplaceText("SpecColorEquip", green, qualityName, heroName, equipName);
        }

        return result;
    }

    /// <summary>
    /// 获取品质描述字符串
    /// </summary>
    public static string GetQualityDescStr(int quality)
    {
        // Quality 0–4 give the coloured localized colour name; any other value gives an empty
        // string.
        if (quality == 0)
        {
            return "[FFFFFF]" + DataManager.Instance.LanguageContainer.GetText("White") + "[-]";
        }
        else if (quality == 1)
        {
            return "[00ff00]" + DataManager.Instance.LanguageContainer.GetText("Green") + "[-]";
        }
        else if (quality == 2)
        {
            return "[00ffff]" + DataManager.Instance.LanguageContainer.GetText("Blue") + "[-]";
        }
        else if (quality == 3)
        {
            return "[ff00ff]" + DataManager.Instance.LanguageContainer.GetText("Purple") + "[-]";
        }
        else if (quality == 4)
        {
            return "[ffc800]" + DataManager.Instance.LanguageContainer.GetText("Orange") + "[-]";
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取宝石属性名称
    /// </summary>
    public static string GetGemAttrName(int subType)
    {
        // Gem sub types 1–5 map to maxHp, physical and magic attack, then physical and magic
        // defence; other values give an empty string.
        string name = string.Empty;

        switch (subType)
        {
            case 1:
                name = DataManager.Instance.LanguageContainer.GetText("maxHp");
                break;
            case 2:
                name = DataManager.Instance.LanguageContainer.GetText("phyAttack");
                break;
            case 3:
                name = DataManager.Instance.LanguageContainer.GetText("magicAttack");
                break;
            case 4:
                name = DataManager.Instance.LanguageContainer.GetText("phyDef");
                break;
            case 5:
                name = DataManager.Instance.LanguageContainer.GetText("magicDef");
                break;
        }

        return name;
    }

    /// <summary>
    /// 获取装备属性名称
    /// </summary>
    public static string GetEquipAttrNameByType(AttrType type)
    {
        // Label for every AttrType, including the "Per" forms; the speed types share the "Per"
        // label key.
        string name = string.Empty;

        switch (type)
        {
            case AttrType.phyAttack:
                name = DataManager.Instance.LanguageContainer.GetText("phyAttack");
                break;
            case AttrType.phyAttackPer:
                name = DataManager.Instance.LanguageContainer.GetText("phyAttackPer");
                break;
            case AttrType.magicAttack:
                name = DataManager.Instance.LanguageContainer.GetText("magicAttack");
                break;
            case AttrType.magicAttackPer:
                name = DataManager.Instance.LanguageContainer.GetText("magicAttackPer");
                break;
            case AttrType.phyDef:
                name = DataManager.Instance.LanguageContainer.GetText("phyDef");
                break;
            case AttrType.phyDefPer:
                name = DataManager.Instance.LanguageContainer.GetText("phyDefPer");
                break;
            case AttrType.magicDef:
                name = DataManager.Instance.LanguageContainer.GetText("magicDef");
                break;
            case AttrType.magicDefPer:
                name = DataManager.Instance.LanguageContainer.GetText("magicDefPer");
                break;
            case AttrType.maxHp:
                name = DataManager.Instance.LanguageContainer.GetText("maxHp");
                break;
            case AttrType.maxHpPer:
                name = DataManager.Instance.LanguageContainer.GetText("maxHpPer");
                break;
            case AttrType.attSpeed:
                name = DataManager.Instance.LanguageContainer.GetText("attSpeedPer");
                break;
            case AttrType.attSpeedPer:
                name = DataManager.Instance.LanguageContainer.GetText("attSpeedPer");
                break;
            case AttrType.moveSpeed:
                name = DataManager.Instance.LanguageContainer.GetText("moveSpeedPer");
                break;
            case AttrType.moveSpeedPer:
                name = DataManager.Instance.LanguageContainer.GetText("moveSpeedPer");
                break;
            case AttrType.hit:
                name = DataManager.Instance.LanguageContainer.GetText("hit");
                break;
            case AttrType.hitPer:
                name = DataManager.Instance.LanguageContainer.GetText("hitPer");
                break;
            case AttrType.dodge:
                name = DataManager.Instance.LanguageContainer.GetText("dodge");
                break;
            case AttrType.dodgePer:
                name = DataManager.Instance.LanguageContainer.GetText("dodgePer");
                break;
            case AttrType.crit:
                name = DataManager.Instance.LanguageContainer.GetText("crit");
                break;
            case AttrType.critPer:
                name = DataManager.Instance.LanguageContainer.GetText("critPer");
                break;
            case AttrType.tough:
                name = DataManager.Instance.LanguageContainer.GetText("tough");
                break;
            case AttrType.toughPer:
                name = DataManager.Instance.LanguageContainer.GetText("toughPer");
                break;
            case AttrType.hurt:
                name = DataManager.Instance.LanguageContainer.GetText("hurt");
                break;
            case AttrType.hurtPer:
                name = DataManager.Instance.LanguageContainer.GetText("hurtPer");
                break;
            case AttrType.reduceHurtPer:
                name = DataManager.Instance.LanguageContainer.GetText("reduceHurtPer");
                break;
        }

        return name;
    }

    #region 公会相关
    /// <summary>
    /// 根据Star获取颜色
    /// </summary>
    public static int GetColorByStar(int star)
    {
        // Integer division, so stars 6–8 give colour 2 (7 / 3 = 2).
        return star / 3;
    }

    /// <summary>
    /// 根据Star获取Rank，表中1Rank对应3个Star
    /// </summary>
    public static int GetStarByRank(int star)
    {
        // One rank spans three stars and the result starts at 1: star 7 gives 3 and star 2 gives
        // 1.
        return star / 3 + 1;
    }

    /// <summary>
    /// 根据总的Rank值获取当前显示的Rank，因为此时Rank值大于3，无法显示星星
    /// </summary>
    public static int GetCurRankBySumRank(int star)
    {
        // Remainder within the current group of three: a total of 7 gives 1 and 9 gives 0.
        return star % 3;
    }

    /// <summary>
    /// 根据品质和觉醒阶级获取对应武将觉醒颜色
    /// </summary>
    public static int GetColorByAwoke(int quality, int awoke)
    {
        // Awakening raises the colour one step per level above the base quality, so quality 2 with
        // awoke 1 gives colour 3.
        return quality + awoke;
    }

    /// <summary>
    /// 获取所需进阶次数
    /// </summary>
    public static int GetRankUpTimeByAwoke(int awoke)
    {
        // Awakening levels 1–4 read counts from CommonDefine.AwokeDefine; 0 and any other value
        // give 1.
        if (awoke == 0)
        {
            return 1;
        }
        else if (awoke == 1)
        {
            return CommonDefine.AwokeDefine.m_AwokeOnceStarMat;
        }
        else if (awoke == 2)
        {
            return CommonDefine.AwokeDefine.m_AwokeTwiceStarMat;
        }
        else if (awoke == 3)
        {
            return CommonDefine.AwokeDefine.m_AwokeThirdStarMat;
        }
        else if (awoke == 4)
        {
            return CommonDefine.AwokeDefine.m_AwokeFourthStarMat;
        }
        else
        {
            return 1;
        }
    }
    /// <summary>
    /// 计算怪物战力
    /// </summary>
    public static int GetMonsterFightValue(MonsterDesc desc)
    {
        // Weighted sum of five monster stats using the CommonDefine.FightValuePara weights,
        // rounded up once at the end.
        int fightValue = 0;

        fightValue = Mathf.CeilToInt(desc.m_phyAttack * CommonDefine.FightValuePara.m_PhyAttack +
                        desc.m_magicAttack * CommonDefine.FightValuePara.m_MagicAttack +
                        desc.m_phyDef * CommonDefine.FightValuePara.m_PhyDef +
                        desc.m_magicDef * CommonDefine.FightValuePara.m_MagicDef +
                        desc.m_hp * CommonDefine.FightValuePara.m_MaxHp);

        return fightValue;
    }

    /// <summary>
    /// 计算伙伴战力
    /// </summary>
    public static int GetHeroDataFightValue(netData.HeroData desc)
    {
        int fightValue = 0;

        // Same weights and rounding as GetMonsterFightValue, applied to a hero's network data.
        fightValue = Mathf.CeilToInt(desc.phyAttack * CommonDefine.FightValuePara.m_PhyAttack +
                        desc.magicAttack * CommonDefine.FightValuePara.m_MagicAttack +
                        desc.phyDef * CommonDefine.FightValuePara.m_PhyDef +
                        desc.magicDef * CommonDefine.FightValuePara.m_MagicDef +
                        desc.maxHp * CommonDefine.FightValuePara.m_MaxHp);

        return fightValue;
    }

    /// <summary>
    /// 获取属性战力
    /// </summary>
    public static int GetFightValueByAttr(string[] attrList)
    {
        // Sums weighted "name#value" entries from a list, skipping empty strings. Only the five
        // main attributes count, and other keys add nothing.
        float fightValue = 0;

        for (int i = 0; i < attrList.Length; i++)
        {
            if (attrList[i] == string.Empty)
            {
                continue;
            }
            AttrType attr = UIHelper.GetAttrType(XmlHelper.GetStrValue(attrList[i], 0));
            int attrValue = XmlHelper.GetIntValue(attrList[i], 1);
            // The maxHp term is rounded up on its own before being added, unlike the other four.
            // If m_MaxHp were 0.25, "maxHp#10" would add ceil(2.5) = 3, and the total is rounded
            // up once more at the end.
            if (attr == AttrType.phyAttack)
                fightValue += attrValue * CommonDefine.FightValuePara.m_PhyAttack;
            else if (attr == AttrType.magicAttack)
                fightValue += attrValue * CommonDefine.FightValuePara.m_MagicAttack;
            else if (attr == AttrType.phyDef)
                fightValue += attrValue * CommonDefine.FightValuePara.m_PhyDef;
            else if (attr == AttrType.magicDef)
                fightValue += attrValue * CommonDefine.FightValuePara.m_MagicDef;
            else if (attr == AttrType.maxHp)
                fightValue += Mathf.CeilToInt(attrValue * CommonDefine.FightValuePara.m_MaxHp);
        }

        return Mathf.CeilToInt(fightValue);
    }
    #endregion

#region 副本相关
    public static void ShowFubenPopView(FuBenPopType type, int fbType = 0)
    {
        // The popup is opened through a logic event rather than a direct ShowView, with fbType
        // passed alongside the pop type.
        LogicEventDispatcher.Instance.SendLogicEventForce<FuBenPopView>(LogicEventType.FB_PopView, type, fbType);
    }

    /// <summary>
    /// Ids 1010–1029 read their rewards from the task table; every other id builds reward strings
    /// from the player's level.
    /// </summary>
    public static string[] GetDailyTaskReward(int id)
    {
        string[] strArr = null;
        
        if (id >= 1010 && id <= 1029)
        {
            strArr = DataManager.Instance.TaskDescContainer.GetTaskReward(id);
        }
        else
        {
            int lv = GamePlayer.Instance.Lv;

            // Up to level 20 a single fixed reward string is used.
            if (GamePlayer.Instance.Lv <= 20)
            {
                strArr = new string[1];
                strArr[0] = "0#0#3#3000";
            }
            else if (GamePlayer.Instance.Lv <= 30)
            {
                // The exp count grows with the square of the level. At level 25: 0.4·625 + 50 + 10
                // = 310, times 3 = 930, and chip = 25 / 10 − 1 = 1.
                int exp = 3 * (int)(0.4 * lv * lv + 2 * lv + 10);
                int chip = (int)(lv / 10) - 1;

                strArr = new string[3];
                strArr[0] = "0#0#3#5000";
                strArr[1] = string.Format("0#0#6#{0}", exp);
                strArr[2] = string.Format("0#80002#2#{0}", chip);
            }
            else if (GamePlayer.Instance.Lv <= 60)
            {
                // Levels 31–60 multiply by 5 and subtract 2: at level 40, (640 + 80 + 10) · 5 =
                // 3650 and chip = 2.
                int exp = 5 * (int)(0.4 * lv * lv + 2 * lv + 10);
                int chip = (int)(lv / 10) - 2;

                strArr = new string[3];
                strArr[0] = "0#0#3#8000";
                strArr[1] = string.Format("0#0#6#{0}", exp);
                strArr[2] = string.Format("0#80003#2#{0}", chip);
                
            }
            else
            {
                // Above 60: at level 70, (1960 + 140 + 10) · 5 = 10550 and chip = 7 − 3 = 4.
                int exp = 5 * (int)(0.4 * lv * lv + 2 * lv + 10);
                int chip = (int)(lv / 10) - 3;

                strArr = new string[3];
                strArr[0] = "0#0#3#15000";
                strArr[1] = string.Format("0#0#6#{0}", exp);
                strArr[2] = string.Format("0#80004#2#{0}", chip);
            }
        }

        return strArr;
    }

    /// <summary>
    /// Picks the stages around the player's progress from a list of stage ids. obtain must have at
    /// least one entry, because obtain[0] seeds curPassID.
    /// </summary>
    public static List<int> GetRecentLevel(int[] obtain)
    {
        List<int> list = new List<int>();
        int fbID = GamePlayer.Instance.GetPveLevelManager().CurrentPveID;
        int elieFbID = GamePlayer.Instance.GetPveLevelManager().currentEliteID;
        int lastFbID = 0;

        int curPassID = obtain[0];
        int nextPassID = 0;

        int lastFbID2 = 0;
        int nextFbID2 = 0;

        for (var i = 0; i < obtain.Length; ++i)
        {
            // Ids below 100001 are compared with the current normal stage; every other id counts
            // against elite progress.
            if (obtain[i] < 100001)
            {
                // Each reached id shifts the previous curPassID into lastFbID. With obtain {101,
                // 102, 105} and current 102, the pass ends with last 101, cur 102 and next 105.
                if (obtain[i] <= fbID)
                {
                    lastFbID = curPassID;
                    curPassID = obtain[i];
                }
                else
                {
                    if (nextPassID == 0)
                    {
                        nextPassID = obtain[i];
                    }
                }
            }
            else
            {
                // Elite ids are ignored entirely while the elite function is locked, so both elite
                // slots stay 0.
                if (!GamePlayer.Instance.GetFunctionManager().IsOpen(FUNCTION_ID.EliteLevel))
                    continue;

                if (obtain[i] <= elieFbID)
                {
                    nextFbID2 = obtain[i];
                }
                else
                {
                    if (lastFbID2 == 0)
                    {
                        lastFbID2 = obtain[i];
                    }
                }
            }
        }

        // lastFbID goes in first, and the other ids are added only when absent, so duplicate ids
        // and repeated zeros collapse. The example above returns [101, 102, 105, 0].
        list.Add(lastFbID);
        if (!list.Contains(curPassID))
        {
            list.Add(curPassID);
        }
        if (!list.Contains(nextPassID))
        {
            list.Add(nextPassID);
        }
        if (!list.Contains(nextFbID2))
        {
            list.Add(nextFbID2);
        }
        if (!list.Contains(lastFbID2))
        {
            list.Add(lastFbID2);
        }

		return list;
    }
#endregion

    /// <summary>
    /// 获取显示新伙伴
    /// </summary>
    public static void DelayShowHeroImageInFight()
    {
        // Returns when there are no newly gained heroes to announce.
        if (GamePlayer.Instance.GetHeroManager().m_nNewNeedShowHeroId == null || GamePlayer.Instance.GetHeroManager().m_nNewNeedShowHeroId.Count == 0)
            return;

        RichPopManager.Instance.PopHeroActiveList(GamePlayer.Instance.GetHeroManager().m_nNewNeedShowHeroId);

        // The list is cleared after it is handed over, so the same heroes are not shown again on
        // the next call.
        GamePlayer.Instance.GetHeroManager().m_nNewNeedShowHeroId.Clear();
    }

    /// <summary>
    /// 获取所需兵种(默认兵种都是0时不调用该函数)
    /// </summary>
    public static string GetEquipReqvArmy(int[] army)
    {
        // Requires at least one entry. Names are joined with the "or" text, and values that are
        // not troop types add an empty name.
        string temp = string.Empty;

        temp = GetArmyType((EMili)army[0]);
        for (int i = 1; i < army.Length; i++)
        {
            temp = string.Format("{0}{1}{2}", temp, UIHelper.GetReplaceText("or"), UIHelper.GetArmyType((EMili)army[i]));
        }

        return temp;
    }

    /// <summary>
    /// 获取装备类型
    /// </summary>
    public static string GetEquipType(int kind)
    {
        // Localized slot name for kinds 1–6; any other kind gives an empty string.
        string result = string.Empty;

        switch (kind)
        {
            case 1:
                result = DataManager.Instance.LanguageContainer.GetText("Weapon");
                break;
            case 2:
                result = DataManager.Instance.LanguageContainer.GetText("Helmet");
                break;
            case 3:
                result = DataManager.Instance.LanguageContainer.GetText("Armor");
                break;
            case 4:
                result = DataManager.Instance.LanguageContainer.GetText("Ring");
                break;
            case 5:
                result = DataManager.Instance.LanguageContainer.GetText("Trousers");
                break;
            case 6:
                result = DataManager.Instance.LanguageContainer.GetText("Shoes");
                break;
        }

        return result;
    }

    /// <summary>
    /// 获取装备升级消耗金币
    /// </summary>
    public static int GetEquipLevelUpCost(int equipLv)
    {
        // floor(120 · (level + 1)^1.2): level 0 costs 120 and level 1 costs floor(120 · 2.297) =
        // 275.
        int cost = Mathf.FloorToInt(120 * Mathf.Pow((equipLv + 1), 1.2f));

        return cost;
    }

    /// <summary>
    /// 获取宝石镶嵌消耗金币
    /// </summary>
    public static int GetGemInlayCost(int gemLv)
    {
        // 2000 · (level² + 2·level − 1): level 1 costs 4000, level 2 costs 14000, and level 0
        // gives −2000.
        int cost = Mathf.FloorToInt(2000 * (gemLv * gemLv + 2 * gemLv - 1));

        return cost;
    }

    /// <summary>
    /// 获取宝石拆卸消耗金币
    /// </summary>
    public static int GetGemRemoveCost(int gemLv)
    {
        int cost = 0;

        return cost;
    }

    /// <summary>
    /// 获取Item的绝技兵种(返回对应兵种列表)
    /// </summary>
    public static List<EMili> GetInnateSkillArmies(int tempId)
    {
        // Compares the id with InnateType constants; an id matching none of them gives an empty
        // list.
        List<EMili> armyList = new List<EMili>();

        if (tempId == InnateType.QUNSHANGE)
        {
            armyList.Add(EMili.MT_Qiang);
            armyList.Add(EMili.MT_Ceshi);
        }
        else if (tempId == InnateType.DUNSHOU)
        {
            armyList.Add(EMili.MT_Qiang);
        }
        else if (tempId == InnateType.BEIXI)
        {
            armyList.Add(EMili.MT_Qiang);
            armyList.Add(EMili.MT_Qi);
        }
        else if (tempId == InnateType.TUJI)
        {
            armyList.Add(EMili.MT_Qi);
        }
        else if (tempId == InnateType.YUANSHE)
        {
            armyList.Add(EMili.MT_Gong);
        }

        return armyList;
    }

    /// <summary>
    /// 获取Item的绝技兵种(返回对应兵种列表)
    /// </summary>
    public static List<EMili> GetInnateSkillArmiesByItem(int itemId)
    {
        // Unknown item ids log a warning and give an empty list; non-innate items also give an
        // empty list.
        List<EMili> armyList = new List<EMili>();

        if (!DataManager.Instance.ItemDescContainer.ItemDescDic.ContainsKey(itemId))
        {
            Debuger.LogWarning("The item is note exist  " + itemId);
            return armyList;
        }

        ItemDesc desc = DataManager.Instance.ItemDescContainer.GetItemData(itemId);

        // The innate sub type is mapped to the matching InnateType, which GetInnateSkillArmies
        // turns into troop types.
        if (desc.m_mainType == (int)EProductType.InnateSkillItem)
        {
            if (desc.m_subType == (int)ENatureSkillType.Innate1)
            {
                armyList = GetInnateSkillArmies(InnateType.QUNSHANGE);
            }
            else if (desc.m_subType == (int)ENatureSkillType.Innate2)
            {
                armyList = GetInnateSkillArmies(InnateType.YUANSHE);
            }
            else if (desc.m_subType == (int)ENatureSkillType.Innate3)
            {
                armyList = GetInnateSkillArmies(InnateType.TUJI);
            }
            else if (desc.m_subType == (int)ENatureSkillType.Innate4)
            {
                armyList = GetInnateSkillArmies(InnateType.BEIXI);
            }
            else if (desc.m_subType == (int)ENatureSkillType.Innate5)
            {
                armyList = GetInnateSkillArmies(InnateType.DUNSHOU);
            }

            return armyList;
        }
        
        return armyList;
    }
    /// <summary>
    /// 获取绝技穿上后的文本
    /// </summary>
    public static string GetInnatePutOn(int skillId, int lv)
    {
        // Builds "level + rank text + skill name + innate text", coloured by the level bands in
        // ESkillRankDif, and fills it into "InnateSkillPack".
        string txt = string.Empty;
        // The skill record for this id and level is dereferenced directly, so it must exist.
        SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skillId, lv);
        string text = string.Format("{0}{1}{2}{3}", lv,
            DataManager.Instance.LanguageContainer.GetText("Rank"),
            skillDesc.m_strName,
            DataManager.Instance.LanguageContainer.GetText("InnateSkill"));

        // Levels that fall in no band, including 0 and anything above the purple band other than
        // the exact orange value, leave txt empty, so an empty argument is formatted in.
        if (lv > 0 && lv <= (int)ESkillRankDif.ESkillRankDifGreen)
        {
            txt = string.Format("[00ff00]{0}[-]", text);
        }
        else if (lv > (int)ESkillRankDif.ESkillRankDifGreen && lv <= (int)ESkillRankDif.ESkillRankDifBlue)
        {
            txt = string.Format("[00ffff]{0}[-]", text);
        }
        else if (lv > (int)ESkillRankDif.ESkillRankDifBlue && lv <= (int)ESkillRankDif.ESkillRankDifPurple)
        {
            txt = string.Format("[ff00ff]{0}[-]", text);
        }
        else if (lv == (int)ESkillRankDif.ESkillRankDifOrange)
        {
            txt = string.Format("[ffc800]{0}[-]", text);
        }

        txt = UIHelper.GetReplaceText("InnateSkillPack", txt);

        return txt;
    }

    /// <summary>
    /// 获取绝技卸下后的文本
    /// </summary>
    public static string GetInnateOff(int skillId, int lv)
    {
        // Same construction and colour bands as GetInnatePutOn, filled into the "InnateSkillOff"
        // text instead.
        string txt = string.Empty;
        SkillDesc skillDesc = DataManager.Instance.SkillDescContainer.GetData(skillId, lv);
        string text = string.Format("{0}{1}{2}{3}", lv, 
            DataManager.Instance.LanguageContainer.GetText("Rank"), 
            skillDesc.m_strName, 
            DataManager.Instance.LanguageContainer.GetText("InnateSkill"));

        if (lv > 0 && lv <= (int)ESkillRankDif.ESkillRankDifGreen)
        {
            txt = string.Format("[00ff00]{0}[-]", text);
        }
        else if (lv > (int)ESkillRankDif.ESkillRankDifGreen && lv <= (int)ESkillRankDif.ESkillRankDifBlue)
        {
            txt = string.Format("[00ffff]{0}[-]", text);
        }
        else if (lv > (int)ESkillRankDif.ESkillRankDifBlue && lv <= (int)ESkillRankDif.ESkillRankDifPurple)
        {
            txt = string.Format("[ff00ff]{0}[-]", text);
        }
        else if (lv == (int)ESkillRankDif.ESkillRankDifOrange)
        {
            txt = string.Format("[ffc800]{0}[-]", text);
        }

        txt = UIHelper.GetReplaceText("InnateSkillOff", txt);

        return txt;
    }

    /// <summary>
    /// 获取绝技等级颜色
    /// </summary>
    public static Color GetInnateSkillColor(int lv)
    {
        // Same level bands as the innate text builders, returned as ColorDef colours; levels in no
        // band give white.
        if (lv > 0 && lv <= (int) ESkillRankDif.ESkillRankDifGreen)
        {
            return ColorDef.Green;
        }
        else if (lv > (int) ESkillRankDif.ESkillRankDifGreen && lv <= (int)ESkillRankDif.ESkillRankDifBlue)
        {
            return ColorDef.Blue;
        }
        else if (lv > (int) ESkillRankDif.ESkillRankDifBlue && lv <= (int)ESkillRankDif.ESkillRankDifPurple)
        {
            return ColorDef.Purple;
        }
        else if (lv == (int) ESkillRankDif.ESkillRankDifOrange)
        {
            return ColorDef.Orange;
        }

        return Color.white;
    }

    /// <summary>
    /// 将奖励合并
    /// </summary>
    public static List<netData.AwardData> GetMergeAwardList(List<netData.AwardData> oldList)
    {
        // Merges awards that share both tempID and type, summing their num and keeping the order
        // of first appearance. New AwardData objects are created, so the entries of oldList are
        // not changed.
        List<netData.AwardData> newList = new List<netData.AwardData>();

        for (int i = 0; i < oldList.Count; i++)
        {
            //如果list中含有新要添加的数据
            bool isContain = false;

            // Linear search of the merged list on each pass, so the cost grows with the square of
            // the list size.
            for (int j = 0; j < newList.Count; j++)
            {
                if (newList[j].tempID == oldList[i].tempID && newList[j].type == oldList[i].type)
                {
                    newList[j].num += oldList[i].num;
                    Debug.Log("newList[j].num : " + newList[j].num);
                    isContain = true;
                    break;
                }
            }

            if (isContain) continue;

            netData.AwardData tempData = new netData.AwardData();
            tempData.type = oldList[i].type;
            tempData.tempID = oldList[i].tempID;
            tempData.num = oldList[i].num;

            newList.Add(tempData);
        }

        return newList;
    }

    public static List<netData.AwardData> GetMergeAwardList(List<string> oldArr)
    {
        List<netData.AwardData> awardList = new List<netData.AwardData>();

        for (int i = 0; i < oldArr.Count; i++)
        {
            netData.AwardData tempData = new netData.AwardData();

            // Each string is parsed with the EXmlMainStr field positions before merging.
            tempData.type = XmlHelper.GetIntValue(oldArr[i], (int)EXmlMainStr.ItemType);
            tempData.tempID = XmlHelper.GetIntValue(oldArr[i], (int)EXmlMainStr.ItemTempID);
            tempData.num = XmlHelper.GetIntValue(oldArr[i], (int)EXmlMainStr.ItemCount);

            awardList.Add(tempData);
        }

        return GetMergeAwardList(awardList);
    }

    /// <summary>
    /// 注:该颜色只有需求上，没有提供具体图片
    /// </summary>
    public static string GetHeroSoulSpriteName(int kind)
    {
        // Maps the four soul icon types to sprite names; any other value gives an empty string.
        string name = string.Empty;

        switch (kind)
        {
            case (int)ICON_TYPE.GreenHeroSoul:
                name = "herosoul_1";
                break;
            case (int)ICON_TYPE.BlueHeroSoul:
                name = "herosoul_2";
                break;
            case (int)ICON_TYPE.PurpleHeroSoul:
                name = "herosoul_3";
                break;
            case (int)ICON_TYPE.OrangeHeroSoul:
                name = "herosoul_4";
                break;
        }

        return name;
    }

    public static void SetValueChangeViewNeedSound(bool bNeed)
    {
        // Forwards the flag to ValueChangeView's static sound setting.
        ValueChangeView.SetIfPlaySound(bNeed);
    }

    /// <summary>
    /// Turns a colour and kind into an item id and returns that item's resource code. With kind not
    /// 0 the id is 70018 + 6·colour + kind, so colour 2 and kind 3 give 70033. With kind 0, colour
    /// 4 gives 70043 and other colours give 70044 + colour.
    /// </summary>
    public static string GetCommonEquipResCode(int color, int kind)
    {
        string result = string.Empty;
        int id = 0;

        if (kind != 0)
        {
            id = 70018 + 6 * color + kind;
        }
        else
        {
            if (color == 4)
            {
                id = 70043;
            }
            else
            {
                id = 70044 + color;
            }
        }

        result = DataManager.Instance.ItemDescContainer.GetItemRescode(id);
        return result;
    }

    public static string GetColorString(string str, int color)
    {
        // Colours 0–4 get markup; any other colour returns the string unchanged, unlike
        // GetColorCodeText, which falls back to white markup.
        string result = string.Empty;

        if (color == 0)
        {
            result = string.Format("[ffffff]{0}[-]", str);
        }
        else if (color == 1)
        {
            result = string.Format("[00ff00]{0}[-]", str);
        }
        else if (color == 2)
        {
            result = string.Format("[00ffff]{0}[-]", str);
        }
        else if (color == 3)
        {
            result = string.Format("[ff00ff]{0}[-]", str);
        }
        else if (color == 4)
        {
            result = string.Format("[ffc800]{0}[-]", str);
        }
        else
        {
            result = str;
        }

        return result;
    }

	#region 疯狂攻城活动 ChiBiBattle

	/// <summary>
    /// 显示赤壁战弹窗信息血量
    /// </summary>
    /// <param name="text"></param>
    public static void ShowChiBiTipView(string text)
    {
        // Sent as a forced logic event to ChiBiTipView with the text as its only argument.
        LogicEventDispatcher.Instance.SendLogicEventForce<ChiBiTipView>(LogicEventType.ChiBi_TipShow, text);
    }
    #endregion

    /// <summary>
    /// 根据玩家排名获取皇冠图片
    /// </summary>
    public static string GetCrownIconByRank(int rank)
    {
        // Only ranks 1–3 have a crown; any other rank gives an empty string.
        string icon = string.Empty;

        if (rank == 1)
        {
            icon = "icon_paiming_jinse";
        }
        else if (rank == 2)
        {
            icon = "icon_paiming_yinse";
        }
        else if (rank == 3)
        {
            icon = "icon_paiming_tongse";
        }

        return icon;
    }
    /// <summary>
    /// Returns five star sprite names for every star value. Up to 5 stars use the full and empty
    /// set; above 5 a second set fills the first star − 5 slots, so 7 gives two filled and three
    /// empty, and 12 or more fills all five.
    /// </summary>
    public static List<string> GetStarNameList(int star)
    {
        List<string> starNameList = new List<string>();

        if (star <= 5)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < star)
                {
                    starNameList.Add("iconStar_full");
                }
                else
                {
                    starNameList.Add("iconStar_empty");
                }
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (i < star - 5)
                {
                    starNameList.Add("icon_xingxing");
                }
                else
                {
                    starNameList.Add("icon_xingxing_1");
                }
            }
        }
            

        return starNameList;
    }

    /// <summary>
    /// Does nothing unless exactly five sprites are given, matching the five names from
    /// GetStarNameList.
    /// </summary>
    public static void SetStarNameList(List<UISprite> sourceList, int star)
    {
        List<string> toSetList = GetStarNameList(star);

        if (sourceList == null || sourceList.Count != 5 || toSetList.Count != 5)
        {
            return;
        }

        for (int i = 0; i < sourceList.Count; i++)
        {
            sourceList[i].spriteName = toSetList[i];
        }
    }

    /// <summary>
    /// 属性id#属性值
    /// </summary>
    public static string GetAttrSpecialStr(string str)
    {
        // Reads an "attribute key#value" string with a float value and formats it like
        // GetIdentifyAttr.
        string attrIdentifyName = XmlHelper.GetStrValue(str, 0);
        float attrValue = XmlHelper.GetFloatValue(str, 1);
        return UIHelper.GetIdentifyAttr(attrIdentifyName, attrValue);
    }

    /// <summary>
    /// 显示装备产出
    /// </summary>
    /// <param name="equipTempId"></param>
    public static void ShowEquipDrop(int equipTempId)
    {
        if (DataManager.Instance.EquipmentsDescContainer.IsExist(equipTempId))
        {
            // The second event argument is 0 for equipment; unknown ids send no event.
            LogicEventDispatcher.Instance.SendLogicEventForce<DropSearchView>(LogicEventType.DropSourece_Show, 0, equipTempId);
        }
    }

    /// <summary>
    /// 显示道具产出
    /// </summary>
    public static void ShowItemDrop(int itemTempId)
    {
        if (DataManager.Instance.ItemDescContainer.ItemDescDic.ContainsKey(itemTempId))
        {
            // Same event with 1 for items; unknown item ids send nothing.
            LogicEventDispatcher.Instance.SendLogicEventForce<DropSearchView>(LogicEventType.DropSourece_Show, 1, itemTempId);
        }
    }

    /// <summary>
    /// 获取概率显示的frameName名字
    /// </summary>
    public static string GetRateSpriteName(int rate)
    {
        // Bands: below 30, 30–49, 50–69 and 70 or more. A rate of exactly 30 gives "rate_2".
        string spriteName = string.Empty;

        if (rate < 30)
        {
            spriteName = "rate_1";
        }
        else if (rate < 50)
        {
            spriteName = "rate_2";
        }
        else if (rate < 70)
        {
            spriteName = "rate_3";
        }
        else
        {
            spriteName = "rate_4";
        }

        return spriteName;
    }

    /// <summary>
    /// 探险队伍上阵协议
    /// </summary>
    public static void ReqDiscoveryTeamView(List<long> heroList, int curExploreId)
    {
        // Passes the chosen hero ids and the exploration id to the team view through a forced
        // logic event.
        LogicEventDispatcher.Instance.SendLogicEventForce<DiscoveryTeamView>(LogicEventType.Discovery_TeamReqv, heroList, curExploreId);
    }

    public static void ShowNoEnoughGold()
    {
        // Confirming calls ConfirmGoToRecharge; the other callbacks and arguments are null, so the
        // "Back" choice only closes the dialog.
        GUIManager.Instance.ShowDialogView("NoGoldRecharge", ConfirmGoToRecharge, null, null, null, "GoAtOnce", "Back");
    }

    private static void ConfirmGoToRecharge(params object[] args)
    {
        // Dialog confirm handler; the args are ignored and the recharge view opens.
        GUIManager.Instance.ShowView<RechargeView>();
    }

    public static void ShowHeroInfo(List<netData.HeroData> data, long curUid)
    {
        List<Hero> eHeroList = new List<Hero>();
        // Each network record is wrapped in a Hero object before the list is sent.
        for (int pos = 0; pos < data.Count; pos++)
        {
            Hero heroData = new Hero(data[pos], true);
            eHeroList.Add(heroData);
        }
        // The init flag is set before the event is sent so the view sees it when it handles the
        // request.
        HeroInfo.m_bInit = true;
        LogicEventDispatcher.Instance.SendLogicEventForce<HeroInfo>(LogicEventType.HeroInfo_Req, true, false, eHeroList, curUid);
    }

    /// <summary>
    /// 检查金币或者银两是否足够
    /// </summary>
    public static bool CheckGoldOrCoinIsEnough(ICON_TYPE type, int reqNum, int itemId)
    {
        // Coin and gold shortfalls show their own prompts; reputation and item shortfalls just
        // return false, and any other type is treated as not enough.
        if (type == ICON_TYPE.Coin)
        {
            if (GamePlayer.Instance.Coin >= reqNum)
            {
                return true;
            }
            else
            {
                GUIManager.Instance.ShowPopView("NoEnoughCoin");
                return false;
            }
        }
        else if (type == ICON_TYPE.Gold)
        {
            if (GamePlayer.Instance.Gold >= reqNum)
            {
                return true;
            }
            else
            {
                ShowNoEnoughGold();
                return false;
            }
        }
        else if (type == ICON_TYPE.Reputation)
        {
            if (GamePlayer.Instance.Reputation >= reqNum)
            {
                return true;
            }

            return false;
        }
        else if (type == ICON_TYPE.Item)
        {
            if (GamePlayer.Instance.GetItemManager().GetItemCount(itemId) >= reqNum)
            {
                return true;
            }

            return false;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 检查格式 itemId#itemType#num
    /// </summary>
    public static bool CheckGoldOrCoinIsEnough(string str)
    {
        // Parses the string with the EXmlMainStr field positions, then does the same check as the
        // typed overload.
        int itemId = XmlHelper.GetIntValue(str, (int)EXmlMainStr.ItemTempID);
        ICON_TYPE itemType = (ICON_TYPE)XmlHelper.GetIntValue(str, (int)EXmlMainStr.ItemType);
        int reqNum = XmlHelper.GetIntValue(str, (int)EXmlMainStr.ItemCount);

        return CheckGoldOrCoinIsEnough(itemType, reqNum, itemId);
    }

    public static string GetVipSpriteName(int vip)
    {
        // vip 3 gives "v3"; there is no range check.
        return string.Format("v{0}", vip);
    }

    /// <summary>
    /// Decides whether gem slot index can take a gem. A slot holding a gem whose template exists in
    /// the item table returns false; a gem with an unknown template counts as empty.
    /// </summary>
    public static bool CheckEnabelInlay(Equip equip, int index)
    {
        int gemId = 0;
        if (equip.GemList.ContainsKey(index))
        {
            int templateId = equip.GemList[index].m_TempId;
            if (DataManager.Instance.ItemDescContainer.IsExist(templateId))
            {
                gemId = templateId;
            }
        }

        if (gemId == 0)
        {
            // Slot 1 opens with player level against the inlay function's open level.
            if (index == 1 && GamePlayer.Instance.Lv >= DataManager.Instance.FunctionOpenDescContainer.GetOpenLevel(FUNCTION_ID.EquipInlay))
            {
                return true;
            }

            if (index != 1)
            {
                // Other slots open by the equipment's upgrade level, compared with the level
                // GetEnableInlayLevel gives for index − 1.
                int openLv = GamePlayer.Instance.GetEquipManager().GetEnableInlayLevel(index - 1);
                if (equip.IntenLv >= openLv)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static void SetTitleIcon(UISprite sprTitle, UILabel lblTitle, TitleDesc desc)
    {
        // An animation component is added on first use, so later calls can switch animation on or
        // off.
        UISpriteAnimationEx sprAni = sprTitle.GetComponent<UISpriteAnimationEx>();

        if (sprAni == null)
        {
            sprAni = sprTitle.gameObject.AddComponent<UISpriteAnimationEx>();
        }

        sprTitle.spriteName = desc.m_icon;

        //有闪动效果
        if (desc.m_cartoon != string.Empty)
        {
            // Titles with an animation prefix play at 11 frames per second and hide the text
            // label.
            sprTitle.gameObject.SetActive(true);

            if (desc.m_cartoon != string.Empty)
            {
                sprAni.enabled = true;
                sprAni.framesPerSecond = 11;
                sprAni.namePrefix = desc.m_cartoon;
            }
            else
            {
                sprAni.enabled = false;
            }

            lblTitle.gameObject.SetActive(false);
        }
        else if (!sprTitle.isValid)
        {
            lblTitle.text = desc.m_name;
            sprTitle.gameObject.SetActive(false);
            lblTitle.gameObject.SetActive(true);
        }
        else
        {
            sprTitle.gameObject.SetActive(true);
            // Disabling the animation stops a previous animated title from overwriting the static
            // icon.
            sprAni.enabled = false;
            lblTitle.gameObject.SetActive(false);
        }
    }

    public static void SetTitleIcon(UISprite sprTitle, UILabel lblTitle, TitleDesc desc, bool isSnap)
    {
        SetTitleIcon(sprTitle, lblTitle, desc);

        if (isSnap)
        {
            // Resizes the sprite to its source size after the icon is set, so the size matches the
            // new title image.
            sprTitle.MakePixelPerfect();
        }
    }

    public static string GetTrueArtifactStrByTypeStr(string oldStr)
    {
        // Field 0 holds a fashion type; it is replaced with this player's real fashion template id
        // for that type.
        int fashionType = XmlHelper.GetIntValue(oldStr, 0);
        int trueFashiodId = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(GamePlayer.Instance.PlayerId, fashionType);

        //去掉原有type
        oldStr = oldStr.Remove(0, oldStr.IndexOf("#"));

        //加入确切的Id
        oldStr = oldStr.Insert(0, trueFashiodId.ToString());

        return oldStr;
    }

    public static int GetHeroLevelUpMaxNeedExpPotionNum(int expPer, int curLv, long curExp)
    {
        int num = 0;
        long needExp = 0;

        // Sums the exp needed for each level from curLv up to the player's level, inclusive.
        for (int i = curLv; i <= GamePlayer.Instance.Lv; i++)
        {
            needExp += DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(i);
        }

        needExp -= curExp;

        if (needExp > 0)
        {
            // Integer division rounds down: 210 exp still needed with 50 per potion gives 4.
            // expPer must be positive whenever exp is still needed.
            num = (int)(needExp / expPer);
        }

        return num;
    }

    public static int GetHeroLevelUpMaxReachMaxLevel(int expPer, int itemNum, int curLv, long curExp)
    {
        int lv = 0;

        // Widened to long so a large expPer times itemNum does not overflow int.
        long totalExp = (long)expPer * itemNum + curExp;

        // Walks up the levels, spending exp; the first level where the pool reaches zero or below
        // is returned. With 240 exp and costs of 100 then 150 from level 10, the result is 11.
        for (int i = curLv; i <= GamePlayer.Instance.Lv; i++)
        {
            totalExp -= DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(i);

            if (totalExp <= 0)
            {
                lv = i;
                break;
            }

            // If the pool never runs out, the player's level is returned; if curLv is already
            // above it, the loop does not run and 0 is returned.
            lv = i;
        }

        return lv;
    }

    public static void GetForceOfficeSprite(UISprite sprOffice, int position)
    {
        // The office sprite comes from the position number, and a "Sprite" child shows "2" for the
        // general and manager positions and "1" for the rest.
        sprOffice.spriteName = string.Format("forcePos_{0}", position);
        UISprite sprInfo = GetChild<UISprite>(sprOffice.gameObject, "Sprite");

        if (position == (int)EForcePos.EFP_ForceGeneral || position == (int)EForcePos.EFP_ForceManager)
        {
            sprInfo.spriteName = "2";
        }
        else
        {
            sprInfo.spriteName = "1";
        }
    }

    public static void UpdateRankSprAndLbl(UISprite sprRank, UILabel lblRank, int rank)
    {
        // Both widgets are hidden first so that only the one chosen below shows.
        sprRank.gameObject.SetActive(false);
        lblRank.gameObject.SetActive(false);

        if (rank == 1)
        {
            sprRank.spriteName = "1st";
            sprRank.gameObject.SetActive(true);
        }
        else if (rank == 2)
        {
            sprRank.spriteName = "2nd";
            sprRank.gameObject.SetActive(true);
        }
        else if (rank == 3)
        {
            sprRank.spriteName = "3rd";
            sprRank.gameObject.SetActive(true);
        }
        else if (rank > 0)
        {
            // Ranks from 4 upward use the "Ranking" text; 0 and negative ranks show "-".
            lblRank.text = GetReplaceText("Ranking", rank);
            lblRank.gameObject.SetActive(true);
        }
        else
        {
            lblRank.text = "-";
            lblRank.gameObject.SetActive(true);
        }
    }

    public static void SetPosIcon(UISprite spPos, int rankGroup)
    {
        // The child "Sprite" mirrors the name set on the parent.
        spPos.spriteName = "icon_guanzhi_" + rankGroup;
        UISprite spChild = GetChild<UISprite>(spPos.gameObject, "Sprite");
        spChild.spriteName = spPos.spriteName;
    }

    /// <summary>
    /// 刷新item icon将awardstring列表中的信息显示出来
    /// </summary>
    public static void RefreshItemIconList(List<ItemIcon> itemList, string[] awardStrArr, GameObject awardTemplate)
    {
        // Reuses existing icons for the first entries, clones the template for extra awards, and
        // hides icons beyond the award count. With 5 icons and 3 awards, icons 3 and 4 are hidden.
        int awardLen = awardStrArr.Length;

        for (int index = 0; index < awardLen; index++)
        {
            if (index < itemList.Count)
            {
                itemList[index].RefreshIcon(awardStrArr[index]);
                itemList[index].Show();
            }
            else
            {
                // New icons are clones placed as siblings of the template and appended to
                // itemList, so the list grows but never shrinks.
                GameObject itemGo = CloneTemplate(awardTemplate);
                ItemIcon ic = new ItemIcon(itemGo);
                ic.RefreshIcon(awardStrArr[index]);
                ic.Show();
                itemList.Add(ic);
            }
        }

        // si holds the list size after any growth; only trailing icons with no award are hidden.
        for (int si = itemList.Count, sj = awardLen; sj < si; sj++)
        {
            itemList[sj].Hide();
        }
    }
}
