/*
 * Creates a gray statue-like figure at a fixed spot, either from a character's avatar data or from
 * an NPC model. Both constructors end in Init, which applies the statue shader to every renderer
 * and sets the pose, scale, collider height and stand animation. Talking walks the main player to
 * the figure and then sends a ReqMoBaiInfo request.
 */
using UnityEngine;

public class WorshiperPlayer : OtherPlayer 
{

	public WorshiperPlayer(netData.CharInfoData charInfoData)
	{
		m_Id = charInfoData.cid;
		m_Name = charInfoData.name;
		m_Vip = charInfoData.vip;
		m_Title1Id = charInfoData.titleId1;
		m_Title2Id = charInfoData.titleId2;
		
		m_GameObj = AvatarCreator.CreateAvatarByFashionDatas(charInfoData.playerId, null);
		if (m_GameObj == null)
		{
			return;		
		}
		
		Init( true);
	}
	
	public WorshiperPlayer(string npcModelName)
	{
		GameObject npcPrefab = ResourcesManager.Instance.LoadPrefab(npcModelName, "Prefabs/NPC");
		if (npcPrefab == null)
		{
			Debuger.LogError("can not load npcPrefab" + npcModelName);
			return;
		}
		
		m_GameObj = Object.Instantiate(npcPrefab) as GameObject;
		if (m_GameObj == null)
		{
			return;		
		}
		
		Init(false);

	}
	
    private void Init(bool isPlayer)
	{

		if (m_GameObj == null)
		{
			return;		
		}

		m_GameObj.name = "WorshiperPlayer";
		m_GameObj.layer = (int)GameLayer.Player;
		Renderer[] renderers = m_GameObj.GetComponentsInChildren<Renderer>();
		if (renderers != null)
		{
			for (int i = 0; i < renderers.Length; i++)
			{
				// Reading Renderer.material gives each renderer its own material instance, so the
				// shader change leaves the shared asset untouched.
				renderers[i].material.shader = Shader.Find("Quaberex/Statue Gray");
			}
		}
		
		CapsuleCollider col = m_GameObj.GetComponent<CapsuleCollider>();
		if (col != null)
        {
			col.height = 5;
		}
		
		m_Transform = m_GameObj.transform;
		m_Transform.position = new Vector3(-13.550f, 2.0f, 3.04f);
		m_Transform.eulerAngles = new Vector3(0.0f, -180.0f, 0.0f);
		m_Transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);

		m_HeadTrans = EffectDot.GetDotTrans(m_GameObj, "E_headT");
		InitAnimation();
		
	}
	
	public override void InitAnimation()
	{
		if (m_GameObj == null)
		{
			return;
		}
		m_Animation = m_GameObj.GetComponent<Animation>();
		if (m_Animation == null)
		{
			return;
		}

		// Automatic playback is off, and the stand clip is started once from its end rather than
		// looped.
		m_Animation.playAutomatically = false;
		
		AnimationClip animationClip = m_Animation.GetClip(STANE_ANIMATION);
		if (animationClip != null)
		{
			m_Animation.clip = animationClip;
			m_Animation[STANE_ANIMATION].normalizedTime = 1f;
			m_Animation[STANE_ANIMATION].wrapMode = WrapMode.Once;
			m_Animation.Play();
		} 

		
	}
	
	public override void Talk()
	{
		if (m_Transform == null)
		{
			return;
		}
		
		MainPlayer mainPlayer = GamePlayer.Instance.GetSceneManager().MainPlayer;
		if (mainPlayer != null && mainPlayer.m_Transform != null)
		{
			Vector3 toPlayer = mainPlayer.m_Transform.position - m_Transform.position;
			// The player stops four units from the figure, on the player's side.
			GamePlayer.Instance.GetSceneManager().MainPlayer.PathFinding(m_Transform.position + toPlayer.normalized * 4, OnReach);
		}
		
	}

	private void OnReach()
	{
		NetLogicManager.Instance.GetNetLogic<CommonNetLogic>().ReqMoBaiInfo();
	}
}
