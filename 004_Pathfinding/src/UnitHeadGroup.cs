/*
 * Holds the floating name plates placed above scene units, one class for players and one for NPCs.
 * Each wraps a cloned plate object and looks up its child widgets once, in the constructor.
 * SetHead binds a plate to a target transform, fills its text and marks it used. Dispose clears
 * that mark and hides the plate so its owner can reuse it. While used, Update is expected every
 * frame to move the plate onto the target and, for other players and NPCs, turn it toward the main
 * camera.
 */
using UnityEngine;

public class PlayerHeadGroup {
    private GameObject m_Obj;
    private Transform m_MyTrans;
    
    private UIRichGrid2 m_GridName;
    private UIRichGrid2 m_GridTitle;
    private Transform m_GridTitleTrans;

    private UILabel m_LabelHead;    //名字
    private UISprite m_VipIcon;
    private UISprite m_SpTitle;     //头衔
    private UILabel m_LblTitle;
    private UISprite m_SpTitle2;
    private UILabel m_LblTitle2;

    private Transform m_FocTargetTrans; //焦点对象

    /// <summary>
    /// Picks the per-frame behaviour in Update: only MainPlayer and OtherPlayer plates are moved.
    /// </summary>
    private SceneUnitType m_UnitType; //玩家还不是NPC？

    /// <summary>
    /// True between SetHead and Dispose; the owning view skips plates where this is false.
    /// </summary>
    private bool m_IsUsed;

    #region 字段

    public Transform TargetTrans { get { return m_FocTargetTrans; } }


    public bool IsUsed { get { return m_IsUsed; } }
    #endregion

    #region function

    public PlayerHeadGroup(GameObject obj) {
        m_Obj = obj;
        m_MyTrans = obj.transform;
        m_GridName = UIHelper.GetChild<UIRichGrid2>(obj, "Grid");
        m_GridTitle = UIHelper.GetChild<UIRichGrid2>(obj, "title");
        m_GridTitleTrans = m_GridTitle.transform;
        m_LabelHead = UIHelper.GetChild<UILabel>(obj, "Grid/Label");
        m_VipIcon = UIHelper.GetChild<UISprite>(obj, "Grid/spVip");

        m_LblTitle = UIHelper.GetChild<UILabel>(obj, "title/2lblTitle");
        m_SpTitle = UIHelper.GetChild<UISprite>(obj, "title/2spTitle");
        m_LblTitle2 = UIHelper.GetChild<UILabel>(obj, "title/1lblTitle2");
        m_SpTitle2 = UIHelper.GetChild<UISprite>(obj, "title/1spTitle2");
    }

    //设置名字
    public void SetHead(SceneUnitType unitType, Transform targetTrans, string playerName, int vip, int firTitleId, int secTitleId)
    {
        m_IsUsed = true;
        m_UnitType = unitType;
        m_FocTargetTrans = targetTrans;
        m_LabelHead.text = playerName;
        // VIP level 0 hides the icon; any other level picks the sprite named "V" plus the level,
        // so level 3 uses "V3".
        if (vip == 0)
        {
            m_VipIcon.gameObject.SetActive(false);
        }
        else
        {
            m_VipIcon.gameObject.SetActive(true);
            m_VipIcon.spriteName = "V" + vip;
        }

        // Repositioned after the VIP icon changes visibility so the name and icon are laid out
        // again.
        m_GridName.Reposition();
     
        // A title id with no description hides both the sprite and the label for that title slot.
        TitleDesc fd = DataManager.Instance.TitleDescContainer.GetData(firTitleId);
        if (fd != null)
        {
            UIHelper.SetTitleIcon(m_SpTitle, m_LblTitle, fd);
            m_SpTitle.MakePixelPerfect();
        }
        else
        {
            m_SpTitle.gameObject.SetActive(false);
            m_LblTitle.gameObject.SetActive(false);
        }

        TitleDesc sd = DataManager.Instance.TitleDescContainer.GetData(secTitleId);
        if (sd != null)
        {
            
            UIHelper.SetTitleIcon(m_SpTitle2, m_LblTitle2, sd);
            m_SpTitle2.MakePixelPerfect();

        }
        else
        {
            m_SpTitle2.gameObject.SetActive(false);
            m_LblTitle2.gameObject.SetActive(false);
        }

        // The title grid is laid out once, after both title slots are set.
        m_GridTitle.Reposition();
    }

