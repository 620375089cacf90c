/*
 * Binds one row of the PvP battle log to a VieLogData record. The constructor caches the row's
 * labels and sprites by child path once. RefreshData then sets or hides each of them, so a row
 * object can be reused for another record without keeping the last record's state. Show and Hide
 * only toggle the row's root.
 */
using UnityEngine;

public class PvpLogObj
{
    public GameObject m_GameObject;

    UILabel m_LblName;
    UILabel m_LblTime;
    UISprite m_SpHead;

    //战斗状态
    UISprite m_SpFightState;
    UISprite m_SpFIghtStateIcon;
    UILabel m_LblRankChange;
    GameObject m_GoWinSpr;
    UILabel m_LblWinTime;
    UISprite m_SpVip;

    UILabel lblAttack;
    UILabel lblDefend;
    UISprite m_SprPos;

    public PvpLogObj(GameObject go)
    {
        m_GameObject = go;
        m_LblName = UIHelper.GetChild<UILabel>(go, "player/lblName");
        m_LblTime = UIHelper.GetChild<UILabel>(go, "player/lblTime");
        m_SpHead = UIHelper.GetChild<UISprite>(go, "player/headBack/headIcon");

        m_SpFightState = UIHelper.GetChild<UISprite>(go, "fightState");
        m_SpFIghtStateIcon = UIHelper.GetChild<UISprite>(go, "fightState/icon");

        m_LblRankChange = UIHelper.GetChild<UILabel>(go, "fightState/lblRankChange");
        m_GoWinSpr = UIHelper.GetChild(go, "winSpr");
        m_LblWinTime = UIHelper.GetChild<UILabel>(go, "winSpr/lblWinTime");
        m_SpVip = UIHelper.GetChild<UISprite>(go, "player/vip");

        lblAttack = UIHelper.GetChild<UILabel>(go, "lblAttack");
        lblDefend = UIHelper.GetChild<UILabel>(go, "lblDefend");

        m_SprPos = UIHelper.GetChild<UISprite>(go, "player/sprPos");

    }

    public void RefreshData(netData.VieLogData data)
    {
        m_LblName.text = data.otherName;
        m_LblTime.text = CommonHelper.GetMailTime(data.atTime);
        // Reuses the mini head of a player whose description is already cached; otherwise
        // UIHelper.SetHeadIcon is given the player id to set the sprite.
        if (DataManager.Instance.PlayerDescContainer.GetData(data.otherPlayerId) != null)
        {
            //之前这个玩家被查看过头像，直接取出来，显示
            m_SpHead.spriteName = DataManager.Instance.PlayerDescContainer.GetData(data.otherPlayerId).m_miniHead;
        }
        else
        {
            UIHelper.SetHeadIcon(m_SpHead, data.otherPlayerId, true);
        }
        // The VIP sprite name is built from the level, so vip 3 selects "V3".
        m_SpVip.spriteName = "V" + data.vip;

        int k_Pos = data.group;
        UIHelper.SetPosIcon(m_SprPos, k_Pos);


        // A positive star count marks a win: the arrow turns 180 degrees about z, the rank text
        // goes green and the win-streak badge shows; otherwise the arrow is unrotated and red, and
        // the badge is hidden.
        if (data.star > 0)
        {
            m_SpFightState.spriteName = "icon_battle_result_wansheng";
            m_SpFIghtStateIcon.color = Color.white;
            m_SpFIghtStateIcon.transform.localEulerAngles = new Vector3(0, 0, 180);
            m_LblRankChange.color = Color.green;

            m_GoWinSpr.SetActive(true);
            m_LblWinTime.text = data.streakCnt.ToString();
        }
        else
        {
            m_SpFightState.spriteName = "icon_shibai";
            m_SpFIghtStateIcon.color = Color.red;
            m_SpFIghtStateIcon.transform.localEulerAngles = new Vector3(0, 0, 0);
            m_LblRankChange.color = Color.red;

            m_GoWinSpr.SetActive(false);
        }
        // Rank zero hides the label and arrow; a nonzero rank shows them again on a reused row.
        if (data.rank != 0)
        {
            m_LblRankChange.text = data.rank.ToString();
            m_LblRankChange.gameObject.SetActive(true);
            m_SpFIghtStateIcon.gameObject.SetActive(true);
        }
        else
        {
            m_LblRankChange.gameObject.SetActive(false);
            m_SpFIghtStateIcon.gameObject.SetActive(false);
        }

        // Exactly one of the attack and defend labels is visible, chosen by isDef.
        lblAttack.gameObject.SetActive(!data.isDef);
        lblDefend.gameObject.SetActive(data.isDef);


        // RefreshData activates the row itself, so callers need not also call Show.
        m_GameObject.SetActive(true);

    }


    public void Show()
    {
        m_GameObject.SetActive(true);
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);
    }
}
