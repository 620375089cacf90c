/*
 * Draws the achievement panel from the player's AchieveManager. AchieveWgt fills the header with
 * point and count totals, then gives each achievement a GroupAchieve row cloned from a template
 * and reused across refreshes by index. Each row shows icon, points, rewards, progress text and
 * one of three buttons, and names its GameObject so the alphabetically sorted grid lists claimable
 * rows, then unfinished ones, then claimed ones. Clicking the claim button on a finished row sends
 * the claim request through the manager.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AchieveWgt
{
    /// <summary>
    /// One pooled row of the panel: binds its child widgets once by path, then UpdateAchieveReward
    /// redraws it for whichever achievement it is given.
    /// </summary>
    public class GroupAchieve
    {
        private GameObject m_AchieveGroupObj;
        private UILabel m_LblContent;
        private UILabel m_LabDepict;

        private UIGrid m_GridReward;
        private GameObject ItemObj;
        private UIButton m_BtnGet;
        private UIButton m_BtnUnAchieve;
        private UILabel m_BtnLate;

        private bool m_IsFinished;
        private GameObject m_objEffect;
        /// <summary>
        /// Id the row currently shows; Hide sets it to 0, which OnCompleteAchieve treats as no
        /// achievement.
        /// </summary>
        private int m_AchieveId;
        private AchieveManager m_Achieve;
        /// <summary>
        /// Reward icons cloned from ItemObj; the list only grows, and entries beyond the current
        /// award count are hidden instead of removed.
        /// </summary>
        private List<ItemIcon> m_RewardList = new List<ItemIcon>(); 
        private UISprite m_AchieveTitle;
        private UILabel m_AchievePoints;

        public GroupAchieve(GameObject obj)
        {
            m_AchieveGroupObj = obj;
            m_LblContent = UIHelper.GetChild<UILabel>(obj, "LabContent");
            m_LabDepict = UIHelper.GetChild<UILabel>(obj, "LabDepict");
            m_GridReward = UIHelper.GetChild<UIGrid>(obj, "RewardGrid");
            m_BtnGet = UIHelper.GetChild<UIButton>(obj, "BtnGet");
            // The click handler stays attached for the row's whole life; OnCompleteAchieve checks
            // the row's current state on each click, so reusing the row for another achievement
            // needs no rebinding.
            EventDelegate.Add(m_BtnGet.onClick, OnCompleteAchieve);


            m_objEffect = UIHelper.GetChild(obj, "BtnGet/effect");
            m_BtnUnAchieve = UIHelper.GetChild<UIButton>(obj, "BtnUnAchieve");
            ItemObj = UIHelper.GetChild(obj, "RewardGrid/ItemIcon");
            m_AchieveTitle = UIHelper.GetChild<UISprite>(obj, "ItemIcon");
            m_AchievePoints = UIHelper.GetChild<UILabel>(obj, "ItemIcon/Sprite/Label");
            m_BtnLate = UIHelper.GetChild<UILabel>(obj, "BtnLate");

        }

        public bool IsFinished
        {
            get { return m_IsFinished; }
        }

        /// <summary>
        /// Expects data.BaseData to be non-null, since it is dereferenced straight away.
        /// </summary>
        public void UpdateAchieveReward(Achieve data)
        {
            m_AchieveTitle.spriteName = data.BaseData.m_icons;
            m_AchievePoints.text = string.Format("{0}", data.BaseData.m_achievePoints);
            m_AchieveId = data.Id;
            m_AchieveGroupObj.SetActive(true);

            AchievementDesc achieveDescData = data.BaseData;
            // The glow is only switched on here; the branches below decide the buttons, label text
            // and m_IsFinished.
            if (data.FinishNum >= achieveDescData.m_finishCondition)
            {
                m_objEffect.SetActive(true);
            }
            string[] award = achieveDescData.m_award;
            // Reuses icon i when it exists and clones a new one otherwise; e.g. with 3 pooled
            // icons and 2 awards, icons 0 and 1 are refreshed here and icon 2 is hidden by the
            // loop below.
            for (int i = 0; i < award.Length; i++)
            {
                if (m_RewardList.Count <= i)
                {
                    GameObject item = UIHelper.CloneTemplate(ItemObj);
                    ItemIcon itemIcon = new ItemIcon(item);
                    m_AchieveTitle.gameObject.SetActive(true);
                    m_RewardList.Add(itemIcon);
                }
                m_RewardList[i].RefreshIcon(award[i]);
                m_RewardList[i].Show();
                m_GridReward.Reposition();
            }

            for (int i = award.Length; i < m_RewardList.Count; i++)
            {
                m_RewardList[i].Hide();
            }


            // Types 39 and 40 ignore m_finishCondition for the label and claim state: any
            // FinishNum of 1 or more counts as done and shows (1/1), otherwise (0/1).
            if (data.BaseData.m_achieveType == 39 || data.BaseData.m_achieveType == 40)
            {
                if (data.FinishNum >= 1)
                {
                    // In every branch IsGet is checked first: a claimed row shows BtnLate and
                    // takes the 'c' prefix whether or not it counts as finished.
                    if (data.IsGet)
                    {
                        m_BtnLate.gameObject.SetActive(true);
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        // The name is a prefix plus the type padded to four digits, e.g. type 7
                        // claimed gives "c0007"; with alphabetic grid sorting, 'a' (claimable)
                        // rows come before 'b' (in progress) and 'c' (claimed), and rows with the
                        // same prefix order by type.
                        m_AchieveGroupObj.name = string.Format("c{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    else
                    {
                        m_BtnGet.gameObject.SetActive(true);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_BtnLate.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("a{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    m_IsFinished = true;
                    m_objEffect.SetActive(true);
                    UIHelper.SetButtonColor(m_BtnGet, Color.white);
                    // NGUI color tags: the name in one color, then the progress in green when
                    // finished and red when not; [-] closes each color.
                    m_LblContent.text = string.Format("[ffc800]{0}[-] [00ff00](1/1)[-]", achieveDescData.m_achieveName);
                }
                else
                {
                    if (data.IsGet)
                    {
                        m_BtnLate.gameObject.SetActive(true);
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("c{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    else
                    {
                        m_BtnUnAchieve.gameObject.SetActive(true);
                        m_BtnLate.gameObject.SetActive(false);
                        // The in-progress button is shown but disabled, so it cannot be clicked.
                        m_BtnUnAchieve.isEnabled = false;
                        m_BtnGet.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("b{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    m_IsFinished = false;
                    UIHelper.SetButtonColor(m_BtnUnAchieve, Color.black);
                    m_LblContent.text = string.Format("[ffc800]{0}[-] [ff0000](0/1)[-]", achieveDescData.m_achieveName);
                }
            }
            else if (data.BaseData.m_achieveType == 47) 
            {
                if (data.FinishNum >= achieveDescData.m_finishCondition)
                {
                    if (data.IsGet)
                    {
                        m_BtnLate.gameObject.SetActive(true);
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("c{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    else
                    {
                        m_BtnGet.gameObject.SetActive(true);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_BtnLate.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("a{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }

                    // Type 47 shows both values integer-divided by 3600, e.g. FinishNum 9000
                    // against a condition of 36000 reads (2/10); the comparison above still uses
                    // the undivided values.
                    long num = data.FinishNum / 3600;
                    long numSum = achieveDescData.m_finishCondition / 3600;
                    m_objEffect.SetActive(true);
                    UIHelper.SetButtonColor(m_BtnGet, Color.white);
                    m_LblContent.text = string.Format("[ffc800]{0}[-] [00ff00]({1}/{2})[-]", achieveDescData.m_achieveName, num, numSum);
                    m_IsFinished = true;


                }
                else
                {
                    if (data.IsGet)
                    {
                        m_BtnLate.gameObject.SetActive(true);
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("c{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    else
                    {
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(true);
                        m_BtnLate.gameObject.SetActive(false);
                        m_BtnUnAchieve.isEnabled = false;
                        m_AchieveGroupObj.name = string.Format("b{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }

                    long num = data.FinishNum / 3600;
                    long numSum = achieveDescData.m_finishCondition / 3600;
                    UIHelper.SetButtonColor(m_BtnUnAchieve, Color.black);
                    m_LblContent.text = string.Format("[ffc800]{0}[-] [ff0000]({1}/{2})[-]", achieveDescData.m_achieveName, num, numSum);
                    m_IsFinished = false;
                }
            }
            else
            {
                if (data.FinishNum >= achieveDescData.m_finishCondition)
                {
                    if (data.IsGet)
                    {
                        m_BtnLate.gameObject.SetActive(true);
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("c{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    else
                    {
                        m_BtnGet.gameObject.SetActive(true);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_BtnLate.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("a{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    m_objEffect.SetActive(true);
                    UIHelper.SetButtonColor(m_BtnGet, Color.white);
                    // Other types pass both counts through CommonHelper.GetChineseNum before
                    // showing them as (current/required).
                    string curChinese = CommonHelper.GetChineseNum(data.FinishNum);
                    string sumChinese = CommonHelper.GetChineseNum(achieveDescData.m_finishCondition);
                    m_LblContent.text = string.Format("[ffc800]{0}[-] [00ff00]({1}/{2})[-]", achieveDescData.m_achieveName, curChinese, sumChinese);
                    m_IsFinished = true;
                }
                else
                {
                    if (data.IsGet)
                    {
                        m_BtnLate.gameObject.SetActive(true);
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(false);
                        m_AchieveGroupObj.name = string.Format("c{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    else
                    {
                        m_BtnGet.gameObject.SetActive(false);
                        m_BtnUnAchieve.gameObject.SetActive(true);
                        m_BtnLate.gameObject.SetActive(false);
                        m_BtnUnAchieve.isEnabled = false;
                        m_AchieveGroupObj.name = string.Format("b{0}", achieveDescData.m_achieveType.ToString("0000"));
                    }
                    UIHelper.SetButtonColor(m_BtnUnAchieve, Color.black);
                    string curChinese = CommonHelper.GetChineseNum(data.FinishNum);
                    string sumChinese = CommonHelper.GetChineseNum(achieveDescData.m_finishCondition);
                    m_LblContent.text = string.Format("[ffc800]{0}[-] [ff0000]({1}/{2})[-]", achieveDescData.m_achieveName, curChinese, sumChinese);
                    m_IsFinished = false;
                }
            }

            m_LabDepict.text = achieveDescData.m_desc;
        }

        private void OnCompleteAchieve()
        {
            // Ignores clicks unless the shown achievement counts as finished and the row is in
            // use; for types 39 and 40 finished means a FinishNum of at least 1.
            if (m_IsFinished && m_AchieveId != 0)
            {
                GamePlayer.Instance.GetAchieveManager().SendCompleteAchieve(m_AchieveId);
            }
        }

        /// <summary>
        /// Clearing the id makes any click on this hidden row do nothing until UpdateAchieveReward
        /// sets a new one.
        /// </summary>
        public void Hide()
        {
            m_AchieveId = 0;
            m_AchieveGroupObj.SetActive(false);
        }

    }

    #region 

	private List<GroupAchieve> list;
	/// <summary>
	/// Row pool; rows are created on demand in UpdateAchieve and kept for later refreshes.
	/// </summary>
	private List<GroupAchieve> m_GroupAchieveList = new List<GroupAchieve>();

    private GameObject m_objWgt;
    private UILabel m_lblPoint;

	private AchieveManager m_Achieve;
    private UIGrid m_AchieveGrid;
    private UIScrollView m_AchieveScroll;
    private GameObject m_AchieveGroupObj;
    private UILabel m_CountNum;
    private UILabel m_AchieveNum;
    private UILabel m_AchievePlan;
    #endregion

	public AchieveWgt(GameObject obj)
    {
        m_objWgt = obj;

		// The manager is fetched once here for UpdateData's counters, while UpdateAchieve fetches
		// it again on each call.
		m_Achieve = GamePlayer.Instance.GetAchieveManager();

	    m_CountNum = UIHelper.GetChild<UILabel>(obj, "AchieveTitle/Count/Num");
	    m_AchieveNum = UIHelper.GetChild<UILabel>(obj, "AchieveTitle/AchieveNum/Num");
	    m_AchievePlan = UIHelper.GetChild<UILabel>(obj, "AchieveTitle/AchievePlan/Num");
	    m_AchieveGroupObj = UIHelper.GetChild(obj, "Achieve/UIGrid/AchieveGroup");
        m_AchieveGrid = UIHelper.GetChild<UIGrid>(obj, "Achieve/UIGrid");
		UIButton platformAchieve = UIHelper.GetChild<UIButton>(obj, "AchieveTitle/ranking");
        EventDelegate.Add(platformAchieve.onClick, OnBtnPlatformAchieve);

        // The platform achievements button is visible only when QTGameSdk.NeedShowAchievements
        // returns true.
        platformAchieve.gameObject.SetActive(QTGameSdk.NeedShowAchievements());

	    // Alphabetic sorting orders rows by GameObject name, which is what the a/b/c name prefixes
	    // set in UpdateAchieveReward rely on.
	    m_AchieveGrid.sorting = UIGrid.Sorting.Alphabetic;
	    // The scroll view is taken from the grid's parent; it is reset after each rebuild so it
	    // fits the new content.
	    m_AchieveScroll = m_AchieveGrid.transform.parent.GetComponent<UIScrollView>();

	}

	public void UpdateAchieve()
	{
        // Every pooled row is hidden first so rows beyond the current achievement count stay
        // hidden; reused rows are shown again by UpdateAchieveReward.
        HideAllAchieveGroup();
        // Copies the dictionary values; their order only decides which pooled row each achievement
        // lands in, because the grid re-sorts rows by name.
        List<Achieve> list = new List<Achieve>(GamePlayer.Instance.GetAchieveManager().AchieveList.Values);
        
        if (list != null && list.Count > 0)
		{
			for (int j = 0; j < list.Count; j++)
			{
				Achieve data = list[j];
				// A new row is cloned only when the pool is shorter than the list, e.g. 5 pooled
				// rows and 7 achievements add 2 rows.
				if(m_GroupAchieveList.Count <= j)
				{
					GameObject item1 = UIHelper.CloneTemplate(this.m_AchieveGroupObj);
					GroupAchieve list1 = new GroupAchieve(item1);
					this.m_GroupAchieveList.Add(list1);
				}
				
				m_GroupAchieveList[j].UpdateAchieveReward(data);
			}
		}

        // Reposition applies the name sort once all rows are renamed, then the scroll view is
        // reset to the top of the new content.
        m_AchieveGrid.Reposition();
        m_AchieveScroll.ResetPosition();

	}

    private void HideAllAchieveGroup()
    {
        for (int i = 0; i < m_GroupAchieveList.Count; i++)
        {
            m_GroupAchieveList[i].Hide();
        }
    }

    public void UpdateData()
    {
        m_objWgt.SetActive(true);
        // Completion percent rounded up: TotalPoint 7 and SumPoint 30 give 23.33, shown as "24%".
        float f = m_Achieve.TotalPoint * 1f / m_Achieve.SumPoint;
        float f1 = f * 100;
        string str = System.Math.Ceiling(System.Convert.ToDecimal(f1)).ToString();
        m_CountNum.text = string.Format("{0}/{1}", m_Achieve.TotalPoint, m_Achieve.SumPoint);
        m_AchieveNum.text = string.Format("{0}/{1}", m_Achieve.TempCount, m_Achieve.SumAchieve);
        m_AchievePlan.text = string.Format("{0}%", str);
      
		
		// Rows are rebuilt after the header on every call.
		UpdateAchieve();
    }

    public void HideWgt()
    {
        m_objWgt.SetActive(false);
    }

	void OnBtnPlatformAchieve()
	{
		QTGameSdk.ShowAchievements();
	}


}
