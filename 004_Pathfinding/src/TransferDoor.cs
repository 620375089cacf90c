/*
 * Holds a transfer door's source scene, target scene and exit position. For chapter-scene targets
 * the exit comes straight from Init; for any other target it comes from the city scene table,
 * keyed by both scene ids.
 */
using UnityEngine;

public class TransferDoor : MonoBehaviour 
{

	private int m_InSceneId;
	private int m_TransferSceneId;

	private Transform m_CacheTransform;
	private Vector3 m_ExitPosition;	

	public int InSceneId { get { return m_InSceneId; } }
	public int TransferSceneId { get { return m_TransferSceneId;} }
	public Transform CacheTransform { get { return m_CacheTransform; } }
	public Vector3 ExitPostion { get { return m_ExitPosition; } }

	void Awake()
	{
		m_CacheTransform = transform;
	}

	public void Init(int sceneId, int transferId ,Vector3 exitPoint)
	{
		m_InSceneId = sceneId;
		m_TransferSceneId = transferId;
		
		if(transferId == CitySceneManager.CHAPTER_SCENE)
		{
			m_ExitPosition = exitPoint;
		}
		else
		{
			m_ExitPosition = DataManager.Instance.CitySceneDescContainer.GetTransferExitPoint(sceneId, transferId);
		}

	}
	
}
