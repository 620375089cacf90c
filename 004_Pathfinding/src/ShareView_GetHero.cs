/*
 * Fills and shows the hero-obtained share screen: a card texture for the hero, its quality colour,
 * and the player's name, PvE fight value and hero count. The Share button hides itself and opens
 * the parent's platform panel. The back sprite closes the whole share view through the parent's
 * HideShare and Hide.
 */
using UnityEngine;

public class ShareView_GetHero
{
    private GameObject m_ObjWgt;
    private ShareView m_Parent;

    //角色信息
    private UITexture m_TexHero;
    private Material m_MatHero;
    private UILabel m_LblHeroName;
    private UILabel m_LblPlayerName;
    private UILabel m_LblPlayerFightValue;
    private UILabel m_LblHeroCount;
    private UISprite m_HeroQuality;
    private UIButton m_BtnShare;

    public ShareView_GetHero(GameObject obj,ShareView parent)
	{
        m_Parent = parent;
        m_ObjWgt = obj;
        WidgetInit();
	}

    void WidgetInit()
    {
        m_TexHero = UIHelper.GetChild<UITexture>(m_ObjWgt, "Info/Tex_Hero");
        // Each instance gets its own material, so the mask set in ShowHeroGet changes only this
        // card.
        m_MatHero = new Material(Shader.Find("Quaberex/UI/Alpha Cull"));
        m_TexHero.material = m_MatHero;
        m_LblHeroName = UIHelper.GetChild<UILabel>(m_ObjWgt, "Info/Bg/Lbl_HeroName");
        m_LblPlayerName = UIHelper.GetChild<UILabel>(m_ObjWgt, "Info/Lbl_PlayerName");
        m_LblPlayerFightValue = UIHelper.GetChild<UILabel>(m_ObjWgt, "Info/Lbl_FightValue");
        m_LblHeroCount = UIHelper.GetChild<UILabel>(m_ObjWgt, "Info/Lbl_Count");
        m_BtnShare = UIHelper.GetChild<UIButton>(m_ObjWgt, "Info/Btn_Share");
        EventDelegate.Add(m_BtnShare.onClick, OnShowShare);

        var _bk = UIHelper.GetChild<UISprite>(m_ObjWgt, "Info/back");
        UIEventListener.Get(_bk.gameObject).onClick += Close;

        m_HeroQuality = UIHelper.GetChild<UISprite>(m_ObjWgt, "Info/BkQuality");
    }


    public void ShowHeroGet(int heroId)
    {
        // The Share button is shown again on every call because OnShowShare hides it when pressed.
        m_BtnShare.gameObject.SetActive(true);
        m_ObjWgt.SetActive(true);

        var heroData =DataManager.Instance.HeroDesContainer.GetData(heroId);
        m_TexHero.mainTexture = ResourcesManager.Instance.LoadTexture(heroData.m_cardCode, "UI/HeroCard");

        // The mask texture is loaded by the same card code with an _alpha suffix and set in the
        // material's _MaskTex slot.
        m_TexHero.material.SetTexture("_MaskTex", ResourcesManager.Instance.LoadHeroCard(heroData.m_cardCode + "_alpha"));
        m_LblHeroName.text = heroData.m_name;
        m_LblHeroName.color = UIHelper.GetQualityColor(heroData.m_quality);
        m_LblPlayerName.text = GamePlayer.Instance.Name;
        m_LblPlayerFightValue.text = GamePlayer.Instance.FightPveValue.ToString();
        // Hero count is the size of the player's current hero list, not something tied to heroId.
        m_LblHeroCount.text = GamePlayer.Instance.GetHeroManager().HeroList.Count.ToString();

        m_HeroQuality.color = UIHelper.GetQualityColor(heroData.m_quality);
    }
    private void OnShowShare()
    {
        m_BtnShare.gameObject.SetActive(false);
        m_Parent.OnShowSharePanel();
    }
    private void Close(UnityEngine.GameObject obj)
    {
        m_Parent.HideShare();
        m_Parent.Hide();
    }
}
