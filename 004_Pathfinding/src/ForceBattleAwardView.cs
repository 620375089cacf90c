/*
 * Builds a scrollable list of war rank rewards from the award table, with one row per table entry.
 * Rows are cloned from a template once, during Init. Showing the view again only resets the scroll
 * position, so the rows are not rebuilt. Each row shows either a medal sprite or a text rank,
 * followed by its reward icons and an optional title badge.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForceBattleAwardView : IView
{
    #region members
    private GameObject m_RankObj = null;
    private UIScrollView m_ScrollView = null;
    private UIButton m_BtnClose = null;
    #endregion
    #region function

    protected override void Init()
    {
        // These view settings are assigned before base.Init() runs, so they are already in place
        // when the base initialisation executes.
        m_IsStack = false;
        m_Layer = UILayer.Layer2;
        base.Init();
        m_RankObj = GetChild("PrizePanel/RankGrid/template");
        m_ScrollView = this.GetChild<UIScrollView>("PrizePanel");
        m_BtnClose = this.GetChild<UIButton>("btnClose");
        EventDelegate.Add(this.m_BtnClose.onClick, new EventDelegate.Callback(this.OnClickClose));
        // The rows are built here rather than in OnShow, so the table is read once for the
        // lifetime of the view.
        InitData();
    }

    protected override void OnShow()
    {
        base.OnShow();
        // This only scrolls back to the top; the rows built in Init are kept as they are.
        m_ScrollView.ResetPosition();
    }

    private void OnClickClose()
    {
        this.Hide();
    }

    private void InitData()
    {
        List<UnionWarRankAwardDesc> rankAwardDesces = DataManager.Instance.UnionWarRankAwardDescContainer.m_DataList;
        for(int i = 0; i < rankAwardDesces.Count; i++)
        {
            // Each table entry gets its own active clone, and the template itself is left
            // untouched.
            GameObject rankObj = this.CloneTemplate(m_RankObj);
            rankObj.SetActive(true);
            InitRankObj(rankObj, rankAwardDesces[i]);
        }
    }

    private void InitRankObj(GameObject go, UnionWarRankAwardDesc data)
    {
        UISprite rankSp = UIHelper.GetChild<UISprite>(go, "rankSp");
        UILabel rankLabel = UIHelper.GetChild<UILabel>(go, "rankLabel");
        // A medal sprite is used only when the range covers a single rank from 1 to 3. For
        // example, value1 = value2 = 2 shows "2nd", while value1 = 4 and value2 = 10 falls through
        // to the text label.
        if(data.m_value1 == data.m_value2 && data.m_value1 == 1)
        {
            rankSp.gameObject.SetActive(true);
            rankLabel.gameObject.SetActive(false);
            rankSp.spriteName = "1st";
        }
        else if(data.m_value1 == data.m_value2 && data.m_value1 == 2)
        {
            rankSp.gameObject.SetActive(true);
            rankLabel.gameObject.SetActive(false);
            rankSp.spriteName = "2nd";
        }
        else if(data.m_value1 == data.m_value2 && data.m_value1 == 3)
        {
            rankSp.gameObject.SetActive(true);
            rankLabel.gameObject.SetActive(false);
            rankSp.spriteName = "3rd";
        }
        else
        {
            rankSp.gameObject.SetActive(false);
            rankLabel.gameObject.SetActive(true);
            rankLabel.text = data.m_desc;
        }

        UIGrid prizeGrid = UIHelper.GetChild<UIGrid>(go, "prizeGrid");
        GameObject prizeTemplate = UIHelper.GetChild(go, "prizeGrid/template");
        // The award entries are copied into a new list, and each string is handed unchanged to an
        // ItemIcon.
        List<string> itemList = new List<string>(data.m_award);
        for(int j =0; j < itemList.Count; j++)
        {
            GameObject cloneObj = UIHelper.CloneTemplate(prizeTemplate);
            ItemIcon icon = new ItemIcon(cloneObj);
            icon.RefreshIcon(itemList[j]);
            icon.Show();
        }
        // The grid is laid out again after all reward icons have been cloned, so they are
        // positioned together.
        prizeGrid.Reposition();

        // The title part runs only when the row has a title configured. It is skipped silently if
        // the parsed id has no TitleDesc entry.
        if(data.m_title != string.Empty)
        {
            UISprite titleSprite = UIHelper.GetChild<UISprite>(go, "title/Sprite");
            UILabel titleLabel = UIHelper.GetChild<UILabel>(go, "title/Label");
            int titleId = XmlHelper.GetIntValue(data.m_title, 0);
            TitleDesc td = DataManager.Instance.TitleDescContainer.GetData(titleId);
            if(td != null)
            {
                UIHelper.SetTitleIcon(titleSprite, titleLabel, td);
            }
        }
    }

    #endregion
}
