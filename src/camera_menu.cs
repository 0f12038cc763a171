/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class camera_menu : UnityEngine.MonoBehaviour
{
	public camera_menu()
	{
	}

	public virtual void Main()
	{
	}
}
