[System.Serializable]
public class sound_source : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static int sound_active;
	[System.NonSerialized]
	public static bool mute_sound;
	[System.NonSerialized]
	public static bool music_on = true;
	private bool recently_switched_sound_modes;
	private bool audio_started;

	public sound_source()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		bool flag = true;

		if (sound_source_manager.sound_active == flag)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		yield return new UnityEngine.WaitForSeconds(0.1f);
		sound_source_manager.sound_active = true;
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
	}

	public virtual void Update()
	{
		bool flag = true;

		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.M))
		{
			StartCoroutine(switch_music_off());
		}

		if (mute_sound == flag)
		{
			mute_sound = false;
			StartCoroutine(switch_music_off());
		}

		if (music_on == flag)
		{
			this.audio.volume = 1;
		}
		else
		{
			if (!music_on)
			{
				this.audio.volume = 0;
			}
		}
	}

	public virtual System.Collections.IEnumerator switch_music_off()
	{
		bool flag = true;

		if (!(recently_switched_sound_modes == flag))
		{
			if (music_on == flag)
			{
				recently_switched_sound_modes = true;
				music_on = false;
				yield return new UnityEngine.WaitForSeconds(0.35f);
				recently_switched_sound_modes = false;
			}
			else
			{
				if (!music_on)
				{
					recently_switched_sound_modes = true;
					music_on = true;
					yield return new UnityEngine.WaitForSeconds(0.35f);
					recently_switched_sound_modes = false;
				}
			}
		}
	}

	public virtual void start_audio()
	{
		bool flag = true;

		if (!(audio_started == flag))
		{
			audio_started = true;
			this.audio.Play();
		}
	}

	public virtual void Main()
	{
	}
}
