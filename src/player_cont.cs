/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class player_cont : UnityEngine.MonoBehaviour
{
	public player_cont()
	{
	}

	public virtual void Main()
	{
	}
}
