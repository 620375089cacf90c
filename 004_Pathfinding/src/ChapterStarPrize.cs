/*
 * Shows a chapter's star-reward bar. RefreshChapterPrize reads the chapter's star total, fills the
 * bar out of 30, shows how many stars remain to the next threshold and sets each of four reward
 * boxes to locked, claimable or claimed. It also caches the chapter's four award strings, which
 * OnGetStarAward uses to preview a locked box; clicking a claimable box instead sends a claim
 * request for the stored chapter id. Guide events fire for chapter 1 boxes, and for chapter 2
 * under a condition on chapter 1's stars.
 */
using UnityEngine;
using System.Collections.Generic;
using netData;

public class ChapterStarPrize
{
    public GameObject _cacheObj;
    private UILabel lblStarNeed;
    private UILabel lblProgress;
    private UIProgressBar progressBar;
    private int chapterId;


    private List<UISprite> starAwardList = new List<UISprite>();
    private List<GameObject> boxEffectList = new List<GameObject>();
    private List<string> awardStrList = new List<string>();

    public ChapterStarPrize(GameObject go)
    {
        _cacheObj = go;
        lblStarNeed = UIHelper.GetChild<UILabel>(_cacheObj, "lblStarNeed");
        lblProgress = UIHelper.GetChild<UILabel>(_cacheObj, "progress/starBar/lblProgress");
        progressBar = UIHelper.GetChild<UIProgressBar>(_cacheObj, "progress/starBar");
        //item解析
        for (int i = 0; i < 4; i++)
        {
            starAwardList.Add(UIHelper.GetChild<UISprite>(_cacheObj, "progress/starBar/target" + (i + 1)));
            UIEventListener.Get(starAwardList[i].gameObject).onClick = OnGetStarAward;
            boxEffectList.Add(UIHelper.GetChild(starAwardList[i].gameObject, "effect_mapview"));
        }
    }

    public void RefreshChapterPrize(int chapter)
    {
        chapterId = chapter;
        float stars = GamePlayer.Instance.GetPveLevelManager().GetChapterStars(chapter);
        // Example: 15 stars gives a bar value of 0.5 and the text "15/30".
        progressBar.value = stars / 30;
        lblProgress.text = stars + "/30";
        List<PveData.starAwardData> starList = GamePlayer.Instance.GetPveLevelManager().StarAwardList;
        // Find returns null when the chapter has no claim record, and the loop then treats every
        // reached box as unclaimed.
        PveData.starAwardData data = starList.Find(obj => obj.chapId == chapter);
        SetChapStarAwardTip(chapter);
        int num = 0;//possess stars's term
        lblStarNeed.gameObject.SetActive(true);
        if(chapterId == 2 && GamePlayer.Instance.GetPveLevelManager().GetChapterStars(1) == 30 && 
                !GamePlayer.Instance.GetBeautyManager().IsActiveBeauty(1))
        {
            //show guide title
            LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DiaoChanChapterTwo");
        }
        // The thresholds are 6, 13, 21 and 30 stars. num counts how many have been reached, and
        // the label shows the gap to the next one. Example: 15 stars takes the third branch, which
        // shows 6 and sets num to 2, so boxes 1 and 2 are reached.
        if (stars < 6)
        {
            lblStarNeed.text = (6 - stars).ToString();
        }
        else if (stars < 13)
        {
            lblStarNeed.text = (13 - stars).ToString();
            num = 1;
        }
        else if (stars < 21)
        {
            lblStarNeed.text = (21 - stars).ToString();
            num = 2;
        }
        else if (stars < 30)
        {
            lblStarNeed.text = (30 - stars).ToString();
            num = 3;
        }
        else
        {
            lblStarNeed.gameObject.SetActive(false);
            num = 4;
        }
        for (int i = 0; i < 4; i++)
        {
            // A reached box is claimable (icon_baoxiang2, effect on) unless starCnt already holds
            // its 1-based index; then it is claimed (icon_baoxiang1, with click and effect off).
            // Unreached boxes get icon_baoxiang3 and stay clickable so their award can be
            // previewed.
            if (i < num)
            {
                boxEffectList[i].SetActive(true);
                if (null == data)
                {
                    starAwardList[i].spriteName = "icon_baoxiang2";
                    starAwardList[i].collider.enabled = true;
                    // With chapter 1 and num 4, this branch runs once for each unclaimed reached
                    // box, so that event can be sent several times in one refresh.
                    if(num == 1 && chapter == 1)
                    {
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "LevelStarPrize", starAwardList[0].gameObject);
                    }
                    else if (num == 4 && chapter == 1)
                    {
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DiaoChan", starAwardList[3].gameObject);
                    }
                }
                else if (!data.starCnt.Contains(i + 1))
                {
                    starAwardList[i].spriteName = "icon_baoxiang2";
                    starAwardList[i].collider.enabled = true;
                    if (num == 1 && chapter == 1)
                    {
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "LevelStarPrize", starAwardList[0].gameObject);
                    }
                    else if (num == 4 && chapter == 1)
                    {
                        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.GuideEvent, "DiaoChan", starAwardList[3].gameObject);
                    }
                }
                else
                {
                    starAwardList[i].spriteName = "icon_baoxiang1";
                    starAwardList[i].collider.enabled = false;
                    boxEffectList[i].SetActive(false);
                }
            }
            else
            {
                starAwardList[i].spriteName = "icon_baoxiang3";
                starAwardList[i].collider.enabled = true;
                boxEffectList[i].SetActive(false);
            }
        }
    }

    private void SetChapStarAwardTip(int chapterID)
    {
        // Requires the chapter data to have at least four award entries; entry i is the award
        // shown for box i+1.
        awardStrList.Clear();
        var desc = DataManager.Instance.ChapterDescContainer.GetChapterData(chapterID);
        for (int i = 0; i < 4; i++)
        {
            awardStrList.Add(desc.m_award[i]);
        }
    }
    //get star awards
    private void OnGetStarAward(GameObject go)
    {
        string name = go.name;
        int index = int.Parse(name.Replace("target", string.Empty));
        // The box's sprite name doubles as its state: a locked box pops the award preview and a
        // claimable one sends the claim request. Claimed boxes have their collider off and so get
        // no click.
        if (starAwardList[index - 1].spriteName == "icon_baoxiang3")
        {
            RichPopManager.Instance.PopPrizeShowByAwardStr(awardStrList[index - 1]);
        }
        else if (starAwardList[index - 1].spriteName == "icon_baoxiang2")
        {
            GamePlayer.Instance.GetPveLevelManager().RequestChapterStarAward(chapterId, index);
        }
    }

}
