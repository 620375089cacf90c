/*
 * Runs a member picker for assigning an item to a union member. Show opens the panel, hides the
 * parent view's panel, requests the member list and fills the assign count label; UpdateMembers
 * then fills pooled Member rows from the manager's sorted list and selects the first. Clicking a
 * row moves the shared selection mask onto it and records it as the current choice. The confirm
 * button asks for confirmation, then sends the assignment with that member's cid and the m_Type
 * and m_TempId fields.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class ForceAllocMembers
{
    public GameObject m_GameObject;
    UIButton m_BtnSureAlloc;
    UIButton m_BtnClose;
    UILabel m_LblWeekNum;

    GameObject m_MemberTemplate;


    List<Member> m_MemberList;

    UIScrollView m_SV;
    UIGrid m_PlayerGrid;

    GameObject m_Template;
    /// <summary>
    /// Single mask shared by all rows; ChooseSelf reparents it.
    /// </summary>
    public GameObject m_objSelctMask;


    /// <summary>
    /// Set by ChooseSelf; read when the assignment is confirmed.
    /// </summary>
    public Member m_CurrentChooseMember;

    UIButton m_BtnSure;

    ForceAllocView m_View;
    public int m_Type;
    public int m_TempId;

    public ForceAllocMembers(GameObject go, ForceAllocView view)
    {
        m_View = view;
        m_GameObject = go;
        m_MemberList = new List<Member>();
        m_SV = UIHelper.GetChild<UIScrollView>(go, "Scroll View");
        m_PlayerGrid = UIHelper.GetChild<UIGrid>(go, "Scroll View/Grid");
        m_Template = UIHelper.GetChild(go, "Scroll View/Grid/template");
        m_BtnClose = UIHelper.GetChild<UIButton>(go, "Btn_Exit");
        m_objSelctMask = UIHelper.GetChild(go, "selectMask");
        EventDelegate.Add(m_BtnClose.onClick, OnClickBtnClose);
        m_PlayerGrid.onReposition = OnReposition;

        m_BtnSure = UIHelper.GetChild<UIButton>(go, "btnSure");
        EventDelegate.Add(m_BtnSure.onClick, OnClickSureAssign);
        m_LblWeekNum = UIHelper.GetChild<UILabel>(go, "lblTimeLeft");
    }
    void OnClickSureAssign()
    {
        GUIManager.Instance.ShowConfirmView("ForceFubenSureAlloc", OnAllocObj);
    }
    /// <summary>
    /// Confirm callback; sends the chosen member's cid with the current m_Type and m_TempId,
    /// ignoring args.
    /// </summary>
    void OnAllocObj(params object[] args)
    {
        GamePlayer.Instance.GetForceManager().ForceFubenManager.ReqAssignItem(m_CurrentChooseMember.m_playerCid, m_Type, m_TempId);
    }

    public void OnClickBtnClose()
    {
        Hide();
    }

    public void Show()
    {
        m_GameObject.SetActive(true);
        GamePlayer.Instance.GetForceManager().SendReqUnionMember();
        m_View.SetPanelShow(false);
        SetLeftTime();
    }
    void SetLeftTime()
    {
        int leftNum = GamePlayer.Instance.GetForceManager().m_ForceFubenAssignNum;
        string numStr;
        // Zero remaining shows red and anything else green, using NGUI color tags. Example: 2 left
        // with a limit of 5 gives [00ff00]2/5[-].
        if (leftNum == 0)
        {
            numStr = "[ff0000]" + GamePlayer.Instance.GetForceManager().m_ForceFubenAssignNum.ToString() + "/" + CommonDefine.ForceDefine.m_FubenItemAssignNum + "[-]";
        }
        else
        {
            numStr = "[00ff00]" + GamePlayer.Instance.GetForceManager().m_ForceFubenAssignNum.ToString() + "/" + CommonDefine.ForceDefine.m_FubenItemAssignNum + "[-]";
        }
        m_LblWeekNum.text = UIHelper.GetReplaceText("ForceFubenSpoilAssignNum", numStr);
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);
        // Restores the parent panel that Show hid.
        m_View.SetPanelShow(true);
    }

    public void UpdateMembers()
    {
        // Returns without touching rows while the manager has no sorted list.
        if (GamePlayer.Instance.GetForceManager().SortMemberList == null)
        {
            return;
        }
        int count = GamePlayer.Instance.GetForceManager().SortMemberList.Count;
        // Missing rows are cloned from the template and kept for reuse; rows past count are hidden
        // below.
        for (int i = 0; i < count; ++i)
        {
            if (m_MemberList.Count <= i)
            {
                GameObject obj = UIHelper.CloneTemplate(m_Template);
                Member member = new Member(obj, this);
                m_MemberList.Add(member);
            }
            m_MemberList[i].UpdateInfo(GamePlayer.Instance.GetForceManager().SortMemberList[i]);
        }

        for (int i = count; i < m_MemberList.Count; ++i)
        {
            m_MemberList[i].Hide();
        }
        m_PlayerGrid.Reposition();
        // The first row becomes the default choice after each update.
        m_MemberList[0].ChooseSelf();
    }
    void OnReposition()
    {
        // Called by the grid after repositioning so the scroll view returns to its start.
        m_SV.ResetPosition();

    }

    /// <summary>
    /// One row showing a member's head icon, name, fight value, contribution and office sprite,
    /// keeping the cid used for the assignment request.
    /// </summary>
    public class Member
    {
        public GameObject m_GameObject;
        UISprite m_sprIcon;
        UILabel m_lblName;
        UILabel m_lblFightValue;
        UILabel m_lblContribution;
        UISprite m_sprOffice;


        public ForceAllocMembers m_View;
        public int m_playerCid;

        public Member(GameObject go, ForceAllocMembers view)
        {
            m_GameObject = go;
            m_View = view;
            m_lblContribution = UIHelper.GetChild<UILabel>(go, "Lbl_Contribution");
            m_sprOffice = UIHelper.GetChild<UISprite>(go, "Spr_Office");
            m_sprIcon = UIHelper.GetChild<UISprite>(go, "Icon/headIcon");
            m_lblName = UIHelper.GetChild<UILabel>(go, "Icon/lblName");
            m_lblFightValue = UIHelper.GetChild<UILabel>(go, "Icon/fightValue/lblFightNum");
            UIEventListener.Get(m_GameObject.gameObject).onClick = OnBtnMemberClick;

        }

        public void UpdateInfo(UnionMemberNetData data)
        {
            m_GameObject.SetActive(true);
            m_playerCid = data.memberData.cid;
            m_lblContribution.text = data.tContribution.ToString();
            UIHelper.GetForceOfficeSprite(m_sprOffice, data.position);
            UIHelper.SetPlayerHeadSprite(m_sprIcon, DataManager.Instance.PlayerDescContainer.GetMiniHead(data.memberData.playerId));
            // The head icon is tinted black when memberData.time is positive and white otherwise.
            if (data.memberData.time > 0)
            {
                m_sprIcon.color = Color.black;
            }
            else
            {
                m_sprIcon.color = Color.white;
            }
            m_lblName.text = data.memberData.name;

            m_lblFightValue.text = data.memberData.fightValue.ToString();
        }

        public void Hide()
        {
            m_GameObject.SetActive(false);
        }

        void OnBtnMemberClick(GameObject go)
        {
            ChooseSelf();
        }

        public void ChooseSelf()
        {
            Debug.Log("Choose : " + m_lblName.text);
            // The mask is moved under this row at a fixed local offset of (1, 52, 0), so it
            // follows the row inside the grid.
            m_View.m_objSelctMask.transform.parent = m_GameObject.transform;
            m_View.m_objSelctMask.transform.localPosition = new Vector3(1, 52, 0);
            m_View.m_CurrentChooseMember = this;
        }

    }
}
