/*
 * Drives the breakthrough panel. The left side shows the current rank and the right side the next
 * rank, and the panel also shows the item cost and sends the upgrade request when the button is
 * clicked. OnUpArmyPhase starts a chain of steps. First the main content fades out while the left
 * model slides to the center. FinishFadeHideMainContent then hides the content, plays the up
 * effect and starts two real-time timers: at 0.8 s PlaySpecialUpEffect notifies the view, and at 2
 * s FinishPlayUpEffect fades the left model out and the feedback in. FinishShowFeedBack then
 * restores the mask click and clears m_IsTween. Hide puts the positions and alphas back for the
 * next run.
 */
using UnityEngine;
using System.Collections.Generic;


public class BingFaTuPoObj
{

    public GameObject m_GameObject;


    GameObject m_Mask;

    BingFaTuPoArmyObj m_LeftArmyObj;
    BingFaTuPoArmyObj m_RightArmyObj;

    UITexture m_LeftArmyTex;
    UITexture m_RightArmyTex;

    List<UILabel> m_LeftLblList;
    List<UISprite> m_LeftSpList;

    List<UILabel> m_RightLblList;
    List<UISprite> m_RightSpList;

    UILabel m_LeftLblName;
    UILabel m_RightLblName;

    ItemIcon m_TuPoItem;
    UIButton m_BtnTuPo;
    UILabel m_LblItemNum;

    

    GameObject m_MainContent;

    BingFaTuPoFeedBack m_FeedBack;
    public StrategicAdvancedDesc m_LeftBaseData;
    public StrategicAdvancedDesc m_RightBaseData;
    BingFaView m_ViewObj;

    /// <summary>
    /// Set to true by OnUpArmyPhase and cleared only by FinishShowFeedBack, once the feedback
    /// fade-in ends.
    /// </summary>
    public bool m_IsTween;

    int currentRank;
    int nextRank;

    public BingFaTuPoObj(GameObject go,BingFaView view)
    {
        m_ViewObj = view;
        m_GameObject = go;

        m_LeftLblList = new List<UILabel>();
        m_LeftSpList = new List<UISprite>();
        m_RightLblList = new List<UILabel>();
        m_RightSpList = new List<UISprite>();

        m_FeedBack = new BingFaTuPoFeedBack(UIHelper.GetChild(go, "TuPoBack"));

        m_LeftArmyTex = UIHelper.GetChild<UITexture>(go, "tuPoUIContent/leftContent/armyIcon");
        m_RightArmyTex = UIHelper.GetChild<UITexture>(go, "tuPoUIContent/rightContent/armyIcon");
        m_LeftLblName = UIHelper.GetChild<UILabel>(go, "tuPoUIContent/leftContent/lblName");
        m_RightLblName = UIHelper.GetChild<UILabel>(go, "tuPoUIContent/rightContent/lblName");
        m_LeftArmyObj = new BingFaTuPoArmyObj(UIHelper.GetChild(go, "leftModel"));
        m_RightArmyObj = new BingFaTuPoArmyObj(UIHelper.GetChild(go, "tuPoUIContent/rightContent/rightModel"));
        
        m_BtnTuPo = UIHelper.GetChild<UIButton>(go, "tuPoUIContent/btnTuPo");
        m_TuPoItem = new ItemIcon(UIHelper.GetChild(go, "tuPoUIContent/item"));
        m_LblItemNum = m_TuPoItem.lblNum;
        EventDelegate.Add(m_BtnTuPo.onClick,new EventDelegate.Callback(OnClickTuPo));

        m_MainContent = UIHelper.GetChild(go, "tuPoUIContent");

        // Each side has four phase rows, named phase1 to phase4, and each row has a label and a
        // sprite.
        for (int i = 0; i < 4; i++)
        {
            m_LeftLblList.Add(UIHelper.GetChild<UILabel>(go, "tuPoUIContent/leftContent/phaseGrid/phase" + (i+1) + "/Label"));
            m_LeftSpList.Add(UIHelper.GetChild<UISprite>(go, "tuPoUIContent/leftContent/phaseGrid/phase" + (i+1) + "/Sprite"));

            m_RightLblList.Add(UIHelper.GetChild<UILabel>(go, "tuPoUIContent/rightContent/phaseGrid/phase" + (i+1) + "/Label"));
            m_RightSpList.Add(UIHelper.GetChild<UISprite>(go, "tuPoUIContent/rightContent/phaseGrid/phase" + (i+1) + "/Sprite"));
        }

        m_Mask = UIHelper.GetChild(go, "back/mask");

        // Clicking the mask closes the panel. OnUpArmyPhase removes this handler and
        // FinishShowFeedBack puts it back.
        UIEventListener.Get(m_Mask).onClick = OnClickMask;
        
    }

