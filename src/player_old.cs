/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class player_old : UnityEngine.MonoBehaviour
{
	public player_old()
	{
	}

	public virtual void Main()
	{
	}
}
