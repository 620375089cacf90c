/*
 * Fills the feedback panel shown after a breakthrough. It looks up the rank data for an army type
 * and rank, then sets the icon texture, both name labels with a quality color, the attribute line
 * for that rank and the tip text. It also shows the matching rank effect on the embedded
 * BingFaTuPoArmyObj. Show turns the panel on at zero alpha so the caller can fade it in.
 */
using UnityEngine;

public class BingFaTuPoFeedBack {

    public GameObject m_GameObject;

    UITexture m_ArmyTex;
    UILabel m_LblName;
    UILabel m_LblName2;
    UILabel m_LblTip;
    UILabel m_LblAttrGet;

    public BingFaTuPoArmyObj m_ArmyObj;

    public StrategicAdvancedDesc m_BaseData;

    public BingFaTuPoFeedBack(GameObject go)
    {
        m_GameObject = go;

        m_ArmyTex = UIHelper.GetChild<UITexture>(go, "mid/armyIcon");
        m_LblName = UIHelper.GetChild<UILabel>(go, "mid/lblName");
        m_LblName2 = UIHelper.GetChild<UILabel>(go, "mid/lblName2");
        m_LblTip = UIHelper.GetChild<UILabel>(go, "mid/lblTip");
        m_LblAttrGet = UIHelper.GetChild<UILabel>(go, "mid/lblDesc");
        m_ArmyObj = new BingFaTuPoArmyObj(UIHelper.GetChild(go, "model"));
    }

    public void RefreshData(EBingFaArmyType type, int rank)
    {
        m_BaseData = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankData(type, rank);

        if (m_BaseData != null)
        {
            // The texture name is built from the rank number, so rank 2 loads "bingfa_2".
            m_ArmyTex.mainTexture = ResourcesManager.Instance.LoadUITexture("bingfa_" + m_BaseData.m_rank);
            m_LblName.text = m_BaseData.m_rankName;
            m_LblName2.text = m_LblName.text;
        }
        m_ArmyObj.m_SpArmy.spriteName = m_BaseData.m_pictureName;

        // The quality color index is the rank minus one, so rank 2 uses color index 1.
        m_LblName.color = UIHelper.GetQualityColor(m_BaseData.m_rank-1);
        m_LblName2.color = m_LblName.color;

        var list = DataManager.Instance.StrategicsAdvancedContainer.GetPhaseListRange(type, m_BaseData.m_rank);
        // Only an entry whose rank equals the current rank writes the description, and if several
        // match, the last one wins. If none match, the label keeps the text from an earlier call.
        for (int i = 0; i < list.Count; i++)
        {
            if (m_BaseData.m_rank == list[i].m_rank)
            m_LblAttrGet.text = list[i].m_name + UIHelper.GetAttrSpecialStr(list[i].m_attr);
        }

        m_ArmyObj.ShowEffectRank(rank);

        // The breakthrough type is cast to EMili to get the army type text, which is put into the
        // "BingFaTuPoDesc" template.
        string armyType = UIHelper.GetArmyType((EMili)type);

        
        m_LblTip.text = UIHelper.GetReplaceText("BingFaTuPoDesc", armyType);

        
    }


    public void Show()
    {
        m_GameObject.SetActive(true);
        // The panel starts fully transparent; FinishPlayUpEffect in BingFaTuPoObj then tweens it
        // up to 1.
        m_GameObject.GetComponent<UIWidget>().alpha = 0f;
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);
    }
}
