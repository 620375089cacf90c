/*
 * Stateless talent helper for heroes. The Check methods use a Talent, its TalentTree, config and
 * the player's stock to decide whether a skill or attribute may be activated or upgraded, and the
 * Send methods pass requests to PlayerNetLogic. Each OnReceive handler applies the confirmed
 * change to the hero's TalentTree. For attribute and reset changes it then recomputes the hero's
 * base attributes and then the totals, in that order, before showing a float message. GetAttrByLv
 * is the level-to-value formula that Talent uses for its bonuses.
 */
using netData;
using UnityEngine;

public class TalentManager
{
    public TalentManager()
    {
    }

    //----------------
    //    技能页面
    //----------------

    /// <summary>
    /// 天赋技能是否可以激活的判定：
    /// 满足天赋点
    /// 技能尚未激活
    /// 该天赋属性全部激活
    /// </summary>
    public bool CheckTalentSkillEnableActivate(Talent talent, TalentTree tree)
    {
        // Requires no skill chosen yet, every attribute of the talent active, and at least one
        // unspent point. With 100 total and 100 spent, the difference is 0 and activation is
        // refused.
        if (talent.SkillID != 0)
        {
            return false;
        }

        if (!talent.IsAttrAllActivate())
        {
            return false;
        }

        if ((tree.SumTalentPoint - tree.TalentPoint) <= 0)
        {
            return false;
        }

        return true;
    }

    //-------------
    //    属性
    //-------------

    /// <summary>
    /// 天赋属性是否可以激活的判定：
    /// 属性尚未激活
    /// 有可用天赋点
    /// 父节点是否激活
    /// </summary>
    public bool CheckTalentAttrEnableActiavte(Talent.TalentAttr attr, Talent talent, TalentTree tree)
    {
        // An attribute may be activated only at level 0 with a point to spare. Its talent must
        // also have no parent (parent id 0), or the parent must be in the tree with a Level above
        // 0.
        if (attr.m_nLv > 0)
        {
            return false;
        }

        if ((tree.SumTalentPoint - tree.TalentPoint) <= 0)
        {
            return false;
        }

        int parentId = DataManager.Instance.TalentDescContainer.GetParentId(talent.Id);
        if (parentId != 0)
        {
            if (tree.TalentData.ContainsKey(parentId) && tree.TalentData[parentId].Level > 0)
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Applies the same parent rule as CheckTalentAttrEnableActiavte, without the level and point
    /// checks, and also logs both ids.
    /// </summary>
    public bool CheckParentTalentIsActive(Talent.TalentAttr attr, Talent talent, TalentTree tree)
    {
        int parentId = DataManager.Instance.TalentDescContainer.GetParentId(talent.Id);
        Debug.Log(talent.Id + " parentId  " + parentId);
        if (parentId != 0)
        {
            if (tree.TalentData.ContainsKey(parentId) && tree.TalentData[parentId].Level > 0)
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 属性是否能被升级 
    /// 属性已经激活     
    /// 属性尚未达到等级上限  
    /// 材料、铜钱充足
    /// </summary>
    public bool CheckAttrEnableUpgrade(int armyType, Talent.TalentAttr attr)
    {
        // Checks in this order: the attribute is activated; it is below the configured maximum
        // level; a material entry exists for this army type and level (item id 0 means none);
        // enough of that item is held; and there is enough coin for the level.
        int attrLv = attr.m_nLv;
        if (attrLv <= 0)
        {
            return false;
        }

        if (attrLv >= VersionDifferenceConstantManager.Instance.GetTalentMaxLevel())
        {
            return false;
        }

        var mate = DataManager.Instance.AttrUpDescContainer.GetNeedMaterial(armyType, attrLv);
        int itemId = mate.Key;
        if (itemId == 0)
        {
            return false;
        }

        int tmpNum = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
        if (tmpNum < mate.Value)
        {
            return false;
        }

        if (GamePlayer.Instance.Coin < DataManager.Instance.AttrUpDescContainer.GetNeedCoin(attrLv))
        {
            return false;
        }

        return true;
    }

    //-------------------
    //    网络请求相关    
    //-------------------

    #region 网络请求相关

    # region 天赋

    public void SendActivateTalent(long heroUid, int talentId, int skillId)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendTalentSkillActive(heroUid, talentId, skillId);
    }

    /// <summary>
    /// 接收到天赋激活
    /// </summary>
    public void OnReceiveActivateTalent(long heroUid, int talentID, int skillId)
    {
        // Responses for unknown heroes are logged and dropped.
        if (!GamePlayer.Instance.GetHeroManager().IsExistHero(heroUid))
        {
            Debuger.LogWarning("The Hero is not Exit :Uid  " + heroUid);
            return;
        }

        Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);

        hero.TalentTree.ActivateTalent(talentID, skillId);
        GUIManager.Instance.ShowFloatView("TalentActiveSucceed");
    }

    /// <summary>
    /// Multiplies the base by the triangular number of the level. lv * (lv + 1) is always even, so
    /// the integer division is exact. Base 5 at level 3 gives 5 × 6 = 30, and level 0 gives 0.
    /// </summary>
    public float GetAttrByLv(int origin, int lv)
    {
        return origin * (lv * (lv + 1) / 2);
    }

    #endregion

    # region 天赋属性激活 

    public void SendAttrActivate(long heroUid, int talentId, int attrId)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendTalentAttrActive(heroUid, talentId, attrId);
    }

    public void OnReceiveAttrActivate(long heroUid, int attrId)
    {
        if (!GamePlayer.Instance.GetHeroManager().IsExistHero(heroUid))
        {
            Debuger.LogWarning("The Hero is not Exit :Uid  " + heroUid);
            return;
        }

        Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);

        hero.TalentTree.ActivateAttr(attrId);

        // Base attributes must be recalculated from the updated tree before the summed attributes
        // are refreshed.
        hero.CalcOriginAttr();
        hero.UpdateHeroSumAttr(false, false);
        GUIManager.Instance.ShowFloatView("TalentAttrActiveSucceed");
    }

    #endregion

    #region 天赋属性升级

    public void SendAttrUpgrade(long heroUid, int talentId, int attrId)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendTalentAttrUpgrade(heroUid, talentId, attrId);
    }

    public void OnReceiveAttrUpgrade(long heroUid, int attrId)
    {
        if (!GamePlayer.Instance.GetHeroManager().IsExistHero(heroUid))
        {
            Debuger.LogWarning("The Hero is not Exit :Uid  " + heroUid);
            return;
        }

        Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);

        hero.TalentTree.UpgradeAttr(attrId);

        hero.CalcOriginAttr();
        hero.UpdateHeroSumAttr(false, false);
        GUIManager.Instance.ShowFloatView("TalentAttrUpgradeSucceed");
    }

    #endregion


    #region 天赋重置请求

    public void SendResetTalent(long heroUid)
    {
        NetLogicManager.Instance.GetNetLogic<PlayerNetLogic>().SendTalentReset(heroUid);
    }

    public void OnReceiveResetTalent(long heroUid)
    {
        // Unlike the other handlers, an unknown hero is detected by a null lookup and ignored
        // without a log.
        Hero hero = GamePlayer.Instance.GetHeroManager().GetHero(heroUid);
        if (hero != null)
        {
            hero.ResetTalent();

            hero.CalcOriginAttr();
            hero.UpdateHeroSumAttr(false, false);
            GUIManager.Instance.ShowFloatView("TalentResetSucceed");
        }
    }

    #endregion

    #endregion
}
