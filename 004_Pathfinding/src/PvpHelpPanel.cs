/*
 * Displays a PvP help panel whose daily-prize block is filled from the description table for a
 * given rank and group. The constructor caches child widgets by path, and Show and Hide toggle the
 * root while keeping m_IsShow in step. RefreshData either hides the prize block or rebuilds its
 * icon row, reusing pooled ItemIcon clones before cloning the template.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpHelpPanel
{
    GameObject m_GameObjcet;
    GameObject m_PrizeObj;
    UIGrid m_PrizeGrid;
    Transform m_Desc;          //描述
    UILabel m_LblPrizeRange;   //名次范围
    GameObject m_PrizeTemplate;

    public bool m_IsShow = false;

    /// <summary>
    /// Pooled icons grow but never shrink; entries past the current award count are hidden rather
    /// than destroyed.
    /// </summary>
    List<ItemIcon> m_PrizeList = new List<ItemIcon>(); //奖励列表

    public PvpHelpPanel(GameObject go)
    {
        m_GameObjcet = go;
        m_LblPrizeRange = UIHelper.GetChild<UILabel>(go, "dailyPrize/Label");
        m_Desc = UIHelper.GetChild(go, "lblDesc").transform;

        m_PrizeObj = UIHelper.GetChild(go, "dailyPrize");
        m_PrizeTemplate = UIHelper.GetChild(go, "dailyPrize/Grid/prizeTemplate");
        m_PrizeGrid = UIHelper.GetChild<UIGrid>(go, "dailyPrize/Grid");

    }

    public void Show()
    {
        m_GameObjcet.SetActive(true);
        m_IsShow = true;
    }

    public void Hide()
    {
        m_GameObjcet.SetActive(false);
        m_IsShow = false;
    }

    public void RefreshData(int actualRank, int group)
    {
        VieDailyDesc desc = DataManager.Instance.VieDailyDescContainer.GetDataByRankAndGroup(actualRank, group);

        if (desc == null)
        {


            // With no prize entry the prize block is hidden and the description moves up to y 245
            // to fill the freed space.
            m_PrizeObj.gameObject.SetActive(false);
            m_Desc.localPosition = new Vector3(17, 245, 0);
        }
        else
        {
            m_PrizeObj.gameObject.SetActive(true);
            m_Desc.localPosition = new Vector3(17, 104, 0);
            m_LblPrizeRange.text = UIHelper.GetReplaceText("PvpDailyGet", desc.m_desc);


            string[] awards = desc.m_award;
            // Example: three awards with five pooled icons refresh icons 0 to 2, and the loop
            // below hides 3 and 4; with only two pooled, index 2 clones a new one from the
            // template.
            for (int i = 0; i < awards.Length; i++)
            {
                if (i < m_PrizeList.Count)
                {
                    m_PrizeList[i].RefreshIcon(awards[i]);
                    m_PrizeList[i].Show();
                }
                else
                {
                    GameObject go = UIHelper.CloneTemplate(m_PrizeTemplate);

                    ItemIcon icon = new ItemIcon(go);
                    icon.Show();
                    icon.RefreshIcon(awards[i]);
                    m_PrizeList.Add(icon);
                }
            }

            for (int i = awards.Length; i < m_PrizeList.Count; i++)
            {
                m_PrizeList[i].Hide();
            }
        }

        // Runs in both branches so the grid lays out whichever icons are currently active.
        m_PrizeGrid.Reposition();

    }
}
