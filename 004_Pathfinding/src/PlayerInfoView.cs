/*
 * Description : 查看玩家信息的界面。
 */

using System.Collections.Generic;
using netData;
using UnityEngine;


public partial class PlayerInfoView : IView
{
    /// <summary>
    /// 组件
    /// </summary>
    private PlayerDetailInfoObj m_playerDetailInfo;
    /// <summary>
    /// Root of the character panel. PlayerDetailInfoObj resolves all of its child paths from this
    /// object.
    /// </summary>
    private GameObject m_objPlayerInfoDeatail;
    private UIButton m_btnExit;
    /// <summary>
    /// One hero card of the viewed player's team. The card's own UISprite is its background, and
    /// the UIButton on the same object is kept in step with it.
    /// </summary>
    public class SpecTeamHeroObj
    {
        private GameObject m_objHero;
        private UISprite m_sprHeadPortrait;
        private UISprite m_sprColumn;
        private UISprite m_sprBg;
        private UISprite m_sprMili;
        private UILabel m_lblName;
        private UILabel m_lblLevel;
        private UILabel m_lblFightValue;
        private GameObject m_objStar;
        /// <summary>
        /// Exactly five star sprites, found as Star_1 to Star_5 under SpecInfo/Grid.
        /// </summary>
        private UISprite[] m_sprStar = new UISprite[5];
        public SpecTeamHeroObj(GameObject obj)
        {
            m_objHero = obj;
            m_sprBg = obj.GetComponent<UISprite>();
            m_sprHeadPortrait = UIHelper.GetChild<UISprite>(m_objHero, "SpecInfo/Spr_HeroPortrait");
            m_sprColumn = UIHelper.GetChild<UISprite>(m_objHero, "SpecInfo/Bg");
            m_sprMili = UIHelper.GetChild<UISprite>(obj, "SpecInfo/Spr_Mili");
            m_lblName = UIHelper.GetChild<UILabel>(m_objHero, "SpecInfo/Lbl_HeroName");                   //名称
            m_lblLevel = UIHelper.GetChild<UILabel>(m_objHero, "SpecInfo/Lbl_HeroLevel");                 //等级
            m_lblFightValue = UIHelper.GetChild<UILabel>(m_objHero, "SpecInfo/Spr_FightValue/Lbl_HeroName");     // 战力
            m_objStar = UIHelper.GetChild(m_objHero, "SpecInfo/Grid");
            for (int i = 0; i < 5; i++)
            {
                m_sprStar[i] = UIHelper.GetChild<UISprite>(m_objStar, "Star_" + (i + 1));
            }
        }

        /// <summary>
        /// Makes the card visible and fills it from the hero. The background and column sprites
        /// follow hero.Color. The name is prefixed by Rank and tinted by Color. The level is
        /// followed by the localized Rank text. The list from GetStarNameList must hold at least
        /// five names, because all five stars are indexed.
        /// </summary>
        public void UpdateData(Hero hero)
        {
            m_objHero.SetActive(true);
            m_sprBg.spriteName = UIHelper.GetHeroBgIcon(hero.Color);
            // Copies the new background name into the button's normalSprite so the button shows it
            // in its normal state.
            m_sprBg.GetComponent<UIButton>().normalSprite = m_sprBg.spriteName;
            m_sprColumn.spriteName = UIHelper.GetHeroColumnIcon(hero.Color);
            m_sprMili.spriteName = UIHelper.GetMiliIcon(hero.BaseData.m_armyType, ESide.SIDE_Self);
            UIHelper.SetSprite(m_sprHeadPortrait, hero.BaseData.m_halfCardAtlas, hero.BaseData.m_resCode);
            m_lblName.text = UIHelper.GetHeroPrefixName(hero.BaseData.m_name, hero.Rank);
            m_lblName.color = UIHelper.GetQualityColor(hero.Color);
            m_lblLevel.text = hero.Level + DataManager.Instance.LanguageContainer.GetText("Rank");
            m_lblFightValue.text = hero.FightValue.ToString();
            List<string> nameList = UIHelper.GetStarNameList(hero.Star);
            for (int i = 0; i < m_sprStar.Length; i++)
            {
                m_sprStar[i].spriteName = nameList[i];
            }

        }
        public void HideObj()
        {
            m_objHero.SetActive(false);
        }
    }
    /// <summary>
    /// Fills the character detail panel: fight value, VIP badge, name, rendered avatar, ranking
    /// icon, up to two titles and union name. cid is public and is set on every refresh.
    /// </summary>
    public class PlayerDetailInfoObj
    {
        private UILabel lblFightValue;
        private UISprite sprVip;
        private UILabel lblName;
        private UILabel lblForce;
        private GameObject m_objTitle1;
        private GameObject m_objTitle2;
        private UISprite titleSp;
        private UILabel titleLbl;   
        private UISprite titleSp_2;
        private UILabel titleLbl_2;
        private UISprite sprRank;
        private UITexture m_ModelRenderTex;
        public int cid;
        public int rank;
        public PlayerDetailInfoObj(GameObject go)
        {
            lblFightValue = UIHelper.GetChild<UILabel>(go, "rankContent/fightValue/Label");
            sprVip = UIHelper.GetChild<UISprite>(go, "Spr_Vip");
            lblName = UIHelper.GetChild<UILabel>(go, "Lbl_PlayerName");
            m_objTitle1 = UIHelper.GetChild(go, "GridTitle/1");
            m_objTitle2 = UIHelper.GetChild(go, "GridTitle/2");

            titleSp = UIHelper.GetChild<UISprite>(go, "GridTitle/1/Spr_Title");
            titleLbl = UIHelper.GetChild<UILabel>(go, "GridTitle/1/Lbl_Title");
            titleSp_2 = UIHelper.GetChild<UISprite>(go, "GridTitle/2/Spr_Title");
            titleLbl_2 = UIHelper.GetChild<UILabel>(go, "GridTitle/2/Lbl_Title");

            sprRank = UIHelper.GetChild<UISprite>(go, "position");
            lblForce = UIHelper.GetChild<UILabel>(go, "Lbl_Force");
            m_ModelRenderTex = UIHelper.GetChild<UITexture>(go, "Texture");

        }

