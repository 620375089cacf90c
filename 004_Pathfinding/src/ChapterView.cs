/*
 * Drives a chapter map that pages between chapters in either normal or elite mode, using two
 * reused page objects in a wrapping scroll grid. OnShow reads the player's highest reachable
 * normal and elite levels. ShowNormalMode or ShowEliteMode then turns the chosen level into a
 * chapter id, wrapIndex, sets the grid's index range relative to it and fills the centered and
 * side pages. As the grid scrolls, RefreshChapterData refills pages with wrapIndex plus their
 * offset, and OnCenterChapter updates the current chapter, title, arrows and star prize. The arrow
 * buttons spring the scroll panel one item width, and hiding the view returns to the city scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChapterView : IView
{
    /// <summary>
    /// Maps each of the two grid children, named 0 and 1, to its ChapterObj. It is keyed by
    /// GameObject because the wrap and center callbacks report GameObjects.
    /// </summary>
    Dictionary<GameObject, ChapterObj> m_ChapterDic;
    private GameObject MapsPanel;
    private UIScrollView mapScrollView;
    UIWrapContentChapterView uiWC;
    UICenterOnChild centerChild;
    public GameObject levelTemplate;
    GameObject leftPage;
    GameObject rightPage;
    GameObject pageObj;
    UIButton btnClose;

    ChapterObj currentChapterObj;

    UIButton btnNormal;
    UIButton btnElite;

    UILabel lblChapterName;
    SpringPanel sp;
    /// <summary>
    /// X scale of the grid, multiplied by itemSize to get the scroll distance of one page; it is
    /// re-read before each page move.
    /// </summary>
    float scaleQT = 1.0f;

    UISprite spBtnType;

    //章节星级奖励
    GameObject starPrizeObj;
    ChapterStarPrize cStarPrize;

    /// <summary>
    /// Highest reachable normal level id and the level id the normal map opens on; the elite pair
    /// below plays the same roles for elite mode.
    /// </summary>
    int maxPveId = 0;
    int setPveId = 0;

    int maxEliteId = 0;
    int setEliteId = 0;

    /// <summary>
    /// Chapter id of the page centered when the mode was last shown; grid indices are offsets from
    /// it.
    /// </summary>
    int wrapIndex = 0;

    protected override void Init()
    {
        m_ChapterDic = new Dictionary<GameObject, ChapterObj>();
        InitNGUI();
        AddLogicEventListener( LogicEventType.GamePlayer_EneryChange );
        AddLogicEventListener( LogicEventType.ChapterStarAward );
        AddLogicEventListener(LogicEventType.OpenLevelInfoView);
        AddLogicEventListener(LogicEventType.CloseLevelInfoView);
    }

    void InitNGUI()
    {
        MapsPanel = GetChild( "ChapterPanel" );
        mapScrollView = MapsPanel.GetComponent<UIScrollView>();

        uiWC = GetChild<UIWrapContentChapterView>("ChapterPanel/UIGrid");
        levelTemplate = GetChild( "levelTemplate" );
        leftPage = GetChild( "UpPanel/PageObj/left" );
        rightPage = GetChild( "UpPanel/PageObj/right" );
        pageObj = GetChild( "UpPanel/PageObj" );
        // The page arrows use assignment rather than +=, so each replaces any earlier click
        // handler on that object.
        UIEventListener.Get( leftPage ).onClick = OnClickLeftPage;
        UIEventListener.Get( rightPage ).onClick = OnClickRightPage;

        starPrizeObj = GetChild( "UpPanel/starPrizeObj" );
        cStarPrize = new ChapterStarPrize( starPrizeObj );

        centerChild = uiWC.GetComponent<UICenterOnChild>();
        // The grid's centering callback is where the current chapter, title, arrows and star prize
        // are updated after any scroll.
        centerChild.onCenter = OnCenterChapter;

        btnClose = GetChild<UIButton>( "UpPanel/btnClose" );
        EventDelegate.Add( btnClose.onClick, Hide );
        lblChapterName = GetChild<UILabel>( "UpPanel/lblCptName" );

        // The SpringPanel is added once here and reused by both arrow buttons to animate the
        // scroll by one page.
        sp = mapScrollView.gameObject.AddComponent<SpringPanel>();
        sp.onFinished = OnFinishSpring;

        // Only two page objects exist. The wrap content recycles them, and RefreshChapterData
        // gives them new chapters.
        for ( int i = 0; i < 2; ++i )
        {
            GameObject go = GetChild( "ChapterPanel/UIGrid/" + i );
            m_ChapterDic[go] = new ChapterObj( go, this );
        }
        uiWC.onInitializeItem = RefreshChapterData;

        btnNormal = GetChild<UIButton>("UpPanel/Type/btnNormal");
        EventDelegate.Add( btnNormal.onClick, OnClickNormal );
        btnElite = GetChild<UIButton>("UpPanel/Type/btnElite");
        EventDelegate.Add( btnElite.onClick, OnClickElite );
    }

    /// <summary>
    /// Called by the wrap content when it repositions a page. realIndex is an offset from wrapIndex
    /// because minIndex and maxIndex were set relative to it. For example, wrapIndex 3 with
    /// realIndex -1 fills the page with chapter 2. Both chapter types use the same formula.
    /// </summary>
    void RefreshChapterData( GameObject go, int index, int realIndex )
    {
        ChapterObj chapterObj = m_ChapterDic[go];

        if( GamePlayer.Instance.GetPveLevelManager().chapterType == EChapterType.Normal)
        {
            chapterObj.Refresh( wrapIndex + realIndex );
        }
        else
        {
            chapterObj.Refresh( wrapIndex + realIndex );
        }
    }

    protected override void OnShow()
    {
        // Limits are re-read on each show so that progress made while hidden is reflected;
        // OnShowMap relies on them.
        maxPveId = GamePlayer.Instance.GetTaskManager().GetMaxLimitLevel();
        maxEliteId = GamePlayer.Instance.GetPveLevelManager().currentEliteID;
        OnShowMap();
        scaleQT = uiWC.transform.localScale.x;
        // When the level view is requested it opens on top; otherwise the elite button is passed
        // to the guide event.
        if (GamePlayer.Instance.GetPveLevelManager().isShowLevelView)
        {
            GUIManager.Instance.ShowView<LevelInfoView>();
        }
        else
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ChapterViewBtnType", btnElite.gameObject);
        }
    }

    public override EscapeState OnEscape()
    {
        Hide();

        return EscapeState.Hide;
    }

    protected override void OnHide()
    {
        base.OnHide();
        // Closing the chapter map always returns to the city scene.
        GamePlayer.Instance.GetSceneManager().BackCityScene();
    }

    void OnShowMap()
    {
        // The elite button accepts clicks only once CurrentPveID is 21 or more. Elite mode is
        // shown only when the stored chapter type is Elite and the EliteLevel function is open.
        // Every other case resets the type to Normal, so the stored type matches the mode shown.
        if( GamePlayer.Instance.GetPveLevelManager().CurrentPveID < 21 )
        {
            btnElite.collider.enabled = false;
        }
        else
        {
            btnElite.collider.enabled = true;
        }
        if (GamePlayer.Instance.GetPveLevelManager().chapterType == EChapterType.Elite)
        {
            if( GamePlayer.Instance.GetFunctionManager().IsOpen( FUNCTION_ID.EliteLevel ) )
            {
                ShowEliteMode();
            }
            else
            {
                GamePlayer.Instance.GetPveLevelManager().chapterType = EChapterType.Normal;
                ShowNormalMode();
            }
        }
        else
        {
            GamePlayer.Instance.GetPveLevelManager().chapterType = EChapterType.Normal;
            ShowNormalMode();
        }
    }

    void ShowNormalMode()
    {
        // A pending CurrentSetID is used only when it is nonzero and below 1000000; otherwise the
        // map opens on CurrentPveID. Either way the result is clamped to maxPveId, so the map
        // never opens past the highest reachable level.
        if( GamePlayer.Instance.GetPveLevelManager().CurrentSetID != 0 && GamePlayer.Instance.GetPveLevelManager().CurrentSetID < 1000000 )
        {
            setPveId = GamePlayer.Instance.GetPveLevelManager().CurrentSetID;
        }
        else
        {
            setPveId = GamePlayer.Instance.GetPveLevelManager().CurrentPveID;
        }

        if( setPveId > maxPveId )
        {
            setPveId = maxPveId;
        }

        // Both the last chapter and the start chapter are capped at GetChapterLimit, which keeps
        // the grid within the allowed chapters.
        int maxIndex = DataManager.Instance.LevelDescContainer.GetChapterId( maxPveId );

        if (maxIndex > VersionDifferenceConstantManager.Instance.GetChapterLimit())
        {
            maxIndex = VersionDifferenceConstantManager.Instance.GetChapterLimit();
        }

        wrapIndex = DataManager.Instance.LevelDescContainer.GetChapterId( setPveId );

        if (wrapIndex > VersionDifferenceConstantManager.Instance.GetChapterLimit())
        {
            wrapIndex = VersionDifferenceConstantManager.Instance.GetChapterLimit();
        }

        // The index range is relative to wrapIndex. For example, wrapIndex 3 and maxIndex 5 give
        // minIndex -2 and maxIndex 2, so the offsets reach chapters 1 to 5.
        uiWC.minIndex = 1 - wrapIndex;
        uiWC.maxIndex = maxIndex - wrapIndex;

        // With a single chapter, scrolling is turned off. The first chapter uses the right-side
        // reset layout and any other chapter the left-side one.
        mapScrollView.enabled = maxIndex != 1 ? true : false;
        if( wrapIndex == 1 )
        {
            uiWC.ResetToRightPositions();
        }
        else
        {
            uiWC.ResetToLeftPositions();
        }
        // After the reset, the page at local x 0 is the centered one: it gets wrapIndex, refreshes
        // its arrows and star prize, and becomes currentChapterObj. A page to the right gets
        // wrapIndex + 1 and one to the left gets wrapIndex - 1.
        foreach( ChapterObj chapterObj in m_ChapterDic.Values )
        {
            if( chapterObj._cacheObj.transform.localPosition.x == 0 )
            {
                chapterObj.Refresh( wrapIndex );
                chapterObj.RefreshPageBtns();
                cStarPrize.RefreshChapterPrize( wrapIndex );
                currentChapterObj = chapterObj;
            }
            else if( chapterObj._cacheObj.transform.localPosition.x > 0 )
            {
                chapterObj.Refresh( wrapIndex + 1 );
            }
            else
            {
                chapterObj.Refresh( wrapIndex - 1 );
            }
        }
        // The pending set id is consumed here, so the next show falls back to CurrentPveID unless
        // it is set again.
        GamePlayer.Instance.GetPveLevelManager().CurrentSetID = 0;

        ChapterDesc chapterDesc = DataManager.Instance.ChapterDescContainer.GetChapterData( wrapIndex );
        if( chapterDesc == null )
        {
            Debuger.Log( "Chapter Data : " + wrapIndex + " is null" );
        }
        lblChapterName.text = chapterDesc.m_name;

        SetBtnType( EChapterType.Normal );
    }

    void ShowEliteMode()
    {
        // Elite mode takes a pending CurrentSetID only when it is above 1000000, otherwise
        // currentEliteID. Unlike normal mode, neither the start chapter nor the last chapter is
        // clamped or capped.
        if( GamePlayer.Instance.GetPveLevelManager().CurrentSetID != 0 && GamePlayer.Instance.GetPveLevelManager().CurrentSetID > 1000000 )
        {
            setEliteId = GamePlayer.Instance.GetPveLevelManager().CurrentSetID;
        }
        else
        {
            setEliteId = GamePlayer.Instance.GetPveLevelManager().currentEliteID;
        }

        int maxIndex = DataManager.Instance.LevelDescContainer.GetEliteChapterId( maxEliteId );

        wrapIndex = DataManager.Instance.LevelDescContainer.GetEliteChapterId( setEliteId );

        uiWC.maxIndex = maxIndex - wrapIndex;
        // Elite chapter ids are compared with 100001 as the first chapter, so 100000 is added back
        // to the lower bound. For example, wrapIndex 100003 gives minIndex 1 - 100003 + 100000 =
        // -2, which reaches 100001.
        uiWC.minIndex = 1 - wrapIndex + 100000;
        mapScrollView.enabled = maxIndex != 100001 ? true : false;
        if( wrapIndex == 100001 )
        {
            uiWC.ResetToRightPositions();
        }
        else
        {
            uiWC.ResetToLeftPositions();
        }
        foreach( ChapterObj chapterObj in m_ChapterDic.Values )
        {
            if( chapterObj._cacheObj.transform.localPosition.x == 0 )
            {
                chapterObj.Refresh( wrapIndex );
                chapterObj.RefreshPageBtns();
                cStarPrize.RefreshChapterPrize( wrapIndex );
                currentChapterObj = chapterObj;
            }
            else if( chapterObj._cacheObj.transform.localPosition.x > 0 )
            {
                chapterObj.Refresh( wrapIndex + 1 );
            }
            else
            {
                chapterObj.Refresh( wrapIndex - 1 );
            }
        }
        GamePlayer.Instance.GetPveLevelManager().CurrentSetID = 0;
        ChapterDesc chapterDesc = DataManager.Instance.ChapterDescContainer.GetChapterData( wrapIndex );
        if( chapterDesc == null )
        {
            Debuger.Log( "Elite Chapter ID : " + wrapIndex + " is null" );
        }
        lblChapterName.text = chapterDesc.m_name;

        SetBtnType( EChapterType.Elite );
    }


    public override void OnReceiveLogicEvent(EventPackage package)
    {
        base.OnReceiveLogicEvent(package);
        // While guide 10904 is running, an opened level view is hidden again. Otherwise the page
        // arrows and the star prize are hidden while the level view is open and shown again when
        // it closes.
        if (package.EventType == LogicEventType.OpenLevelInfoView)
        {
            if (GamePlayer.Instance.GetGuideManager().IsRunningGuide && GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10904)
            {
                GUIManager.Instance.HideView<LevelInfoView>();
            }
            else
            {
                pageObj.SetActive(false);
                starPrizeObj.SetActive(false);
            }
        }
        else if (package.EventType == LogicEventType.CloseLevelInfoView)
        {
            starPrizeObj.SetActive(true);
            pageObj.SetActive(true);
        }else if (package.EventType == LogicEventType.ChapterStarAward)
        {
            // A claimed star award refreshes the prize panel for the centered chapter, notifies
            // the guide and plays a sound.
            cStarPrize.RefreshChapterPrize(currentChapterObj.dataDesc.m_id);
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "FinishLevelStarPrize");
            AudioManager.Instance.Play2DSound("Sound_130020");
        }
    }

    void OnCenterChapter( GameObject go )
    {
        // Re-enables the arrow colliders that OnClickLeftPage and OnClickRightPage turn off, once
        // a page is centered. Page buttons are refreshed before the null check, but a page without
        // chapter data leaves the title and star prize as they were.
        leftPage.collider.enabled = true;
        rightPage.collider.enabled = true;

        currentChapterObj = m_ChapterDic[go];
        currentChapterObj.RefreshPageBtns();
        if( currentChapterObj.dataDesc == null )
        {
            return;
        }
        lblChapterName.text = currentChapterObj.dataDesc.m_name;
        currentChapterObj.CheckGuideLevel();

        cStarPrize.RefreshChapterPrize( currentChapterObj.dataDesc.m_id );
    }

    /// <summary>
    /// Both arrows are hidden while the player's current level is still in the first chapter (1, or
    /// 100001 for elite). Otherwise the left arrow is hidden on the first chapter and the right
    /// arrow on the chapter holding the highest reachable level, and chapters in between show both.
    /// Missing data for the highest level is only logged.
    /// </summary>
    public void RefreshPageBtn( int nowChapter )
    {
        if( GamePlayer.Instance.GetPveLevelManager().chapterType == EChapterType.Normal )
        {
            if( DataManager.Instance.LevelDescContainer.GetData( maxPveId ) == null )
            {
                Debuger.LogWarning( "maxPveId : " + maxPveId + "    level data is null" );
            }
            if( DataManager.Instance.LevelDescContainer.GetChapterId( GamePlayer.Instance.GetPveLevelManager().CurrentPveID ) == 1 )
            {
                leftPage.SetActive( false );
                rightPage.SetActive( false );
            }
            else
            {
                if( nowChapter == 1 )
                {
                    leftPage.SetActive( false );
                    rightPage.SetActive( true );
                }
                else if( nowChapter == DataManager.Instance.LevelDescContainer.GetChapterId( maxPveId ) )
                {
                    leftPage.SetActive( true );
                    rightPage.SetActive( false );
                }
                else
                {
                    leftPage.SetActive( true );
                    rightPage.SetActive( true );
                }
            }
        }
        else
        {
            if( DataManager.Instance.LevelDescContainer.GetData( maxEliteId ) == null )
            {
                Debuger.LogWarning( "maxEliteId : " + maxEliteId + "    level data is null" );
            }
            if( DataManager.Instance.LevelDescContainer.GetEliteChapterId( GamePlayer.Instance.GetPveLevelManager().currentEliteID ) == 100001 )
            {
                leftPage.SetActive( false );
                rightPage.SetActive( false );
            }
            else
            {
                if( nowChapter == 100001 )
                {
                    leftPage.SetActive( false );
                    rightPage.SetActive( true );
                }
                else if( nowChapter == DataManager.Instance.LevelDescContainer.GetEliteChapterId( maxEliteId ) )
                {
                    leftPage.SetActive( true );
                    rightPage.SetActive( false );
                }
                else
                {
                    leftPage.SetActive( true );
                    rightPage.SetActive( true );
                }
            }
        }
    }

    void OnClickLeftPage(GameObject go)
    {
        if (currentChapterObj == null ||
            currentChapterObj.dataDesc == null)
        {
            return;
        }
        // Moves back one page only when the current chapter id is above 1 and the other page holds
        // a different chapter; the loop is only that check and breaks on the first match.
        if (currentChapterObj.dataDesc.m_id > 1)
        {
            foreach (ChapterObj chapterObj in m_ChapterDic.Values)
            {
                if (chapterObj.dataDesc.m_id != currentChapterObj.dataDesc.m_id)
                {
                    scaleQT = uiWC.transform.localScale.x;
                    // Springs the panel by +itemSize * scale on x; for example, itemSize 600 and
                    // scale 0.8 move it 480 units. Both arrows stay disabled until OnCenterChapter
                    // re-enables them, so moves do not stack.
                    sp.target = mapScrollView.transform.localPosition + new Vector3(uiWC.itemSize * scaleQT, 0f, 0f);
                    sp.onFinished = OnFinishSpring;
                    sp.strength = 20f;
                    sp.enabled = true;
                    leftPage.collider.enabled = false;
                    rightPage.collider.enabled = false;
                    break;
                }
            }
        }
    }

    void OnClickRightPage(GameObject go)
    {
        if (currentChapterObj == null ||
            currentChapterObj.dataDesc == null)
        {
            return;
        }

        // The normal limit is re-read from the task manager at click time, while elite mode uses
        // the maxEliteId stored at show.
        int tmpMaxPveId = GamePlayer.Instance.GetTaskManager().GetMaxLimitLevel();

        int tmpMaxChapter = GamePlayer.Instance.GetPveLevelManager().chapterType == EChapterType.Elite
            ? DataManager.Instance.LevelDescContainer.GetEliteChapterId(maxEliteId)
            : DataManager.Instance.LevelDescContainer.GetChapterId(tmpMaxPveId);

        // Moves forward only while the current chapter is below the last reachable one, with the
        // same other-page check as the left arrow.
        if (currentChapterObj.dataDesc.m_id < tmpMaxChapter)
        {
            foreach (ChapterObj chapterObj in m_ChapterDic.Values)
            {
                if (chapterObj.dataDesc.m_id != currentChapterObj.dataDesc.m_id)
                {
                    scaleQT = uiWC.transform.localScale.x;
                    // Same spring as the left arrow with the sign flipped, so the content moves
                    // left by one item width.
                    sp.target = mapScrollView.transform.localPosition + new Vector3(-uiWC.itemSize * scaleQT, 0f, 0f);
                    sp.onFinished = OnFinishSpring;
                    sp.strength = 20f;
                    sp.enabled = true;
                    leftPage.collider.enabled = false;
                    rightPage.collider.enabled = false;
                    break;
                }
            }
        }
    }

    void OnFinishSpring()
    {
        // Called when a spring ends. The Unity null check skips Press(false) if the scroll view
        // has been destroyed.
        if (mapScrollView)
        {
            mapScrollView.Press(false);
        }
    }

    void OnClickNormal()
    {
        AudioManager.Instance.Play2DSound( "Sound_130029" );
        // Clicking the tab that is already active only plays the sound. Switching rebuilds the map
        // in the new mode before CheckGuideLevel runs, so the guide check sees the newly centered
        // chapter.
        if ( GamePlayer.Instance.GetPveLevelManager().chapterType == EChapterType.Elite )
        {
            GamePlayer.Instance.GetPveLevelManager().chapterType = EChapterType.Normal;
            ShowNormalMode();
            currentChapterObj.CheckGuideLevel();
            SetBtnType(EChapterType.Normal);
        }

    }

    void OnClickElite()
    {
        AudioManager.Instance.Play2DSound( "Sound_130029" );
        if ( GamePlayer.Instance.GetPveLevelManager().chapterType == EChapterType.Normal )
        {
            // At CurrentPveID 20 or lower this only logs and the switch still happens; it is the
            // button's collider, disabled in OnShowMap, that blocks clicks there.
            if (GamePlayer.Instance.GetPveLevelManager().CurrentPveID <= 20)
            {
                Debuger.Log("Elite Mode Will Open Over Level 20");
            }
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "ClickEliteFB");
			GamePlayer.Instance.GetPveLevelManager().chapterType = EChapterType.Elite;
			ShowEliteMode();
			currentChapterObj.CheckGuideLevel();
			SetBtnType(EChapterType.Elite);
		}
    }

	/// <summary>
	/// Styles the active tab white with the Normal state, its child Sprite shown and width 96. The
	/// other tab is styled black with the Disabled state, its Sprite hidden and width 80.
	/// </summary>
	void SetBtnType(EChapterType type)
	{
		if (type == EChapterType.Normal)
		{
			btnNormal.defaultColor = Color.white;
			btnNormal.hover = Color.white;
			btnNormal.pressed = Color.white;
			btnNormal.disabledColor = Color.black;
			btnElite.defaultColor = Color.black;
			btnElite.hover = Color.black;
			btnElite.pressed = Color.black;
			btnElite.disabledColor = Color.black;
			btnNormal.SetState(UIButtonColor.State.Normal, true);
			btnElite.SetState(UIButtonColor.State.Disabled, true);
			
			btnElite.transform.Find("Sprite").gameObject.SetActive(false);
			btnNormal.transform.Find("Sprite").gameObject.SetActive(true);
			
			btnNormal.GetComponent<UISprite>().SetDimensions(96, 1);
			btnElite.GetComponent<UISprite>().SetDimensions(80, 1);
		}
		else
		{
			btnNormal.defaultColor = Color.black;
			btnNormal.hover = Color.black;
			btnNormal.pressed = Color.black;
			btnNormal.disabledColor = Color.black;
			btnElite.defaultColor = Color.white;
			btnElite.hover = Color.white;
			btnElite.pressed = Color.white;
			btnElite.disabledColor = Color.black;
			btnElite.SetState(UIButtonColor.State.Normal, true);
			btnNormal.SetState(UIButtonColor.State.Disabled, true);
			
			btnElite.transform.Find("Sprite").gameObject.SetActive(true);
			btnNormal.transform.Find("Sprite").gameObject.SetActive(false);
			
			btnNormal.GetComponent<UISprite>().SetDimensions(80, 1);
			btnElite.GetComponent<UISprite>().SetDimensions(96, 1);
		}
	}

}
