using System.Collections.Generic;
using UnityEngine;
using netData;

/// <summary>
/// Builds player avatars from the fashion table (body from the cloth, wing on the back, weapon in
/// the right hand, the body seated on the horse) and shows them to the UI through one off-screen
/// render camera whose texture views put on a UITexture.
/// </summary>
public static class AvatarCreator
{
    private const string DOT_WING = "E_back";
    private const string DOT_WEAPON = "E_handR";
    private const string DOT_RIDE = "E_ride";
    private const int RENDER_LAYER = 22;
    private const int RENDER_SIZE = 512;
    // The stage sits far below the scenes so the render camera sees only the avatars on it.
    private static readonly Vector3 STAGE_POS = new Vector3(0, -1000, 0);
    private static readonly Vector3 CAMERA_OFFSET = new Vector3(0, 1.2f, 4.5f);
    // Three slots for the cross-server podium: first in the middle, second left, third right.
    private static readonly Vector3[] KAFU_SLOTS = { new Vector3(0, 0, 0), new Vector3(-1.6f, 0, 0.6f), new Vector3(1.6f, 0, 0.6f) };

    private static GameObject m_RenderRoot;
    private static Camera m_RenderCamera;
    private static RenderTexture m_RenderTexture;
    private static List<GameObject> m_StageObjs = new List<GameObject>();

    #region create
    public static GameObject CreateOwnAvatar()
    {
        GameChar player = GamePlayer.Instance;
        FashionManager fashionManager = player.GetFashionManager();
        return CreateAvatarByFashionTempId(player.PlayerId,
            GetTempId(fashionManager.GetWearClothes()), GetTempId(fashionManager.GetWearWing()),
            GetTempId(fashionManager.GetWearWeapon()), GetTempId(fashionManager.GetWearHorse()));
    }

    /// <summary>
    /// The creation scene shows each role in the outfit the player table gives for it.
    /// </summary>
    public static GameObject CreateRoleAvatar(PlayerDesc desc)
    {
        if (desc == null)
        {
            return null;
        }
        return CreateAvatarByFashionTempId(desc.m_tempId, desc.m_roleClothes, desc.m_roleWing, desc.m_roleWeapon, desc.m_roleHorse);
    }

    /// <summary>
    /// Slots are read by their position (FashionType). A null list gives the role's first outfit.
    /// </summary>
    public static GameObject CreateAvatarByFashionDatas(int playerId, List<CharFashionData> fashionList)
    {
        int cloth = 0, wing = 0, weapon = 0, horse = 0;
        if (fashionList != null)
        {
            for (int i = 0; i < fashionList.Count; i++)
            {
                switch ((FashionType)fashionList[i].pos)
                {
                    case FashionType.Cloth: cloth = fashionList[i].tempId; break;
                    case FashionType.Wing: wing = fashionList[i].tempId; break;
                    case FashionType.Weapon: weapon = fashionList[i].tempId; break;
                    case FashionType.Horse: horse = fashionList[i].tempId; break;
                }
            }
        }
        return CreateAvatarByFashionTempId(playerId, cloth, wing, weapon, horse);
    }

    /// <summary>
    /// The arguments are fashion types of the table; each becomes the role's outfit of that type.
    /// </summary>
    public static GameObject CreateAvatarByFashionType(int playerId, int clothType, int wingType, int weaponType, int horseType)
    {
        FashionDescContainer container = DataManager.Instance.FashionDescContainer;
        return CreateAvatarByFashionTempId(playerId,
            clothType != 0 ? container.GetTempIdByTypeAndPlayerId(playerId, clothType) : 0,
            wingType != 0 ? container.GetTempIdByTypeAndPlayerId(playerId, wingType) : 0,
            weaponType != 0 ? container.GetTempIdByTypeAndPlayerId(playerId, weaponType) : 0,
            horseType != 0 ? container.GetTempIdByTypeAndPlayerId(playerId, horseType) : 0);
    }

    /// <summary>
    /// A 0 slot is empty; an empty cloth falls back to the role's initial cloth, then to the role
    /// model itself. Null when no body model can be made.
    /// </summary>
    public static GameObject CreateAvatarByFashionTempId(int playerId, int clothId, int wingId, int weaponId, int horseId)
    {
        PlayerDesc playerDesc = DataManager.Instance.PlayerDescContainer.GetData(playerId);
        if (clothId == 0 && playerDesc != null)
        {
            clothId = playerDesc.m_initialClothes;
        }

        GameObject body = CreateSingleFashionModel(GetModelName(clothId));
        if (body == null && playerDesc != null && !string.IsNullOrEmpty(playerDesc.m_modelCode))
        {
            body = ResourcesManager.Instance.GetCharacterPrefab(playerDesc.m_modelCode);
        }
        if (body == null)
        {
            Debuger.LogWarning("AvatarCreator: no model for player " + playerId + " cloth " + clothId);
            return null;
        }

        AttachPart(body, GetModelName(wingId), DOT_WING);
        AttachPart(body, GetModelName(weaponId), DOT_WEAPON);

        GameObject horse = CreateSingleFashionModel(GetModelName(horseId));
        if (horse == null)
        {
            return body;
        }
        // Mounted: the horse is the root that moves, the rider sits on its saddle point.
        body.transform.parent = EffectDot.GetDotTrans(horse, DOT_RIDE);
        body.transform.localPosition = Vector3.zero;
        body.transform.localRotation = Quaternion.identity;
        return horse;
    }