        /// <summary>
        /// The avatar is built from playerId and fashionList and rendered into m_ModelRenderTex.
        /// The view's OnHide closes that render.
        /// </summary>
        public void RefreshUIData(CharInfoData data)
        {
            CharInfoData charData = data as CharInfoData;
            cid = charData.cid;
            lblFightValue.text = charData.fightValue.ToString();
            lblName.text = charData.name;
            // The sprite name is V followed by the VIP level; for example, vip 3 gives V3.
            sprVip.spriteName = string.Format("V{0}", data.vip);
            GameObject avatar = AvatarCreator.CreateAvatarByFashionDatas(data.playerId, data.fashionList);
            m_ModelRenderTex.mainTexture = AvatarCreator.OpenTargetRender(avatar);
            UIHelper.SetPosIcon(sprRank, data.ranking);
            // Title 1's sprite and label are switched off on every refresh before the check. Title
            // 2's children are switched off only when titleId2 is 0.
            titleSp.gameObject.SetActive(false);
            titleLbl.gameObject.SetActive(false);
            // A title id of 0, or one not found in TitleDescContainer, hides that title slot.
            // Otherwise SetTitleIcon fills the sprite and label, and the sprite is resized to its
            // pixel size.
            if (charData.titleId1 != 0)
            {
                TitleDesc desc = DataManager.Instance.TitleDescContainer.GetData(charData.titleId1);
                if(desc != null) {
                    m_objTitle1.SetActive(true);
                    UIHelper.SetTitleIcon(titleSp, titleLbl, desc);
                    titleSp.MakePixelPerfect();
                } else {
                    m_objTitle1.SetActive(false);
                }
            }
            else
            {
                m_objTitle1.SetActive(false);
            }

            if (charData.titleId2 != 0)
            {
                TitleDesc desc = DataManager.Instance.TitleDescContainer.GetData(charData.titleId2);
                if (desc != null)
                {
                    m_objTitle2.SetActive(true);
                    UIHelper.SetTitleIcon(titleSp_2, titleLbl_2, desc);
                    titleSp_2.MakePixelPerfect();
                }
                else
                {
                    m_objTitle2.SetActive(false);
                }
            }
            else
            {
                titleSp_2.gameObject.SetActive(false);
                titleLbl_2.gameObject.SetActive(false);
                m_objTitle2.SetActive(false);
            }
            // An empty union name is replaced with the ForceEmptyNow text.
            if (charData.unionName != string.Empty)
            {
                lblForce.text = charData.unionName;
            }
            else
            {
                lblForce.text = UIHelper.GetReplaceText("ForceEmptyNow");
            }
    }

    }
}
