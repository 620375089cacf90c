/*
 * Shows a tip popup for the fashion item chosen by the static TempID, which must be set before the
 * view is shown. On show it renders the item's model into m_texWing using preset position,
 * rotation and scale. It also fills the name sprite, description, attribute lines and fight value.
 * On hide it releases the render target. Attribute labels are pooled in m_lblAttr and the pool
 * grows by cloning a template, so repeated shows reuse earlier labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WingsTipsView : IView
    {
	public static int TempID = 0;
    List<UILabel> m_lblAttr = new List<UILabel>();
    UIButton m_btnHide;
    UITexture m_texWing;
    UISprite m_sprName;
    UILabel m_lblTip;
    UILabel m_lblFightValue;
    UILabel m_lblAttrTemplate;
    GameObject m_objNotAdd;
    UIGrid m_gridAttr;
    GameObject m_RenderObj;

    protected override void Init()
    {
        m_Layer = UILayer.Tip;
        m_IsStack = false;
        m_btnHide = GetChild<UIButton>("Bk/Sprite");
        EventDelegate.Add(m_btnHide.onClick, new EventDelegate.Callback(OnBtnHideClick));
        m_texWing = GetChild<UITexture>("Content/Tex_Wing");
        m_sprName = GetChild<UISprite>("Content/Spr_Name");
        m_lblTip = GetChild<UILabel>("Content/Lbl_Tip");
        m_lblFightValue = GetChild<UILabel>("Content/Lbl_FightValue");
        m_gridAttr = GetChild<UIGrid>("Content/Grid");
        m_lblAttrTemplate = GetChild<UILabel>("Content/Grid/template");
        m_objNotAdd = GetChild("Content/Lbl_NotAdd");
        InitPosAndScale();

    }

    

    #region override

    public override EscapeState OnEscape()
    {
        OnBtnHideClick();
        return EscapeState.Hide;
    }

    protected override void OnShow()
    {
        ShowWingTip();
    }
    protected override void OnHide()
    {
        AvatarCreator.HideTargetRender(m_RenderObj);
    }
    #endregion

    void OnBtnHideClick()
    {
        Hide();
    }

    
    void ShowWingTip()
    {
        FashionDesc desc = DataManager.Instance.FashionDescContainer.GetData(TempID);
        string modelName = DataManager.Instance.FashionDescContainer.GetModelName(TempID);
        // i indexes the three preset lists. For example, TempID 110003 gives i = 2, the third
        // entry, and any i at or past the list size falls back to entry 0.
        int i = TempID - 110001;
        if (m_posList.Count >= i + 1)
        {
            m_RenderObj = AvatarCreator.CreateSingleFashionModel(modelName);
            m_RenderObj.transform.localScale = m_scaleList[i];
            m_texWing.mainTexture = AvatarCreator.OpenTargetRender(m_RenderObj, m_posList[i], m_rotateList[i]);
        }
        else
        {
            m_RenderObj = AvatarCreator.CreateSingleFashionModel(modelName);
            m_RenderObj.transform.localScale = m_scaleList[0];
            m_texWing.mainTexture = AvatarCreator.OpenTargetRender(m_RenderObj, m_posList[0], m_rotateList[0]);
        }
        // The name sprite in the atlas must be named exactly by the ID.
        m_sprName.spriteName = TempID.ToString();
        m_lblTip.text = desc.m_desc;
        int j = 0;
        // Empty attribute strings are skipped and j counts only the filled ones, so labels stay
        // packed. For attributes {"a", "", "b"} with four pooled labels, labels 0 and 1 are filled
        // and labels 2 and 3 are hidden below.
        for (int iIndex = 0; iIndex < desc.m_attr.Length; iIndex++)
        {
            if (desc.m_attr[iIndex] == string.Empty)
                continue;
            if (j >= m_lblAttr.Count)
            {
                UILabel lbl = UIHelper.CloneTemplate(m_lblAttrTemplate.gameObject).GetComponent<UILabel>();
                m_lblAttr.Add(lbl);
            }
            m_lblAttr[j].gameObject.SetActive(true);
            m_lblAttr[j].text = UIHelper.GetAttrSpecialStr(desc.m_attr[iIndex]);
            j++;
        }
        for (int iIndex = j; iIndex < m_lblAttr.Count; iIndex++)
        {
            m_lblAttr[iIndex].gameObject.SetActive(false);
        }
        // The NotAdd marker shows only when no attribute line was filled.
        m_objNotAdd.SetActive(j == 0);
        m_gridAttr.Reposition();
        // The fight value is computed from the full attribute array, including empty entries.
        m_lblFightValue.text = UIHelper.GetFightValueByAttr(desc.m_attr).ToString();
    }

    /// <summary>
    /// These are parallel preset tables: entry k of each list belongs to the same model, so entries
    /// must be added to all three in the same order.
    /// </summary>
    List<Vector3> m_posList = new List<Vector3>();
    List<Vector3> m_scaleList = new List<Vector3>();
    List<Vector3> m_rotateList = new List<Vector3>();
    void InitPosAndScale()
    {
        //王国远征
        m_posList.Add(new Vector3(0f, 0.6f, 7.2f));
        m_rotateList.Add(new Vector3(0, -90, 90));
        m_scaleList.Add(new Vector3(0.01f, 0.01f, 0.01f));
        //圣境征途
        m_posList.Add(new Vector3(0f, 0.6f, 7.2f));
        m_rotateList.Add(new Vector3(-2, -90, 60));
        m_scaleList.Add(new Vector3(0.01f, 0.01f, 0.01f));
        //天界大厅
        m_posList.Add(new Vector3(0f, 0.5f, 7.2f));
        m_rotateList.Add(new Vector3(1, -98, 60));
        m_scaleList.Add(new Vector3(0.014f, 0.014f, 0.014f));
        //王国永恒
        m_posList.Add(new Vector3(0f, 0.3f, 7.2f));
        m_rotateList.Add(new Vector3(0, -90, 90));
        m_scaleList.Add(new Vector3(0.01f, 0.01f, 0.01f));
        //幻想世界
        m_posList.Add(new Vector3(0f, 1f, 7.2f));
        m_rotateList.Add(new Vector3(0, -90, 90));
        m_scaleList.Add(new Vector3(0.012f, 0.012f, 0.012f));
    }
	}
