/*
 * Shows a ranking share screen for last week's rank. Three slot objects named Info/1 to Info/3
 * each build an avatar and a title for one rank, and the three avatars are then combined into one
 * rendered texture. PvpKuaFuShare fills in the player's own name and fight value. ReFreshPosData
 * then pairs each slot with the rank entry and award row at the same position. As in the other
 * share screens, Share opens the parent's platform panel and back closes the whole view.
 */
using Quaberex.Tools;
using UnityEngine;

public class ShareView_PvpKuaFuShare
{
    private GameObject m_objWgt;
    private ShareView m_Parent;

     
    //基本角色信息
    private UILabel m_PlayerName;
    private UILabel m_PlayrtFightValue;
    private UIButton m_BtnShare;

    private UITexture m_ModelRender;

    /// <summary>
    /// One rank slot. m_Index is its 1-based rank, used to pick a default model and a title.
    /// </summary>
    internal class PvpKuaFuPlayer
    {
        public GameObject m_GameObject;
        UILabel m_LblName;
        UILabel m_LblNoName;        

        UISprite m_SpTitle;
        UILabel m_LblTitle;        
        UILabel m_LblScore;
        int m_Index;

        GameObject m_AvatarObj;
        UnityEngine.Vector3 m_ModelPostion;

        public PvpKuaFuPlayer(GameObject go,int index)
        {
            m_GameObject = go;
            m_LblName = UIHelper.GetChild<UILabel>(go, "lblName");
            m_LblTitle = UIHelper.GetChild<UILabel>(go, "title/Label");
            m_SpTitle = UIHelper.GetChild<UISprite>(go, "title/Sprite");

            m_LblScore = UIHelper.GetChild<UILabel>(go, "lblScore");
            m_LblNoName = UIHelper.GetChild<UILabel>(go, "lblNoName");

            m_Index = index;
        }

        public GameObject AvatarObj
        {
            get
            {
                return m_AvatarObj;
            }
        }

        /// <summary>
        /// With no rank entry, the slot shows the no-name label and a default model. With an entry,
        /// it shows the name, a Score2 text built from charInfo.money and that player's model. For
        /// example, slot 2 with no entry uses modelList[1] if the list has at least 2 items;
        /// otherwise playerId stays 0.
        /// </summary>
        public void RefreshData(netData.RankCharData data, CenterVieWeekDesc awardData)
        {
            m_GameObject.SetActive(true);
            var modelList = CommonDefine.KuaFuDefine.m_DefaultModel;
            var playerId = 0;
            if (data == null)
            {
                m_LblScore.gameObject.SetActive(false);
                m_LblName.gameObject.SetActive(false);
                m_LblNoName.gameObject.SetActive(true);

                if (m_Index <= modelList.Length)
                {
                    playerId = modelList[m_Index - 1];
                }
            }
            else
            {
                m_LblName.gameObject.SetActive(true);
                m_LblNoName.gameObject.SetActive(false);
                m_LblScore.gameObject.SetActive(true);
                
                m_LblScore.text = UIHelper.GetReplaceText("Score2", data.charInfo.money);
                m_LblName.text = data.charInfo.name;
                playerId = data.charInfo.playerId;
            }

            //==========================显示奖励data
            int fashionId = 0;
            // fashionId is the award's m_wing parsed as an int, or 0 when there is no award row.
            // Only the ride lookup receives it; the head, weapon and cloth lookups pass 0.
            if (awardData == null || awardData.m_wing == string.Empty)
            {
                fashionId = 0;
            }
            else
            {
                fashionId = XmlHelper.GetIntValue(awardData.m_wing, 0);
            }
            var headId = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(playerId, 0);
            var rideId = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(playerId, fashionId);
            var weaponId = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(playerId,0);
            var clothId = DataManager.Instance.FashionDescContainer.GetTempIdByTypeAndPlayerId(playerId, 0);
            // The slot's previous avatar is destroyed before a new one is built, so repeated shows
            // keep one avatar per slot.
            if (m_AvatarObj !=null)
            {
                GameObject.Destroy(m_AvatarObj);
            }
            m_AvatarObj = AvatarCreator.CreateAvatarByFashionTempId(playerId, headId, rideId, weaponId, clothId);

            TitleDesc titleDesc;
            // Rank 1 gets m_TitleFirst; ranks 2 and 3 share m_TitleSecond.
            if (m_Index == 1)
            {
                 titleDesc = DataManager.Instance.TitleDescContainer.GetData(CommonDefine.KuaFuDefine.m_TitleFirst);
            }
            else 
            {
                 titleDesc = DataManager.Instance.TitleDescContainer.GetData(CommonDefine.KuaFuDefine.m_TitleSecond);
            }
            UIHelper.SetTitleIcon(m_SpTitle,m_LblTitle,titleDesc);
        }
    }