    public static GameObject CreateSingleFashionModel(string modelName)
    {
        return ResourcesManager.Instance.CreateFashionModel(modelName);
    }
    #endregion

    #region render
    public static Texture OpenTargetRender(GameObject obj)
    {
        return OpenTargetRender(obj, Vector3.zero, Vector3.zero);
    }

    /// <summary>
    /// Puts the object alone on the stage at pos (stage space) turned by the euler angles rot, and
    /// returns the texture the render camera draws into.
    /// </summary>
    public static Texture OpenTargetRender(GameObject obj, Vector3 pos, Vector3 rot)
    {
        PrepareRender();
        ClearStage();
        PutOnStage(obj, pos, rot);
        return m_RenderTexture;
    }

    /// <summary>
    /// Shows up to three avatars side by side; null slots are skipped. The avatars stay owned by
    /// their callers.
    /// </summary>
    public static Texture OpenKafuTargetRender(GameObject first, GameObject second, GameObject third)
    {
        PrepareRender();
        ClearStage();
        GameObject[] objs = { first, second, third };
        for (int i = 0; i < objs.Length; i++)
        {
            PutOnStage(objs[i], KAFU_SLOTS[i], new Vector3(0, 180, 0));
        }
        return m_RenderTexture;
    }

    /// <summary>
    /// Hides the stage: the shown models are destroyed and the camera stops drawing.
    /// </summary>
    public static void CloseTargetRender()
    {
        DestroyStageObjs();
        if (m_RenderCamera != null)
        {
            m_RenderCamera.enabled = false;
        }
    }

    /// <summary>
    /// Removes one shown model; the camera stops once the stage is empty.
    /// </summary>
    public static void HideTargetRender(GameObject obj)
    {
        if (obj != null)
        {
            m_StageObjs.Remove(obj);
            Object.Destroy(obj);
        }
        if (m_StageObjs.Count == 0 && m_RenderCamera != null)
        {
            m_RenderCamera.enabled = false;
        }
    }

    /// <summary>
    /// Releases the stage, camera and texture entirely (on leaving the town).
    /// </summary>
    public static void ClearTargetRender()
    {
        DestroyStageObjs();
        if (m_RenderRoot != null)
        {
            Object.Destroy(m_RenderRoot);
        }
        if (m_RenderTexture != null)
        {
            m_RenderTexture.Release();
        }
        m_RenderRoot = null;
        m_RenderCamera = null;
        m_RenderTexture = null;
    }
    #endregion

    #region private
    private static int GetTempId(Fashion fashion)
    {
        return fashion != null ? fashion.TempId : 0;
    }

    private static string GetModelName(int tempId)
    {
        return tempId != 0 ? DataManager.Instance.FashionDescContainer.GetModelName(tempId) : string.Empty;
    }

    private static void AttachPart(GameObject body, string modelName, string dotName)
    {
        GameObject part = CreateSingleFashionModel(modelName);
        if (part == null)
        {
            return;
        }
        part.transform.parent = EffectDot.GetDotTrans(body, dotName);
        part.transform.localPosition = Vector3.zero;
        part.transform.localRotation = Quaternion.identity;
        part.transform.localScale = Vector3.one;
    }

    private static void PrepareRender()
    {
        if (m_RenderRoot == null)
        {
            m_RenderRoot = new GameObject("AvatarRender");
            m_RenderRoot.transform.position = STAGE_POS;
            Object.DontDestroyOnLoad(m_RenderRoot);

            GameObject cameraObj = new GameObject("AvatarRenderCamera");
            cameraObj.transform.parent = m_RenderRoot.transform;
            cameraObj.transform.localPosition = CAMERA_OFFSET;
            cameraObj.transform.LookAt(m_RenderRoot.transform.position + new Vector3(0, 1f, 0));
            m_RenderCamera = cameraObj.AddComponent<Camera>();
            m_RenderCamera.cullingMask = 1 << RENDER_LAYER;
        }
        if (m_RenderTexture == null)
        {
            m_RenderTexture = new RenderTexture(RENDER_SIZE, RENDER_SIZE, 24, RenderTextureFormat.ARGB32);
        }
        m_RenderCamera.targetTexture = m_RenderTexture;
        m_RenderCamera.enabled = true;
    }

    private static void PutOnStage(GameObject obj, Vector3 pos, Vector3 rot)
    {
        if (obj == null)
        {
            return;
        }
        obj.transform.parent = m_RenderRoot.transform;
        obj.transform.localPosition = pos;
        obj.transform.localEulerAngles = rot;
        SetLayer(obj.transform, RENDER_LAYER);
        obj.SetActive(true);
        m_StageObjs.Add(obj);
    }

    /// <summary>
    /// Takes the previous models off the stage without destroying them: whoever made them still
    /// holds them (a view destroys its own model on hide).
    /// </summary>
    private static void ClearStage()
    {
        for (int i = 0; i < m_StageObjs.Count; i++)
        {
            if (m_StageObjs[i] != null)
            {
                m_StageObjs[i].SetActive(false);
            }
        }
        m_StageObjs.Clear();
    }

    private static void DestroyStageObjs()
    {
        for (int i = 0; i < m_StageObjs.Count; i++)
        {
            if (m_StageObjs[i] != null)
            {
                Object.Destroy(m_StageObjs[i]);
            }
        }
        m_StageObjs.Clear();
    }

    private static void SetLayer(Transform trans, int layer)
    {
        trans.gameObject.layer = layer;
        for (int i = 0; i < trans.childCount; i++)
        {
            SetLayer(trans.GetChild(i), layer);
        }
    }
    #endregion
}
