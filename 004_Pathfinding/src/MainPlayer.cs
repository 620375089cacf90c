/*
 * Represents the local player's avatar in the scene. It builds the model with a shadow, an
 * animation, a PlayerControl movement component, and the audio listener. Its move speed is derived
 * from the VIP level and is recomputed when a GamePlayer_GoldRech event arrives. A
 * MainPlayerWearFashion event rebuilds the avatar at its current position. Path requests from
 * other units go through PathFinding to the control component.
 */
using UnityEngine;

/// <summary>
/// 主玩家
/// </summary>
public class MainPlayer : SceneUnit
{
    private PlayerControl m_PlayerControl;

    public MainPlayer(Vector3 pos)
    {
        m_UnitType = SceneUnitType.MainPlayer;

        CreateAvatarObj(pos);

        LogicEventDispatcher.Instance.AddListener(LogicEventType.GamePlayer_GoldRech, LogicEventHander);
        LogicEventDispatcher.Instance.AddListener(LogicEventType.MainPlayerWearFashion, LogicEventHander);
    }

    private void CreateAvatarObj(Vector3 pos)
    {
        m_GameObj = AvatarCreator.CreateOwnAvatar();

        if (m_GameObj != null)
        {
            m_GameObj.name = "MainPlayer";
            // Same layer number the character-select heroes use.
            m_GameObj.layer = 22;

            ShadowEffect shadow = EffectManager.Instance.GetShadowPool().AttachTarget(m_GameObj);
            if (shadow != null)
            {
                shadow.LockHeight(false);
                shadow.size = new Vector2(1.2f, 1.2f);
            }

            m_Transform = m_GameObj.transform;
            m_Transform.position = pos;
            // A new avatar always faces -Z. A rebuild after a fashion change keeps the position
            // but not the facing.
            m_Transform.forward = new Vector3(0, 0, -1);

            m_HeadTrans = EffectDot.GetDotTrans(m_GameObj, "E_headT");

            InitAnimation();

            m_PlayerControl = m_GameObj.AddComponent<PlayerControl>();
            m_PlayerControl.InitData(this);

            // Speed is MOVESPEED × (1 + VIP bonus); for example, a bonus of 0.2 gives 1.2 ×
            // MOVESPEED.
            float speed = CityUnitControl.MOVESPEED + DataManager.Instance.VipDescContainer.GetMoveSpeed(GamePlayer.Instance.Vip) * CityUnitControl.MOVESPEED;
            m_PlayerControl.SetMoveSpeed(speed);

            AudioManager.Instance.AddListener(m_GameObj);
        }
    }

    private void LogicEventHander(EventPackage package)
    {
        if (package.EventType == LogicEventType.GamePlayer_GoldRech)
        { 
            float speed = CityUnitControl.MOVESPEED + DataManager.Instance.VipDescContainer.GetMoveSpeed(GamePlayer.Instance.Vip) * CityUnitControl.MOVESPEED;
            if (m_PlayerControl != null)
            {
                m_PlayerControl.SetMoveSpeed(speed);
            }
        }
        else if (package.EventType == LogicEventType.MainPlayerWearFashion)
        {
            if (m_Transform != null)
            {
                RefreshFashion();
            }
        }
    }

    public void PathFinding(Vector3 target, CommonVoidDelegate reachTargetCallBack)
    {
        if (m_PlayerControl != null)
        {
            // The callback runs when the control reaches the target. FBSceneNpc uses this to
            // trigger its fight popup.
            m_PlayerControl.PathFinding(target, reachTargetCallBack);
        }
    }

    public void SetWalkableLayer(int layer)
    {
        if (m_PlayerControl != null)
        {
            m_PlayerControl.SetWalkableLayer(layer);
        }
    }

    public void OnTalk(SceneNpc npc)
    { 
        if (npc == null || npc.m_Transform == null)
        {
            return;
        }

        // Turns the player toward the NPC during a conversation.
        m_Transform.LookAt(npc.m_Transform);
    }

    public void ForceSetPos(Vector3 pos)
    {
        m_PlayerControl.WarpPos(pos);
    }
#region 换装
    private void RefreshFashion()
    {
        Vector3 pos = m_Transform.position;
        // The audio listener sits on the avatar, so it is detached before the old object is
        // destroyed and re-added by CreateAvatarObj.
        AudioManager.Instance.DeAttachListener();
        if (m_GameObj != null)
        {
            GameObject.Destroy(m_GameObj);
        }

        CreateAvatarObj(pos);
        // Buffs are restored onto the new model, and the event then lets listeners re-bind to the
        // replaced object.
        ReAddBuff();

        LogicEventDispatcher.Instance.SendLogicEvent(LogicEventType.Scene_MainPlayerUpdate);
    }
#endregion
}
