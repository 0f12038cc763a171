/// <summary>
/// Persistent music player whose Awake keeps its GameObject across scene loads. Start destroys it
/// if sound_source_manager.sound_active is already true, and after 0.1 seconds sets that flag, so
/// copies starting later remove themselves. Each frame, holding M or a set mute_sound starts
/// toggle_music. Volume is then forced to 1 or 0 from the static music_on.
/// </summary>
[System.Serializable]
public class sound_source : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static int sound_active;
	/// <summary>
	/// Static request flag: Update clears it and starts one toggle, so setting it from any code
	/// flips the music once.
	/// </summary>
	[System.NonSerialized]
	public static bool mute_sound;
	[System.NonSerialized]
	public static bool music_on = true;
	/// <summary>
	/// Locks out further toggles for 0.35 seconds. Holding M starts a coroutine every frame, so
	/// this makes a held key flip the music about every 0.35 s rather than every frame.
	/// </summary>
	private bool recently_switched_sound_modes;
	private bool audio_started;

	public sound_source()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		if (sound_source_manager.sound_active)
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
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.M))
		{
			StartCoroutine(toggle_music());
		}

		if (mute_sound)
		{
			mute_sound = false;
			StartCoroutine(toggle_music());
		}

		// Volume is reapplied every frame from the shared music_on, so a change takes effect on
		// the next Update. This needs an AudioSource on the same GameObject.
		if (music_on)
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

	public virtual System.Collections.IEnumerator toggle_music()
	{
		if (!recently_switched_sound_modes)
		{
			if (music_on)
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
		// Playback starts at most once per instance, however often start_audio is called.
		if (!audio_started)
		{
			audio_started = true;
			this.audio.Play();
		}
	}

	public virtual void Main()
	{
	}
}