    /// <summary>
    ///  不用则放回队列
    /// </summary>
    public void Dispose()
    {
        m_IsUsed = false;
        Hide();
    }
    /// <summary>
    /// 更新坐标
    /// </summary>
    public void Update()
    {
        // The main player's plate follows its target without turning to the camera; titles sit
        // 0.32 units above the name.
        if (m_UnitType == SceneUnitType.MainPlayer)
        {
            m_MyTrans.position = m_FocTargetTrans.position; //更新头顶的昵称
            m_GridTitleTrans.position = m_FocTargetTrans.position + new Vector3(0, 0.32f, 0);   //更新头顶的头衔
        }
        else if (m_UnitType == SceneUnitType.OtherPlayer)
        {
            m_MyTrans.position = m_FocTargetTrans.position;
            m_GridTitleTrans.position = m_FocTargetTrans.position + new Vector3(0, 0.32f, 0);
            //使名字对准照相机
            m_MyTrans.LookAt(Camera.main.transform.position);
            Vector3 vec = m_MyTrans.localEulerAngles;
            m_MyTrans.localEulerAngles = new Vector3(-vec.x, 0, vec.z);
        }

        // Both grids are laid out again on every call, whatever the unit type.
        m_GridName.Reposition();
        m_GridTitle.Reposition();
    }

    /// <summary>
    /// Only the title sprites, title labels and VIP icon get the new depth; the name label keeps
    /// its own.
    /// </summary>
    public void UpdateDepth(int depth)
    {
        m_SpTitle.depth = depth;
        m_SpTitle2.depth = depth;
        m_LblTitle.depth = depth;
        m_LblTitle2.depth = depth;
        m_VipIcon.depth = depth;
    }

    public void Show()
    {
        m_Obj.SetActive(true);
    }

    public void Hide()
    {
        m_Obj.SetActive(false);
    }

    #endregion

}

public class NPCHeadGroup {
    private GameObject m_Obj;
	public int m_nId;
    private Transform m_MyTrans;
    private Transform m_FocTargetTrans;

    private UILabel m_LabName;      //名字

    private GameObject m_ObjFightTip;

    private bool m_IsUsed;

    #region 字段
    public Transform TargetTrans { get { return m_FocTargetTrans; } }
    public bool IsUsed { get { return m_IsUsed; } }
    #endregion

    #region function

    public NPCHeadGroup(GameObject obj)
    {
        m_Obj = obj;
        m_MyTrans = obj.transform;
        m_LabName = UIHelper.GetChild<UILabel>(obj, "Label");
        m_ObjFightTip = UIHelper.GetChild(obj, "FightTip");


        m_ObjFightTip.SetActive(false);
    }

    public void Update()
    {
        // NPC plates sit 0.12 units above the target and always turn toward the main camera.
        m_MyTrans.position = m_FocTargetTrans.position + new Vector3(0, 0.12f, 0);
        //使名字对准照相机
        m_MyTrans.LookAt(Camera.main.transform.position);
        Vector3 vec = m_MyTrans.localEulerAngles;
        m_MyTrans.localEulerAngles = new Vector3(-vec.x, 0, vec.z);
    }

    //设置名字
    public void SetHead(Transform targetTrans, string name, int npcId)
    {
		// Keeps the NPC id so the owning view can find this plate by id when a state event
		// arrives.
		m_nId = npcId;
        m_IsUsed = true;
        m_FocTargetTrans = targetTrans;
        m_LabName.text = name;
    }

    public void UpdateDepth(int depth)
    {
        m_LabName.depth = depth;
    }
    /// <summary>
    ///  不用则放回队列
    /// </summary>
    public void Dispose()
    {
        m_IsUsed = false;
        Hide();
    }

    public void Show()
    {
        m_Obj.SetActive(true);
    }

    public void Hide()
    {
        m_Obj.SetActive(false);
    }

    public void UpdateState(NPC_STATE state)
    {
        // The fight tip is shown only for the Fighting state and hidden for any other.
        if (state == NPC_STATE.Fighting)
        {
            m_ObjFightTip.SetActive(true);
        }
        else
        {
            m_ObjFightTip.SetActive(false);
        }
    }

    #endregion

}
