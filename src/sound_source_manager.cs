/// <summary>
/// Keeps its GameObject across scene loads and destroys itself in Start when the static
/// sound_active is already true. That flag is set by sound_source, not here.
/// </summary>
[System.Serializable]
public class sound_source_manager : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static bool sound_active;

	public sound_source_manager()
	{
	}

	static sound_source_manager()
	{
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
	}

	public virtual void Start()
	{
		if (sound_active)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