    public void SetLeftData(EBingFaArmyType type, int rank)
    {
        

        m_LeftBaseData = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankData(type, rank);

        if (m_LeftBaseData != null)
        {
            m_LeftArmyTex.mainTexture = ResourcesManager.Instance.LoadUITexture("bingfa_" + m_LeftBaseData.m_rank);
            m_LeftLblName.text = m_LeftBaseData.m_rankName;
        }

        m_LeftArmyObj.m_SpArmy.spriteName = m_LeftBaseData.m_pictureName;

        m_LeftLblName.color = UIHelper.GetQualityColor(m_LeftBaseData.m_rank-1);


        var list = DataManager.Instance.StrategicsAdvancedContainer.GetPhaseListRange(type, m_LeftBaseData.m_rank);

        // Each row first takes the quality color of its own rank. Rows whose rank is above the
        // current rank are then drawn gray with a black sprite. For example, with current rank 2
        // and list ranks 1 to 4, rows 3 and 4 are gray. Rows past list.Count are not touched and
        // keep what an earlier call wrote.
        for (int i = 0; i < list.Count; i++)
        {
            m_LeftLblList[i].color = UIHelper.GetQualityColor(list[i].m_rank - 1);
            m_LeftSpList[i].color = Color.white;
            m_LeftLblList[i].text = list[i].m_name + UIHelper.GetAttrSpecialStr(list[i].m_attr); 

            if  (m_LeftBaseData.m_rank < list[i].m_rank )
            {
                m_LeftLblList[i].color = Color.gray;
                m_LeftSpList[i].color = Color.black;

            }

        }


        m_LeftArmyObj.ShowEffectRank(rank);
    }

    /// <summary>
    /// Same steps as SetLeftData, applied to the right-hand widgets. Show calls it with the next
    /// rank.
    /// </summary>
    public void SetRightData(EBingFaArmyType type, int rank)
    {
        

        m_RightBaseData = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankData(type, rank);

        if (m_RightBaseData != null)
        {
            m_RightArmyTex.mainTexture = ResourcesManager.Instance.LoadUITexture("bingfa_" + m_RightBaseData.m_rank);
            m_RightLblName.text = m_RightBaseData.m_rankName;
        }

        m_RightArmyObj.m_SpArmy.spriteName = m_RightBaseData.m_pictureName;

        m_RightLblName.color = UIHelper.GetQualityColor(m_RightBaseData.m_rank-1);


        var list = DataManager.Instance.StrategicsAdvancedContainer.GetPhaseListRange(type, m_RightBaseData.m_rank);

        // Rows with a rank above the right side's rank are grayed out, as on the left side.
        for (int i = 0; i < list.Count; i++)
        {
            m_RightLblList[i].color = UIHelper.GetQualityColor(list[i].m_rank - 1);
            m_RightSpList[i].color = Color.white;
            m_RightLblList[i].text = list[i].m_name + UIHelper.GetAttrSpecialStr(list[i].m_attr); 

            if (m_RightBaseData.m_rank < list[i].m_rank)
            {
                m_RightLblList[i].color = Color.gray;
                m_RightSpList[i].color = Color.black;

            }

        }
        
        m_RightArmyObj.ShowEffectRank(rank);
    }

    public void Show(EBingFaArmyType type, int rank)
    {
        Show();

        // The cost is read from the next rank's entry, because that entry's m_consume is what the
        // breakthrough spends.
        var temp = DataManager.Instance.StrategicsAdvancedContainer.GetCurrentRankData(type,rank+1);

        m_TuPoItem.RefreshIcon(temp.m_consume);

        // Field 0 of m_consume is read as the item id and field 2 as the amount needed.
        int itemId = XmlHelper.GetIntValue(temp.m_consume,0);
        int need = XmlHelper.GetIntValue(temp.m_consume, 2);
        
        int has = GamePlayer.Instance.GetItemManager().GetItemCount(itemId);
        m_LblItemNum.text = "(" + has + "/" + need + ")";
        // For example, has 3 and need 5 gives "(3/5)" in red; has 5 gives green.
        m_LblItemNum.color = (has >= need) ? Color.green : Color.red;


        m_ViewObj.m_LeftArmy.HideEffects();
        SetLeftData(type,rank);
        SetRightData(type,rank + 1);
        // OnUpArmyPhase faded the main content to 0.05 and FinishFadeHideMainContent turned it
        // off. These lines restore both states, and the alpha of the left model's widget, before
        // the panel is shown again.
        m_MainContent.GetComponent<UIWidget>().alpha = 1f;
        m_LeftArmyObj.SetUIWidgetAlpha(1f);
        m_MainContent.SetActive(true);
    }

    void OnClickTuPo()
    {
        // The army type comes from the left side's data, which is the rank being upgraded.
        GamePlayer.Instance.GetBingFaManager().ReqArmyUp((EBingFaArmyType)m_LeftBaseData.m_armyType);
    }

