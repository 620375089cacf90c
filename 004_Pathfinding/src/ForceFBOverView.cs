/*
 * Displays the result of a force dungeon fight from the static data field, which other code must
 * assign before the view is shown. OnShow toggles the win or lose banner and looks up the chapter
 * that the force dungeon manager last jumped to, for its names and boss. It then clones the damage
 * row template once per character in data.charList. Clicking the background mask returns to the
 * city scene and hides the view.
 */
using UnityEngine;

public class ForceFBOverView : IView
{
    GameObject winObj;
    GameObject loseObj;
    UILabel chapterName;
    UISprite icon;
    UILabel levelName;
    UISprite hp;
    UILabel hpLabel;
    GameObject damageItem;
    /// <summary>
    /// Fight summary read by OnShow. Result 1 shows the Win object and 2 the Lose object; any other
    /// value leaves both banners as they were.
    /// </summary>
    public static netData.unionPveOverData data;


    protected override void Init()
    {
        m_Layer = UILayer.Layer1;
        m_IsStack = false;
        winObj = GetChild("Win");
        loseObj = GetChild("Lose");
        chapterName = GetChild<UILabel>("ChapterName");
        icon = GetChild<UISprite>("Icon");
        levelName = GetChild<UILabel>("LevelName");
        hp = GetChild<UISprite>("Hp");
        hpLabel = GetChild<UILabel>("Hp/Label");
        damageItem = GetChild("Damage/Label");

        GameObject bk = GetChild("Bk/Mask");
        UIEventListener.Get(bk).onClick = OnExit;
    }
    
    protected override void OnShow()
    {
        if (data.result == 1)
        {
            winObj.SetActive(true);
            loseObj.SetActive(false);
        }
        else if (data.result == 2)
        {
            winObj.SetActive(false);
            loseObj.SetActive(true);
        }

        netData.UnionChapterData chapter = GamePlayer.Instance.GetForceManager().ForceFubenManager.GetDataByChapter(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
        UnionFBDesc stage = DataManager.Instance.UnionFBDescContainer.GetDataByLevelId(chapter.pveId);
        MonsterDesc boss = DataManager.Instance.MonsterDescContainer.GetData(chapter.bossId);

        chapterName.text = DataManager.Instance.UnionFBChapterDescContainer.GetChapterName(GamePlayer.Instance.GetForceManager().ForceFubenManager.m_UIJumpChapter);
        levelName.text = boss.m_name;
        hp.fillAmount = (float)data.bossHp / (float)data.bossMaxHp;
        // Rounds the ratio to a one-decimal percent: 0.4567 gives 456.7, which rounds to 457, then
        // divides to 45.7%.
        hpLabel.text = (Mathf.Round(hp.fillAmount * 1000) / 10) + "%";
        icon.spriteName = stage.m_levelHead;

        // Each clone is activated, parented under the template's own parent and reset to unit
        // scale, so all rows share one container. The template object itself is left untouched.
        for (int i = 0; i < data.charList.Count; i++) {
            GameObject go = Instantiate(damageItem)as GameObject;
            go.SetActive(true);
            go.transform.parent = damageItem.transform.parent;
            go.transform.localScale = Vector3.one;
            string name = data.charList[i].name;
            float dmg = data.charList[i].hurt;
            // The damage share uses the same one-decimal rounding as the HP label: 12345 damage
            // against 100000 max HP gives 12.3.
            float dmgRate = Mathf.Round(dmg / data.bossMaxHp * 1000) / 10;
            go.GetComponent<UILabel>().text = name;
            go.transform.Find("Label").GetComponent<UILabel>().text = CommonHelper.GetChineseNum(data.charList[i].hurt) + " (" + dmgRate + "%)";
        }
    }

    void OnExit(GameObject go)
    {
        GamePlayer.Instance.GetSceneManager().BackCityScene();
        Hide();
    }


}
