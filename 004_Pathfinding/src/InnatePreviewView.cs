/*
 * Shows a window that lists every innate skill from the innate description container and plays a
 * preview of the selected one into a render texture. Init builds the list from a pooled row
 * template and attaches the preview helper only when the device supports render textures;
 * otherwise it shows the error label. OnShow opens the preview and arms a deferred load, which
 * Update runs a frame later: it creates the render texture and selects either the group a select
 * event asked for or the first row. Rows call back into SelectedGroup, which fills the labels and
 * starts the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ProtoBuf;
public class InnatePreviewView : IView
{
    /// <summary>
    /// 渲染大小
    /// </summary>
    private int RENDER_SIZE_X = 650;
    private int RENDER_SIZE_Y = 512;

    // 渲染目标
    private RenderTexture m_RenderTexture;

    private UILabel m_LabName;
	private UITexture m_TexRenderView;
    private UILabel m_LabError;
    private UISprite m_SpriteBorder;
    private UILabel m_LabInnateDesc;
    private GameObject m_InnateInfoTemp;
    private UIGrid m_GridInnateInfo;
    private GameObject m_WaitingObj;
    private UISprite m_SpriteFont; //兵种描述
    private UIPlayTween m_PlayTween;


    /// <summary>
    /// Pooled row controllers, one per innate skill shown. Rows are reused by index when the list
    /// is rebuilt, and extra rows are hidden rather than removed.
    /// </summary>
    private List<InnateGroup> m_ListInnateGroup;
    private SkillPreveiwUtil m_PreveiwUtil;
    /// <summary>
    /// The row that is currently highlighted. SelectedGroup compares against it so that selecting
    /// the same row again is ignored.
    /// </summary>
    private InnateGroup m_SelectedGroup;
    /// <summary>
    /// The row asked for by an InnatePreview_Select event. If the event arrives before the preview
    /// is ready, the deferred load in Update selects this row instead of the first one.
    /// </summary>
    private InnateGroup m_InitGroup;
    /// <summary>
    /// Set by OnShow together with m_LoadTime, so that Update can put off preview setup until at
    /// least one frame's time has passed.
    /// </summary>
    private bool m_NeedLoad = false;
    private float m_LoadTime = 0.0f;


    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        this.m_IsStack = false;
        this.NeedUpdate = true;
        this.m_LabName = base.GetChild<UILabel>("LabName");
        this.m_TexRenderView = base.GetChild<UITexture>("RenderView");
        this.m_SpriteBorder = base.GetChild<UISprite>("RenderView/SpriteBorder");
        this.m_SpriteBorder.width = RENDER_SIZE_X + 5;
        this.m_SpriteBorder.height = RENDER_SIZE_Y + 5;
        this.m_LabError = base.GetChild<UILabel>("LabError");
        this.m_LabInnateDesc = base.GetChild<UILabel>("LabInnateDesc");
        this.m_InnateInfoTemp = this.GetChild("Scroll View/InnateGroup/InnateInfo");
        this.m_GridInnateInfo = base.GetChild<UIGrid>("Scroll View/InnateGroup");
        this.m_ListInnateGroup = new List<InnateGroup>();
        this.m_WaitingObj = this.GetChild("Waiting");
        // The waiting indicator stays visible until Update finishes the deferred preview setup.
        this.m_WaitingObj.SetActive(true);
        this.m_SpriteFont = this.GetChild<UISprite>("SpriteFont");
        this.m_PlayTween = this.GetChild<UIPlayTween>("SpriteFont");

        UIButton btnCLose = this.GetChild<UIButton>("BtnClose");
        EventDelegate.Add(btnCLose.onClick, this.Hide);

        // Without render texture support the helper is never created. OnShow, OnHide,
        // PreviewInnate and the deferred load then skip their preview work, while the list and
        // labels still work.
        if (this.CheckSupported() == true)
        {
            this.m_PreveiwUtil = this.m_UIGameObj.AddComponent<SkillPreveiwUtil>();
        }
        else
        {
            this.m_LabError.gameObject.SetActive(true);
        }

        this.InitInnateList();
    }

    public override void Update()
    {
        // The time check lets at least one frame pass after OnShow. For example, if the view is
        // shown at 10.00 with 0.016 s frames, the load runs on the first Update where Time.time
        // reaches 10.016. Clearing m_NeedLoad keeps the setup from running again.
        if (this.m_NeedLoad && Time.time - this.m_LoadTime >= Time.deltaTime)
        {
            this.m_NeedLoad = false;
            this.NeedUpdate = false;
            m_PreveiwUtil.Init();
            // A new render texture with a 24-bit depth buffer is handed to the helper and
            // displayed through an unlit material on the UI texture.
            this.m_RenderTexture = new RenderTexture(RENDER_SIZE_X, RENDER_SIZE_Y, 24, RenderTextureFormat.Default);
            m_PreveiwUtil.SetRenderTexuture(this.m_RenderTexture);
            this.m_TexRenderView.material = new Material(Shader.Find("Unlit/Texture"));
            this.m_TexRenderView.mainTexture = this.m_RenderTexture;
            
            this.m_WaitingObj.SetActive(false);
            // A pending selection from an event takes priority. The first row is chosen only when
            // nothing is selected yet and the list is not empty.
            if (this.m_InitGroup != null)
            {
                SelectedGroup(m_InitGroup);
            }
            else if (this.m_SelectedGroup == null && this.m_ListInnateGroup.Count > 0)
            {
                this.SelectedGroup(this.m_ListInnateGroup[0]);
            }          
        }
    }

    public override EscapeState OnEscape()
    {
        Hide();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {        
        // m_NeedLoad is armed only when the helper exists, so Update never calls into a null
        // helper.
        if (this.m_PreveiwUtil != null)
        {
            this.m_NeedLoad = true;
            this.m_LoadTime = Time.time;
            this.m_PreveiwUtil.OpenPreview();

            AddLogicEventListener(LogicEventType.InnatePreview_Update);
        }
    }

    protected override void OnHide()
    {
        if (this.m_PreveiwUtil != null)
        {
            this.m_PreveiwUtil.ClosePreview();
            // The type badge is hidden on close, so the next show does not start with the previous
            // badge visible.
            this.m_SpriteFont.gameObject.SetActive(false);
      
            RemoveLogicEventListener(LogicEventType.InnatePreview_Update);
        }
    }

    protected override void OnDestroy()
    {
        this.m_RenderTexture = null;
        if (this.m_PreveiwUtil != null)
        {
            // The helper is disposed and set to null, so any later OnShow or OnHide call skips the
            // preview work.
            this.m_PreveiwUtil.Dispose();
            this.m_PreveiwUtil = null;
        }
    }

    public override void OnReceiveLogicEvent(EventPackage package)
    {
        if (package.EventType == LogicEventType.InnatePreview_Update)
        {
            // EventObject[0] carries the innate id as a boxed int. An id that matches none of the
            // five types keeps the previous sprite, but the tween still plays.
            int nId = (int)package.EventObject[0];
            if (nId == InnateType.DUNSHOU)
            {
                this.m_SpriteFont.spriteName = "icon_dunshou";
            }
            else if (nId == InnateType.QUNSHANGE)
            {

                this.m_SpriteFont.spriteName = "icon_qunshang";
            }
            else if (nId == InnateType.YUANSHE)
            {
                this.m_SpriteFont.spriteName = "icon_yuanshe";
            }
            else if (nId == InnateType.TUJI)
            {
                this.m_SpriteFont.spriteName = "icon_tuji";
            }
            else if (nId == InnateType.BEIXI)
            {
                this.m_SpriteFont.spriteName = "icon_beixi";
            }
            this.m_PlayTween.Play(true);
        }
        else if (package.EventType == LogicEventType.InnatePreview_Select)
        {
            // The id is matched against each row's skill id, and the first match becomes
            // m_InitGroup. That row is selected at once when there is no helper or the helper
            // reports it is prepared; otherwise Update selects it after the deferred load. An
            // unknown id changes nothing.
            int nId = (int)package.EventObject[0];
            for (int i = 0; i < m_ListInnateGroup.Count; i++)
            {
                if (m_ListInnateGroup[i].m_SkillDesc.m_nId == nId)
                {
                    m_InitGroup = m_ListInnateGroup[i];
                    if (m_PreveiwUtil == null ||
                        (m_PreveiwUtil != null && m_PreveiwUtil.IsPrepared()))
                    {
                       SelectedGroup(m_InitGroup);
                    } 
                    break;
                }
            }
        }
    }

    private void InitInnateList()
    {
        // All rows are hidden first, then the first N rows are refilled and shown for N
        // descriptions, and rows are cloned only when the pool is too short. With 3 pooled rows
        // and 5 skills, two clones are added; with 5 pooled rows and 3 skills, the last 2 stay
        // hidden.
        this.HideAllInnate();
        List<SkillDesc> listInnateDesc = DataManager.Instance.InnateDescContainer.GetAllInnate();
        for (int i = 0; i < listInnateDesc.Count; i++)
        {
            if (i >= this.m_ListInnateGroup.Count)
            {
                GameObject goClone = this.CloneTemplate(this.m_InnateInfoTemp);
                InnateGroup group = new InnateGroup(goClone, this);
                this.m_ListInnateGroup.Add(group);
            }

            this.m_ListInnateGroup[i].Update(listInnateDesc[i]);
            this.m_ListInnateGroup[i].Show();
        }
        // Asks the grid to lay out the rows that are now shown.
        this.m_GridInnateInfo.repositionNow = true;
    }

    private void HideAllInnate()
    {
        for (int i = 0; i < this.m_ListInnateGroup.Count; i++)
        {
            this.m_ListInnateGroup[i].Hide();
        }
    }

    public void SelectedGroup(InnateGroup group)
    {
        // Selecting the current row again does nothing, so the labels and preview are not
        // reloaded.
        if (this.m_SelectedGroup != group)
        {
            // The type badge is hidden on every new selection; the update event handler later sets
            // its sprite and plays its tween.
            this.m_SpriteFont.gameObject.SetActive(false);
            this.m_SelectedGroup = group;
            group.OnSelect(true);
            for (int i = 0; i < this.m_ListInnateGroup.Count; i++)
            {
                if (group == m_ListInnateGroup[i])
                {
                    continue;
                }
                this.m_ListInnateGroup[i].OnSelect(false);
            }

            // The name is passed through the InnateName text template, and the description is
            // looked up by skill id.
            this.m_LabName.text = UIHelper.GetReplaceText("InnateName", group.m_SkillDesc.m_strName);
            this.m_LabInnateDesc.text = DataManager.Instance.InnatePreviewDescContainer.GetDesc(group.m_SkillDesc.m_nId);

            this.PreviewInnate(group.m_SkillDesc);
        }
    }

    private void PreviewInnate(SkillDesc skillDesc)
    {
        if (this.m_PreveiwUtil != null)
        {
            this.m_PreveiwUtil.PreviewInnate(skillDesc.m_nId);
        }
    }

    private bool CheckSupported()
    {
        if (SystemInfo.supportsRenderTextures == true)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    #region InnateGroup
    /// <summary>
    /// Controller for one cloned list row. It shows a skill's name and icon and toggles the
    /// selection marker. On click it asks the owning view to select it and plays a click sound.
    /// </summary>
    public class InnateGroup
    {
        private UILabel m_LabName;
        private UISprite m_Icon;
        private GameObject m_GroupObj;
        private GameObject m_SelectedObj;
        private InnatePreviewView m_Owner;
        public SkillDesc m_SkillDesc;

        public InnateGroup(GameObject obj, InnatePreviewView view)
        {
            this.m_GroupObj = obj;
            this.m_Owner = view;
            this.m_LabName = UIHelper.GetChild<UILabel>(obj, "Label");
            this.m_Icon = UIHelper.GetChild<UISprite>(obj, "Icon");
            this.m_SelectedObj = UIHelper.GetChild(obj, "Selected");

            UIButton button = this.m_GroupObj.GetComponent<UIButton>();
            EventDelegate.Add(button.onClick, this.OnClickInnateBtn);
        }

        public void Update(SkillDesc skillDesc)
        {
            // The description is stored so the view can read its id and name when this row is
            // selected.
            this.m_SkillDesc = skillDesc;
            this.m_LabName.text = skillDesc.m_strName;
            UIHelper.SetSkillIcon(this.m_Icon, skillDesc.m_strIcon);
        }

        public void OnSelect(bool selected)
        {
            this.m_SelectedObj.SetActive(selected);
        }

        private void OnClickInnateBtn()
        {
            this.m_Owner.SelectedGroup(this);
            AudioManager.Instance.Play2DSound("Sound_130026");
        }

        public void Show()
        {
            this.m_GroupObj.SetActive(true);
        }

        public void Hide()
        {
            this.m_GroupObj.SetActive(false);
        }
    }
    #endregion
}
