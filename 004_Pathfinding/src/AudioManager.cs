/*
 * Plays background music and 2D or 3D sound effects, and keeps a single audio listener in the
 * scene. Every playback call gets an AudioSource on a target transform through GetAudioSource and
 * loads clips by name through ResourcesManager. Music plays on GameMain's transform. 2D sounds
 * play on a handler object parented under the listener object, or on the UI camera when no handler
 * exists yet. Play calls return early when the matching player preference reads 0; stop and mute
 * calls ignore it.
 */
using UnityEngine;

public class AudioManager
{
	
	/// <summary>
	/// Created on first access to Instance. The constructor does nothing, so the handler below
	/// stays null until AddListener or CreateListener runs.
	/// </summary>
	private static AudioManager m_Instance = null;
	
	public static AudioManager Instance
	{
		get
		{
			if (m_Instance == null)
			{
				m_Instance = new AudioManager();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// Transform that 2D sounds play from. It is parented to the listener object with zero local
	/// offset, so 2D sounds sit at the listener's position.
	/// </summary>
	private Transform m_2DAudioHandler;

	public AudioManager()
	{

	}

	public void AddListener(GameObject obj)
	{
		if (obj == null)
		{
			Debuger.LogError("Error: add listener failed...");
			return;
		}

		// DestroyImmediate is used because Destroy waits until the end of the frame. With Destroy,
		// the GetComponent check below would still find the old listener, no new one would be
		// added, and the object would end up with none.
		AudioListener oldListener = obj.GetComponent<AudioListener>();
		if (oldListener != null)
		{
			Object.DestroyImmediate(oldListener);
		}
		// This runs after the immediate removal, so it only schedules other objects' listeners.
		// The listener added at the end is created after the search, so it survives.
		DestroyAudioListener();
		
		if (m_2DAudioHandler == null)
		{
			m_2DAudioHandler = new GameObject("2DAudioHandler").transform;
		}
		if (m_2DAudioHandler != null)
		{
			m_2DAudioHandler.transform.parent = obj.transform;
			m_2DAudioHandler.transform.localPosition = Vector3.zero;
		}
		
		AudioListener audioListener = obj.GetComponent<AudioListener>();
		if (audioListener == null)
		{
			obj.AddComponent<AudioListener>();
		}
	}

	public void DeAttachListener()
	{
		if (m_2DAudioHandler != null)
		{
			m_2DAudioHandler.transform.parent = null;
		}
	}

	public AudioListener CreateListener()
	{
		DestroyAudioListener();
		GameObject obj = new GameObject("AudioListener");

		if (m_2DAudioHandler == null)
		{
			m_2DAudioHandler = new GameObject("2DAudioHandler").transform;
		}
		
		m_2DAudioHandler.transform.parent = obj.transform;
		m_2DAudioHandler.transform.localPosition = Vector3.zero;


		return obj.AddComponent<AudioListener>();
	}

	/// <summary>
	/// Destroy is deferred, so the listeners found here stay active until the end of the current
	/// frame.
	/// </summary>
	private void DestroyAudioListener()
	{
		AudioListener[] listenerArr = Object.FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
		if (listenerArr != null && listenerArr.Length > 0)
		{
			for (int i = 0; i < listenerArr.Length; i++)
			{
				GameObject.Destroy(listenerArr[i]);
			}
		}
	}

	public void PlayMusicIfDifferent(string musicName,float volume)
	{
		if(PlayerPrefsManager.Instance.GetMusic() == 0)
		{
			return;	
		}

		if (string.IsNullOrEmpty(musicName))
		{
			return;
		}
		
		// The music source is added to GameMain's transform on first use. MuteMusic and StopMusic
		// reuse the same source.
		AudioSource audioSource = GetAudioSource(GameMain.Instance.transform);
		// Swaps tracks when no clip is set or the current clip's name differs.
		if(audioSource != null && (audioSource.clip == null || audioSource.clip.name != musicName))
		{
			audioSource.loop = true;
			audioSource.volume = volume;
			audioSource.clip = ResourcesManager.Instance.LoadAudio(musicName);
			audioSource.Play();
		}

	}

	public void PlayMusicIfDifferent(string musicName)
	{
		PlayMusicIfDifferent(musicName, 1f);
	}

	public void PlayMusic(string musicName)
	{
		PlayMusic(musicName, 1f);
	}
	
	/// <summary>
	/// Unlike PlayMusicIfDifferent, this always reloads and restarts the clip, so passing the
	/// current track starts it again from the beginning.
	/// </summary>
	public void PlayMusic(string musicName, float volume)
	{
		if(PlayerPrefsManager.Instance.GetMusic() == 0)
		{
			return;	
		}

		if (string.IsNullOrEmpty(musicName))
		{
			return;
		}
		
		AudioSource audioSource = GetAudioSource(GameMain.Instance.transform);
		if (audioSource != null)
		{
			audioSource.loop = true;
			audioSource.volume = volume;
			audioSource.clip = ResourcesManager.Instance.LoadAudio(musicName);
			audioSource.Play();
		}
	}

	public void MuteMusic(bool isMute)
	{
		AudioSource audioSource = GetAudioSource(GameMain.Instance.transform);
		if (audioSource != null)
		{
			audioSource.mute = isMute;
		}
	}
	
	public void StopMusic()
	{
		AudioSource audioSource = GetAudioSource(GameMain.Instance.transform);
		if (audioSource != null)
		{
			audioSource.Stop();
		}
	}
	
	public void PlayBlockSound(string soundName, Transform trans)
	{

		if(PlayerPrefsManager.Instance.GetSound() == 0)
		{
			return;	
		}

		if (string.IsNullOrEmpty(soundName))
		{
			return;
		}
		
		AudioSource audioSource = GetAudioSource(trans);

		// A source that is still playing drops the request, so rapid repeats on the same transform
		// are heard once until the current clip ends.
		if (audioSource != null && !audioSource.isPlaying)
		{
			AudioClip clip = ResourcesManager.Instance.LoadAudio(soundName);

			if (clip == null)
			{
				return;
			}

			audioSource.playOnAwake = false;
			audioSource.loop = false;
			audioSource.volume = 1;
			audioSource.clip = clip;
			audioSource.Play();
		}
	}
  
  
	public void Play2DSound(string soundName)
	{
		if (m_2DAudioHandler != null)
		{
			Play2DSound(soundName, m_2DAudioHandler, 1f, false);
		}
		else
		{
			Play2DSound(soundName, UICamera.mainCamera.transform, 1f, false);
		}
	}

	public void PlayLoop2DSound(string soundName)
	{
		if (m_2DAudioHandler != null)
		{
			Play2DSound(soundName, m_2DAudioHandler, 1f, true);
		}
		else
		{
			Play2DSound(soundName, UICamera.mainCamera.transform, 1f, true);
		}
	}

	public float GetSoundLength(string soundName)
	{
		if (string.IsNullOrEmpty(soundName))
		{
			return 0f;
		}
		AudioClip clip = ResourcesManager.Instance.LoadAudio(soundName);
		if (clip == null)
		{
			return 0f;
		}
		return clip.length;
	}

	public void Play2DSound(string soundName, Transform trans, float volume, bool isLoop)
	{

		if(PlayerPrefsManager.Instance.GetSound() == 0)
		{
			return;	
		}

		if (string.IsNullOrEmpty(soundName))
		{
			return;
		}
		
		AudioSource audioSource = GetAudioSource(trans);

		if (audioSource != null)
		{
			AudioClip clip = ResourcesManager.Instance.LoadAudio(soundName);

			if (clip == null)
			{
				return;
			}

			// Looping playback replaces the clip and applies the volume. One-shots change neither,
			// so a loop on this source keeps playing underneath, and the one-shot uses the
			// source's current volume.
			audioSource.playOnAwake = false;			
			if (isLoop)
			{
				audioSource.volume = volume;
				audioSource.loop = true;
				audioSource.clip = clip;
				audioSource.Play();
			}
			else
			{
				audioSource.PlayOneShot(clip);
			}
		}
	}

	public void Play3DSound(string soundName, Transform trans)
	{
		Play3DSound(soundName, trans, 1f, false);


	}

	public void PlayLoop3DSound(string soundName, Transform trans)
	{
		Play3DSound(soundName, trans, 1f, true);
	}

	public void Play3DSound(string soundName, Transform trans, float volume, bool isLoop)
	{

		if(PlayerPrefsManager.Instance.GetSound() == 0)
		{
			return;	
		}

		if (string.IsNullOrEmpty(soundName))
		{
			return;
		}
		
		AudioSource audioSource = GetAudioSource(trans);

		if (audioSource != null)
		{
			AudioClip clip = ResourcesManager.Instance.LoadAudio(soundName);
			
			if (clip == null)
			{
				return;
			}

			audioSource.playOnAwake = false;
			// Every 3D sound uses this fixed rolloff: no attenuation within 6 units, and
			// attenuation stops changing beyond 15 units.
			audioSource.minDistance = 6f;
			audioSource.maxDistance = 15f;
			audioSource.volume = volume;
			if (isLoop)
			{
				audioSource.loop = isLoop;
				audioSource.clip = clip;
				audioSource.Play();
			}
			else
			{
				audioSource.PlayOneShot(clip);
			}

		}
	}

	public void Stop2DSound()
	{
		Transform tran = m_2DAudioHandler;
		if( tran == null)
			tran =  UICamera.mainCamera.transform;
			
		AudioSource audioSource = GetAudioSource(tran);
		if (audioSource != null)
		{
			audioSource.Stop();
		}
	}

	public void StopLoop2DSound(string soundName)
	{
		Transform tran = m_2DAudioHandler;
		if( tran == null)
			tran =  UICamera.mainCamera.transform;
			
		AudioSource audioSource = GetAudioSource(tran);
		// On the 2D source only looping playback assigns the clip, so this name check matches
		// loops started by PlayLoop2DSound. A different looping name keeps playing.
		if (audioSource != null && audioSource.clip != null &&  audioSource.clip.name == soundName)
		{
			audioSource.Stop();
		}
    }

	public void Stop3DSound(string soundName, Transform trans)
	{
		AudioSource audioSource = GetAudioSource( trans);
		if (audioSource != null && audioSource.clip != null &&  audioSource.clip.name == soundName)
		{
			audioSource.Stop();
		}
	}

	public void SetVolume(float percent)
	{
		// Sets the global master volume for every source. Unity uses a 0 to 1 range here.
		AudioListener.volume = percent;
	}
	
	public float GetVolume()
	{
		return AudioListener.volume;
	}


    /// <summary>
    /// Returns null only for a null speaker. Otherwise it reuses the transform's AudioSource or
    /// adds one, so every call aimed at a transform shares one source.
    /// </summary>
    private AudioSource GetAudioSource(Transform speaker)
    {
		if (speaker == null)
		{
			return null;
		}
		
		AudioSource audioSource = speaker.GetComponent<AudioSource>();

		if (audioSource != null)
        {
			return audioSource;
        }
		else
        {
			return speaker.gameObject.AddComponent<AudioSource>();
        }
    }
}
