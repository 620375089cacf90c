/*
 * Drives one slot of a fuben team display, which shows the local player, another member or an
 * empty seat. Each Update method re-runs WidgetInit and writes the slot's cid into
 * m_objContainer's name. The remove and details click handlers parse that name back, with "0"
 * marking an empty slot. For fuben type 2 the slot's drag-and-drop component is turned on or off
 * by the operation flag. The add-friend button, shown only on an empty slot for the house owner,
 * calls the delegate given at construction.
 */
using UnityEngine;
using netData;
/// <summary>
/// 副本玩家信息
/// </summary>
public class FuBenPlayerInfo
{
    public GameObject m_objWgt = null;
    private UIButton m_btnAddFriend = null;
    private GameObject m_objPlayer = null;
    public GameObject m_objContainer = null;
    public int m_nCid = 0;
    private UILabel m_lblName = null;
    private UILabel m_lblFightValue = null;
    private UISprite m_sprIcon = null;
    private UIButton m_btnRemove = null;
    private UIDragDropItemExtend m_dragDropItem = null;
    /// <summary>
    /// Called by the add-friend button; it may be null.
    /// </summary>
    private CommonVoidDelegate m_Delegate = null;
    /// <summary>
    /// Fuben type that is passed on to RequestDeletePartner.
    /// </summary>
    private int m_nCurFbType = 0;
    public FuBenPlayerInfo(GameObject obj, CommonVoidDelegate del)
    {
        m_Delegate = del;
        m_objWgt = obj;
        WidgetInit();
    }

    /// <summary>
    /// 控件的初始化
    /// </summary>
    private void WidgetInit()
    {
        // The first child is the container that holds every slot widget and receives detail
        // clicks.
        m_objContainer = m_objWgt.transform.GetChild(0).gameObject;
        UIEventListener.Get(m_objContainer).onClick = OnDetailsClick;
        m_btnAddFriend = UIHelper.GetChild<UIButton>(m_objContainer, "btnAddFriend");
        EventDelegate.Add(m_btnAddFriend.onClick, OnBtnAddFriendClick);
        m_objPlayer = UIHelper.GetChild(m_objContainer, "Player");
        m_dragDropItem = m_objContainer.GetComponent<UIDragDropItemExtend>();
        m_lblName = UIHelper.GetChild<UILabel>(m_objContainer, "Player/Lbl_Name");
        m_lblFightValue = UIHelper.GetChild<UILabel>(m_objContainer, "Player/Lbl_FightValue");
        m_sprIcon = UIHelper.GetChild<UISprite>(m_objContainer, "Player/Spr_Player");
        m_btnRemove = UIHelper.GetChild<UIButton>(m_objContainer, "Player/btnRemove");
        EventDelegate.Add(m_btnRemove.onClick, OnBtnRemoveClick);
    }

    /// <summary>
    /// 更新自己的信息
    /// </summary>
    public void UpdateSelf(int fbType, bool bCanOp)
    {
        WidgetInit();
        m_nCurFbType = fbType;
        m_nCid = GamePlayer.Instance.Cid;
        m_objContainer.name = m_nCid.ToString();
        m_btnAddFriend.gameObject.SetActive(false);
        m_objPlayer.SetActive(true);
        m_lblName.text = GamePlayer.Instance.Name.ToString();
        m_lblFightValue.text = GamePlayer.Instance.FightPveValue.ToString();
        string headid = DataManager.Instance.PlayerDescContainer.GetMiddleHead(GamePlayer.Instance.PlayerId);
        UIHelper.SetPlayerHeadSprite(m_sprIcon, headid);
        // The local player's slot never shows the remove button, so the player cannot remove
        // themselves.
        m_btnRemove.gameObject.SetActive(false);
        if (fbType == 2)
        {
           SetEnableOp(bCanOp);
        }
    }

    /// <summary>
    /// 更新玩家的信息
    /// </summary>
    public void UpdatePlayerInfo(CharInfoData info, bool bCanOp, int fbType)
    {
        WidgetInit();
        m_nCid = info.cid;
        m_nCurFbType = fbType;
        m_objContainer.name = m_nCid.ToString();
        m_btnAddFriend.gameObject.SetActive(false);
        m_objPlayer.SetActive(true);
        m_lblName.text = info.name.ToString();
        m_lblFightValue.text = info.fightValue.ToString();
        string headid = DataManager.Instance.PlayerDescContainer.GetMiddleHead(info.playerId);
        UIHelper.SetPlayerHeadSprite(m_sprIcon, headid);
        // The remove button is shown only when the caller allows operations.
        m_btnRemove.gameObject.SetActive(bCanOp);
        if (fbType == 2)
        {
          SetEnableOp(bCanOp);
        }
    }

    

    /// <summary>
    /// 空置的位置
    /// </summary>
    public void UpdateEmpty(int fbType, bool isHouseOwner)
    {
        WidgetInit();
        // Cid 0 marks the slot as empty, and both click handlers skip it.
        m_nCid = 0;
        m_nCurFbType = fbType;
        m_objContainer.name = m_nCid.ToString();
        if (isHouseOwner)
        {
            m_btnAddFriend.gameObject.SetActive(true);
        }
        else
        {
            m_btnAddFriend.gameObject.SetActive(false);
        }
            
        m_objPlayer.SetActive(false);
        m_btnRemove.gameObject.SetActive(false);
        if (fbType == 2)
        {
          SetEnableOp(false);
        }
    }

    /// <summary>
    /// Called only for fuben type 2; toggles whether the slot can be dragged.
    /// </summary>
    private void SetEnableOp(bool bEnable)
    {
        m_dragDropItem.enabled = bEnable;
    }

    /// <summary>
    /// 按钮点击的位置
    /// </summary>
    private void OnBtnAddFriendClick()
    {
        if(m_Delegate != null)
        {
            m_Delegate();
        }
    }

    private void OnBtnRemoveClick()
    {
        // Skips empty slots; otherwise the cid is read back from the name an Update method set.
        if (m_objContainer.name != "0")
        {
            int cid = int.Parse(m_objContainer.name);
            GamePlayer.Instance.GetFuBenManager().RequestDeletePartner(cid, m_nCurFbType);
        }
      
    }

    private void OnDetailsClick(GameObject obj)
    {
        // Details are requested only for a filled slot that is not the local player.
        int cid = int.Parse(obj.name);
        if (cid != 0 && GamePlayer.Instance.Cid != cid)
        {
            NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().SendReqCharInfo(cid);
        }
    }
}
