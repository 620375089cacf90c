/*
 * Shows a tip with a monster's details. The caller sets the static TempID before showing the view.
 * OnShow then reads that monster's data, derives a quality from its star value, and fills the
 * icon, name, level, stars and attribute labels, showing magic or physical attack according to
 * army type. The view closes on a background click or on escape.
 */
using UnityEngine;

/// <summary>
/// 敌人提示界面
/// </summary>
public class EnemyTipsView : IView
{
	/// <summary>
	/// Monster data id read by OnShow; it must be set before the view is shown.
	/// </summary>
	public static int TempID;
	#region UIParam
	private UIBoundFitness _bk;
	private UISprite _BkQuality;
	private UIRichGrid2 _allGrid;
	private UISprite _Icon;
	private UISprite _Quality;
	private UISprite _Effect;
	private UISprite _ArmyType;
	private UILabel _Name;
	private UILabel _Lv;
	private UISprite[] _stars = new UISprite[5];
	private UIGrid _attrGrid;
	private UILabel _hpLab;
	private GameObject _phyAttack;
	private UILabel _phyAttackLab;
	private GameObject _magicAttack;
	private UILabel _magicAttackLab;
	private UILabel _phyDefLab;
	private UILabel _magicDefLab;
	private GameObject _skill;
	private UIRichGrid2 _skillGrid;
	private UILabel[] _skills = new UILabel[4];
	#endregion

	public EnemyTipsView()
    {
    }

    protected override void Init()
    {
		// Shown on layer 2 and kept out of the view stack.
		m_Layer = UILayer.Layer2;
		m_IsStack = false;

		#region FindUI
		_bk = GetChild<UIBoundFitness>("Bk");
		UIEventListener.Get(_bk.gameObject).onClick += Close;

		_BkQuality = GetChild<UISprite>("Bk/BkQuality");

		_allGrid = GetChild<UIRichGrid2>("Content/Container");

		_Icon = GetChild<UISprite>("Content/Container/2Icon/Icon");
		_Quality = GetChild<UISprite>("Content/Container/2Icon/Icon/back");
		_Effect = GetChild<UISprite>("Content/Container/2Icon/Icon/sprEffect");
		_ArmyType = GetChild<UISprite>("Content/Container/2Icon/Icon/Sprite");

		_Name = GetChild<UILabel>("Content/Container/2Icon/Name");

		_Lv = GetChild<UILabel>("Content/Container/2Icon/Lv/Lv");

		for (int i = 0; i < 5; i++)
		{
			_stars[i] = GetChild<UISprite>("Content/Container/2Icon/Star/" + (i + 1).ToString());
		}

		_attrGrid = GetChild<UIGrid>("Content/Container/3Attr/Grid");
		_hpLab = GetChild<UILabel>("Content/Container/3Attr/Grid/1Attr/1Attr");
		_phyAttack = GetChild("Content/Container/3Attr/Grid/2Attr");
		_phyAttackLab = GetChild<UILabel>("Content/Container/3Attr/Grid/2Attr/2Attr");
		_magicAttack = GetChild("Content/Container/3Attr/Grid/3Attr");
		_magicAttackLab = GetChild<UILabel>("Content/Container/3Attr/Grid/3Attr/3Attr");
		_phyDefLab = GetChild<UILabel>("Content/Container/3Attr/Grid/4Attr/4Attr");
		_magicDefLab = GetChild<UILabel>("Content/Container/3Attr/Grid/5Attr/5Attr");

		_skill = GetChild("Content/Container/4Skills");
		_skillGrid = GetChild<UIRichGrid2>("Content/Container/4Skills/Grid");
		for (int i = 0; i < 4; i++)
		{
			_skills[i] = GetChild<UILabel>("Content/Container/4Skills/Grid/" + (i + 1).ToString() + "Skill");
		}
		#endregion
	}

	public override EscapeState OnEscape()
	{
		Hide();
		return EscapeState.Hide;
	}

	protected override void OnShow()
    {
		MonsterDesc data = DataManager.Instance.MonsterDescContainer.GetData(TempID);

		#region UI
		// The quality sets the background colour, frame icon, effect, name colour and the number
		// of full stars.
		int quality = UIHelper.GetColorByStar(data.m_star);
		_BkQuality.color = UIHelper.GetQualityColor(quality);

		UIHelper.SetHeroHeadSprite(_Icon, data.m_resCode);
		UIHelper.SetItemEffect(_Effect, quality);
		_Quality.spriteName = UIHelper.GetQualityIcon(quality);
		_ArmyType.spriteName = UIHelper.GetArmyType((EMili)data.m_armyType);

		_Name.text = data.m_name;
		_Name.color = UIHelper.GetQualityColor(quality);

		_Lv.text = data.m_lv.ToString();

		// Stars with an index up to quality are full and the rest are empty: quality 2 gives three
		// full stars and two empty ones.
		for (int i = 0; i <= quality; i++)
		{
			_stars[i].spriteName = "iconStar_full";
		}
		for (int i = quality + 1; i < _stars.Length; i++)
		{
			_stars[i].spriteName = "iconStar_empty";
		}

		_hpLab.text = data.m_hp.ToString();
		// Army type 4 shows magic attack in place of physical attack; every other type shows
		// physical attack.
		if (data.m_armyType != 4)
		{
			_magicAttack.SetActive(false);
			_phyAttack.SetActive(true);
			_phyAttackLab.text = data.m_phyAttack.ToString();
		}
		else
		{
			_magicAttackLab.text = data.m_magicAttack.ToString();
			_magicAttack.SetActive(true);
			_phyAttack.SetActive(false);
		}
		_phyDefLab.text = data.m_phyDef.ToString();
		_magicDefLab.text = data.m_magicDef.ToString();

		// The skills section stays hidden. Layout runs from the inner grids out to the whole
		// container, and then the background is fitted, so each outer step sees the inner widgets
		// already placed.
		_attrGrid.Reposition();
		_skill.SetActive(false);

		_skillGrid.Reposition();
		_allGrid.Reposition();
		_bk.Reposition();
		#endregion
    }

	private void Close(GameObject obj)
	{
		Hide();
	}
}
