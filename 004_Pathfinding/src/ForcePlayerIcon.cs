/*
 * Fills one faction battle player icon: a background chosen by leader or member role, the name,
 * "Lv.N" text and a mini head; UpdateEmpty keeps the role background but clears the text and hides
 * the head.
 */
using UnityEngine;

public class ForcePlayerIcon
{
    GameObject m_objWgt;
    UISprite m_sprBg;
    UISprite m_sprIcon;
    UILabel m_lblLevel;
    UILabel m_lblName;

    public ForcePlayerIcon(GameObject obj)
    {
        m_objWgt = obj;
        m_sprBg = UIHelper.GetChild<UISprite>(m_objWgt, "Bg");
        m_sprIcon = UIHelper.GetChild<UISprite>(m_objWgt, "Icon");
        m_lblLevel = UIHelper.GetChild<UILabel>(m_objWgt, "Level");
        m_lblName = UIHelper.GetChild<UILabel>(m_objWgt, "Name");
    }

    /// <summary>
    /// Shows the slot even if it was hidden before; cid is not used.
    /// </summary>
    public void UpdateIcon(bool bLeader, int cid, string name, int playerId, int lv)
    {
        m_objWgt.SetActive(true);
        if (bLeader)
        {
            m_sprBg.spriteName = "icon_shilizhan_face_zhu";
        }
        else
        {
            m_sprBg.spriteName = "icon_shilizhan_face_fu";
        }
        m_lblName.text = name;
        m_lblLevel.text = string.Format("Lv.{0}", lv);
        string miniHeadSpriteName = DataManager.Instance.PlayerDescContainer.GetMiniHead(playerId);
        UIHelper.SetPlayerHeadSprite(m_sprIcon, miniHeadSpriteName);
        m_sprIcon.gameObject.SetActive(true);
    }

    public void UpdateEmpty(bool bLeader)
    {
        m_objWgt.SetActive(true);
        if (bLeader)
        {
            m_sprBg.spriteName = "icon_shilizhan_face_zhu";
        }
        else
        {
            m_sprBg.spriteName = "icon_shilizhan_face_fu";
        }
        m_lblName.text = string.Empty;
        m_lblLevel.text = string.Empty;
        m_sprIcon.gameObject.SetActive(false);
    }

    public void Hide()
    {
        m_objWgt.SetActive(false);
    }
}