    public void OnUpArmyPhase()
    {
        m_IsTween = true;

        // Removes any earlier TweenAlpha so the new fade starts from 1.
        if (m_MainContent.GetComponent<TweenAlpha>() != null)
        {
            GameObject.DestroyImmediate(m_MainContent.GetComponent<TweenAlpha>());
        }

        var alpha = m_MainContent.AddComponent<TweenAlpha>();
        alpha.duration = 0.5f;
        alpha.from = 1f;
        alpha.to = 0.05f;
        m_RightArmyObj.FadeOut(0.5f);

        if (m_LeftArmyObj.m_GameObject.GetComponent<TweenPosition>())
        {
            GameObject.DestroyImmediate(m_LeftArmyObj.m_GameObject.GetComponent<TweenPosition>());
        }

        var pos = m_LeftArmyObj.m_GameObject.AddComponent<TweenPosition>();
        // The left model snaps to (-270, -20) before tweening to (0, -20), so every run starts
        // from the same place. Hide also puts it back there.
        pos.transform.localPosition = new Vector3(-270, -20, 0);
        pos.from = pos.transform.localPosition;
        pos.to = new Vector3(0, -20, 0);
        pos.duration = 0.7f;
        // The position tween lasts 0.7 s, longer than the 0.5 s alpha fade, so it is the one that
        // moves the chain on.
        EventDelegate.Add(pos.onFinished, FinishFadeHideMainContent);

        // The feedback is filled with the new rank (rank + 1) now, while the panel is still
        // hidden.
        m_FeedBack.RefreshData((EBingFaArmyType)m_LeftBaseData.m_armyType, m_LeftBaseData.m_rank+1);

        // Removing the mask handler stops the panel from being closed in the middle of the
        // animation.
        UIEventListener.Get(m_Mask).onClick = null;
        AudioManager.Instance.Play2DSound("Sound_130037");
    }

    void FinishFadeHideMainContent()
    {
        m_MainContent.SetActive(false);

        if (m_MainContent.GetComponent<TweenAlpha>() != null)
        {
            GameObject.DestroyImmediate(m_MainContent.GetComponent<TweenAlpha>());
        }

        m_LeftArmyObj.PlayUpEffect();

        // Both timers run in real time. The 0.8 s special effect fires before the 2 s step that
        // shows the feedback.
        TimerManager.Instance.AddRealTimer("BingFaUpEffect", 2f, FinishPlayUpEffect);

        TimerManager.Instance.AddRealTimer("BingFaSpecailUpEffect", 0.8f, PlaySpecialUpEffect);
        AudioManager.Instance.Play2DSound("Sound_130038");
    }

    void PlaySpecialUpEffect()
    {
        // Passes the rank just reached, not the one shown on the left.
        m_ViewObj.OnUpEffect(m_LeftBaseData.m_rank + 1);
    }

    void FinishPlayUpEffect()
    {
        m_FeedBack.Show();
        m_LeftArmyObj.FadeOut(0.5f);
        m_LeftArmyObj.FadeUIWidgetOut(0.5f);
        m_LeftArmyObj.HideUpEffect();

        // Show left the feedback at alpha 0; after the old tween is removed, the new one raises it
        // from 0.01 to 1 over 0.8 s.
        if (m_FeedBack.m_GameObject.GetComponent<TweenAlpha>() != null)
        {
            GameObject.DestroyImmediate(m_FeedBack.m_GameObject.GetComponent<TweenAlpha>());
        }

        m_FeedBack.m_ArmyObj.FadeIn(0.8f);

        var alpha = m_FeedBack.m_GameObject.AddComponent<TweenAlpha>();
        alpha.from = 0.01f;
        alpha.to = 1f;
        alpha.duration = 0.8f;
        EventDelegate.Add(alpha.onFinished, FinishShowFeedBack);
    }

    void FinishShowFeedBack()
    {
        // Closing by mask is possible again only after the whole chain has finished.
        UIEventListener.Get(m_Mask).onClick = OnClickMask;
        m_IsTween = false;
    }

    void OnClickMask(GameObject go)
    {
        Hide();
    }

    public void Hide()
    {
        m_GameObject.SetActive(false);

        // Shows the view's left army effect again for its stored rank, undoing the HideEffects
        // call that Show made.
        m_ViewObj.m_LeftArmy.ShowEffectRank(m_ViewObj.m_LeftArmy.m_BaseData.m_rank);

        m_LeftArmyObj.m_GameObject.transform.localPosition = new Vector3(-270, -20, 0);
        // Leaves the feedback almost transparent so the next reveal fades in from near zero.
        m_FeedBack.m_GameObject.GetComponent<UIWidget>().alpha = 0.01f;
        m_FeedBack.Hide();

        m_ViewObj.HideEffect();
        m_LeftArmyObj.HideUpEffect();

        m_IsShow = false;
    }


    public bool m_IsShow;

    /// <summary>
    /// Turns the panel on and hides the view's left army effects so they don't overlap the panel's
    /// own models.
    /// </summary>
    public void Show()
    {
        m_GameObject.SetActive(true);
        m_ViewObj.m_LeftArmy.HideEffects();
        m_IsShow = true;
    }

}
