/*
 * Shows one hero's experience gain. ResetHeroData binds a Hero and sets the starting bar; each
 * Refresh then animates the bar to the current experience and records the level reached.
 * ResetHeroData must run before Refresh.
 */
using UnityEngine;

public class SaoDangHero
{
    public GameObject cacheObj;

    private UILabel lblName;
    private UILabel lblLv;
    private UILabel lblExp;
    private UISlider expSlider;

    /// <summary>
    /// Level at the last ResetHeroData or Refresh; Refresh uses it to count the levels gained.
    /// </summary>
    private int lastLevel;

    private UISprite spHead;
    private UISprite spBack;

    private UILabel lblMyExp;

    private Hero heroData;

    public SaoDangHero(GameObject go)
    {
        cacheObj = go;
        lblName = UIHelper.GetChild<UILabel>(cacheObj, "lblName");
        lblLv = UIHelper.GetChild<UILabel>(cacheObj, "lblLv");
        lblExp = UIHelper.GetChild<UILabel>(cacheObj, "lblExp");
        expSlider = UIHelper.GetChild<UISlider>(cacheObj, "Slider");
        spHead = UIHelper.GetChild<UISprite>(cacheObj, "head");
        spBack = UIHelper.GetChild<UISprite>(cacheObj, "head/back");
        lblMyExp = UIHelper.GetChild<UILabel>(cacheObj, "lblMyExp");
    }

    public void ResetHeroData(Hero data)
    {
        heroData = data;
        lblName.text = heroData.BaseData.m_name;
        lblLv.text = string.Format("Lv.{0}", heroData.Level);

        UIHelper.SetHeroHeadSprite(spHead, heroData.BaseData.m_resCode);
        spBack.spriteName = UIHelper.GetQualityIcon(heroData.Color);
        lastLevel = data.Level; 
        // The bar is experience over the amount needed at this level; for example, 30 of 120 gives
        // 0.25.
        expSlider.value = (float)heroData.Exp / (float)DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(lastLevel);
    }

    public void Refresh(int exp)
    {
        lblLv.text = string.Format("Lv.{0}", heroData.Level);
        lblExp.text = string.Format("Exp+{0}", exp.ToString());
        // Tweens over 0.5 seconds to the new ratio and passes the levels gained since the last
        // call, so going from level 3 to level 5 passes 2.
        TweenSliderExtend.Begin(expSlider.gameObject, 0.5f,
            (float)heroData.Exp / (float)DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(heroData.Level), heroData.Level - lastLevel);
        // Updated after the tween starts so the next Refresh counts only new levels.
        lastLevel = heroData.Level;
        lblMyExp.text = string.Format("{0}/{1}", heroData.Exp, DataManager.Instance.HeroUpDescContainer.GetHeroUpExp(heroData.Level));
    }

    public void SetActive(bool isShow)
    {
        cacheObj.SetActive(isShow);
    }
}
