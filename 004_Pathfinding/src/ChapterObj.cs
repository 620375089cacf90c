/*
 * Fills one chapter map page. The constructor clones ten level nodes from the view's template and
 * collects the nine arrows that join neighbouring nodes. Refresh then loads the chapter data by
 * id, sets the title and lays out the nodes. Each ChapterLevelObj places itself from its level
 * data, decides whether it is visible against a progress limit, draws up to three stars and turns
 * the arrow from the previous node toward itself. The chapter also passes page-button refreshes to
 * its ChapterView and, in CheckGuideLevel, sends guide events for particular level ids and star
 * results.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChapterObj
{
    private int chapterId;
    public GameObject _cacheObj;
    public ChapterDesc dataDesc;
    private UITexture mapBack;
    private Transform levelParent;
    private GameObject levelTemplate;
    private UILabel lblName;
    private List<ChapterLevelObj> levelList = new List<ChapterLevelObj>();
    private List<GameObject> arrowList = new List<GameObject>();
    public ChapterView superView;

    public ChapterObj(GameObject go, ChapterView view)
    {
        _cacheObj = go;
        superView = view;
        levelParent = UIHelper.GetChild(_cacheObj, "levels").transform;
        levelTemplate = view.levelTemplate;
        lblName = UIHelper.GetChild<UILabel>(_cacheObj, "lblCptName");
        // Ten nodes and nine arrows are built once. arrowList[k] joins node k to node k+1, so an
        // arrow's index is always its node's index minus one. A chapter with more than ten levels
        // shows only its first ten.
        for (int i = 0; i < 10; i++)
        {
            GameObject cloneObject = NGUITools.AddChild(levelParent.gameObject, levelTemplate);
            levelList.Add(new ChapterLevelObj(cloneObject));
            if (i > 0)
            {
                arrowList.Add(UIHelper.GetChild(_cacheObj, "arrows/arrow" + i));
            }
        }
    }

    public void Refresh(int id)
    {
        chapterId = id;
        // With no chapter data the method stops after storing the id, so the title and nodes keep
        // whatever the previous chapter set.
        dataDesc = DataManager.Instance.ChapterDescContainer.GetChapterData(id);
        if (null == dataDesc)
        {
            return;
        }
        lblName.text = DataManager.Instance.ChapterDescContainer.GetName(id);
        RefreshLevels();
    }

    private void RefreshLevels()
    {
        // The limit depends on chapter type: the original line uses CurrentPveID and any other
        // type uses currentEliteID. Levels with an id above the limit are hidden here.
        int maxID = 0;
        if ((int)GamePlayer.Instance.GetPveLevelManager().chapterType == (int)PVEType.PVE_ORGINAL)
        {
            maxID = GamePlayer.Instance.GetPveLevelManager().CurrentPveID;
        }
        else
        {
            maxID = GamePlayer.Instance.GetPveLevelManager().currentEliteID;
        }
        int[] levelIDList = dataDesc.m_levelList;
        // Nodes past the chapter's level count are not given new data; they and their arrows are
        // hidden and SetLevelStars is skipped for them.
        for (int i = 0; i < levelList.Count; ++i)
        {
            ChapterLevelObj levelObj = levelList[i];
            if (i < levelIDList.Length)
            {
                levelObj.RefreshLevelData(levelIDList[i]);
                // This visibility is only provisional. SetLevelStars below runs for every in-range
                // node and repeats the check with its own limit, so its Hide or Show is the one
                // that stays.
                if (levelIDList[i] > maxID)
                {
                    levelObj.Hide();
                }
                else
                {
                    levelObj.Show();
                }
            }
            else
            {
                levelObj.Hide();
                if (i > 0)
                {
                    arrowList[i - 1].SetActive(false);
                }
                continue;
            }
            // The first node has no predecessor, so it gets a null transform and a null arrow, and
            // SetLevelStars draws no arrow for it.
            GameObject curArrow = null;
            Transform lastT = null;
            if (i > 0)
            {
                curArrow = arrowList[i - 1];
                lastT = levelList[i - 1]._cacheObj.transform;
            }
            levelObj.SetLevelStars(lastT, curArrow);
        }
    }

    public void RefreshPageBtns()
    {
        // Uses the id stored by the last Refresh call, even when that call found no chapter data.
        superView.RefreshPageBtn(chapterId);
    }

    public void CheckGuideLevel()
    {
        GameObject guideLevel = null;
        // Walks all ten nodes, hidden ones included; their levelId holds whatever the last
        // RefreshLevelData assigned. Level 1 and level 1000001 each send the click guide event
        // only while the guide manager reports the matching running guide id.
        for (int i = 0; i < levelList.Count; i++)
        {
            int id = levelList[i].levelId;
            if (id == 1)
            {
                if(GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10004)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnCliclLevel", levelList[i]._cacheObj);
                }
                
            }
            else if(id == 1000001)
            {
                if (GamePlayer.Instance.GetGuideManager().GetCurrentRunGuideId() == 10170)
                {
                    LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "OnCliclLevel", levelList[i]._cacheObj);
                }
            }

            // Overwritten on every match, so guideLevel ends as the last three-star node in list
            // order, and only in original-type chapters. If any node matched, one event is sent
            // after the loop.
            if (GamePlayer.Instance.GetPveLevelManager().GetStarNum(levelList[i].levelId) == 3 && 
                (int)GamePlayer.Instance.GetPveLevelManager().chapterType == (int)PVEType.PVE_ORGINAL)
            {
                guideLevel = levelList[i]._cacheObj;          
            }
        }
        if (guideLevel != null)
        {
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "SaoDangLevel", guideLevel);
        }
    }
}


/// <summary>
/// Wraps one cloned level node. levelId and levelData stay unset until RefreshLevelData runs, and
/// both the click handler and SetLevelStars read levelData, so that call must come first.
/// </summary>
public class ChapterLevelObj
{
    public GameObject _cacheObj;
    private LevelDesc levelData;
    public int levelId;
    private UISprite spIcon;
    private UILabel lblName;
    private GameObject taskSign;
    private GameObject starObj;
    private List<UISprite> starsList = new List<UISprite>();

    public ChapterLevelObj(GameObject go)
    {
        _cacheObj = go;
        spIcon = UIHelper.GetChild<UISprite>(_cacheObj, "levelSprite");
        lblName = UIHelper.GetChild<UILabel>(_cacheObj, "lblName");
        taskSign = UIHelper.GetChild(_cacheObj, "TaskSign");
        starObj = UIHelper.GetChild(_cacheObj, "stars");
        for (int i = 0; i < 3; i++)
        {
            starsList.Add(UIHelper.GetChild<UISprite>(_cacheObj, "stars/star" + (i + 1)));
        }
        // Nodes are drawn at 80% size; the icon sprite inside gets its own 70% scale on every
        // refresh.
        _cacheObj.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        UIEventListener.Get(_cacheObj).onClick = OnClickLevel;
    }

    private void OnClickLevel(GameObject go)
    {
        // The guide event goes out before the id is stored and the level view opens.
        int id = levelData.m_id;
        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, 
                                                     "OnFinishClickLevel", id);

        ShowLevelView(id);
    }
    //show level first view
    private void ShowLevelView(int levelID)
    {
        // Stores the clicked id on the level manager before the view is shown.
        GamePlayer.Instance.GetPveLevelManager().SetClickLevelId(levelID);
        GUIManager.Instance.ShowView<LevelInfoView>();
    }

    public void RefreshLevelData(int id)
    {
        levelId = id;
        levelData = DataManager.Instance.LevelDescContainer.GetData(levelId);
        // Node position comes from the level data, so both the node layout and the arrows between
        // nodes follow the data table.
        _cacheObj.transform.localPosition = levelData.m_modelPoint;
        spIcon.spriteName = levelData.m_modelRes;
        spIcon.MakePixelPerfect();
        spIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
        lblName.text = levelData.m_name;
        // The task marker shows only on the node whose id equals the task manager's max limit
        // level.
        taskSign.gameObject.SetActive(id == GamePlayer.Instance.GetTaskManager().GetMaxLimitLevel());
    }

    public void SetLevelStars(Transform lastT, GameObject arrow)
    {
        // For original chapters this limit is the task manager's max limit level, not the
        // CurrentPveID used in RefreshLevels; elite chapters use currentEliteID in both places.
        int maxID = 0;
        if ((int)GamePlayer.Instance.GetPveLevelManager().chapterType == (int)PVEType.PVE_ORGINAL)
        {
            maxID = GamePlayer.Instance.GetTaskManager().GetMaxLimitLevel();
        }
        else
        {
            maxID = GamePlayer.Instance.GetPveLevelManager().currentEliteID;
        }
        if (levelData.m_id > maxID)
        {
            Hide();
            if (arrow != null)
            {
                arrow.SetActive(false);
            }
            return;
        }
        Show();
        // Example: num 2 makes star1 and star2 full and star3 empty. num 0 hides the whole star
        // group, and any value of 3 or more fills all three.
        int num = GamePlayer.Instance.GetPveLevelManager().GetStarNum(levelData.m_id);
        starObj.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            if (i < num)
            {
                starsList[i].spriteName = "iconStar_full";
            }
            else
            {
                starsList[i].spriteName = "iconStar_empty";
            }
        }
        if (num == 0)
        {
            starObj.SetActive(false);
        }
        // lastT is read only inside this branch. RefreshLevels always passes it together with the
        // arrow, so the two are either both null or both set.
        if (arrow != null)
        {
            arrow.gameObject.SetActive(true);
            // The arrow sits at the midpoint of the previous node and this one.
            arrow.transform.localPosition = (_cacheObj.transform.localPosition + lastT.localPosition) / 2f;
            Vector2 vector = new Vector2((_cacheObj.transform.localPosition - lastT.localPosition).x, (_cacheObj.transform.localPosition - lastT.localPosition).y);
            // Vector2.Angle returns an unsigned 0 to 180 degrees, so a downward direction is
            // mirrored to 360 minus it. Example: previous node (0,100) and this node (100,0) give
            // vector (100,-100) and angle 45; y is negative, so the rotation is 315.
            float num2 = Vector2.Angle(vector, Vector2.right);
            if (vector.y < 0f)
            {
                num2 = 360f - num2;
            }
            arrow.transform.localEulerAngles = new Vector3(0f, 0f, num2);
        }
    }

    public void Hide()
    {
        _cacheObj.SetActive(false);
    }

    public void Show()
    {
        _cacheObj.SetActive(true);
    }
}