    System.Collections.Generic.List<PvpKuaFuPlayer> m_PlayerList;

    public ShareView_PvpKuaFuShare(GameObject obj, ShareView parent)
    {
        m_Parent = parent;
        m_objWgt = obj;
        WidgetInit();
    }

    public void WidgetInit()
    {
        //角色信息
        m_PlayerName = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_PlayerName");
        m_PlayrtFightValue = UIHelper.GetChild<UILabel>(m_objWgt, "Info/Lbl_FightValue");
        m_BtnShare = UIHelper.GetChild<UIButton>(m_objWgt, "Info/Btn_Share");
        EventDelegate.Add(m_BtnShare.onClick, OnShowShare);

        var _bk = UIHelper.GetChild<UISprite>(m_objWgt, "Info/back");
        UIEventListener.Get(_bk.gameObject).onClick += Close;

        //玩家组建
        m_PlayerList = new System.Collections.Generic.List<PvpKuaFuPlayer>();
        // i runs from 1 to 3, matching the child names Info/1 to Info/3 and the 1-based slot
        // index.
        for (int i = 1; i < 4; i++)
        {
            var go = UIHelper.GetChild(m_objWgt,"Info/" + i );
           var player = new PvpKuaFuPlayer(go,i);
            m_PlayerList.Add(player);
        }

        m_ModelRender = UIHelper.GetChild<UITexture>(m_objWgt, "Info/ModelRenderTex");  
       
    }

    public void PvpKuaFuShare()
    {
        m_objWgt.SetActive(true);
        m_BtnShare.gameObject.SetActive(true);

        m_PlayerName.text = GamePlayer.Instance.Name;
        m_PlayrtFightValue.text = GamePlayer.Instance.FightPveValue.ToString();

        // The slots are filled from the KuaFu manager's LastWeekRank.
        ReFreshPosData( GamePlayer.Instance.GetKuaFuManager().LastWeekRank);
    }

    void ReFreshPosData(netData.RankInfoData data)
    {
        var group = GamePlayer.Instance.GetKuaFuManager().m_RequestGroup;
        // Award rows are read for the player's current request group. The first three are taken as
        // ranks 1 to 3, so the group must hold at least three rows.
        var prizeAwardList = DataManager.Instance.CenterVieWeekDescContainer.GetGroupPrizeList((int)group);
        System.Collections.Generic.List<CenterVieWeekDesc> awardlist = new System.Collections.Generic.List<CenterVieWeekDesc>();
        //名次直接从1-->3
        for (int i = 0; i < 3; i++)
        {
            awardlist.Add(prizeAwardList[i]);
        }

        for (int i = 0; i < m_PlayerList.Count; i++)
        {
            CenterVieWeekDesc desc = null;
            if (i < awardlist.Count)
            {
                desc = awardlist[i];
            }
            // When the rank list is shorter than three, for example with two entries, slot 3 gets
            // null and falls back to its default model.
            if (i < data.list.Count)
            {
                m_PlayerList[i].RefreshData(data.list[i], desc);
            }
            else
            {
                m_PlayerList[i].RefreshData(null, desc);
            }
        }

        // The render texture is built only after all three slots are refreshed, because each
        // RefreshData call replaces that slot's avatar.
        if (m_PlayerList.Count >= 3)
        {
            m_ModelRender.mainTexture = AvatarCreator.OpenKafuTargetRender(
                                             m_PlayerList[0].AvatarObj,
                                             m_PlayerList[1].AvatarObj,
                                             m_PlayerList[2].AvatarObj);
        }
    }

    private void OnShowShare()
    {
        m_BtnShare.gameObject.SetActive(false);
        m_Parent.OnShowSharePanel();
    }
    private void Close(UnityEngine.GameObject obj)
    {
        m_Parent.HideShare();
        m_Parent.Hide();
    }
}
