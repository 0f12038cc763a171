/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class player_ball : UnityEngine.MonoBehaviour
{
	public player_ball()
	{
	}

	public virtual void Main()
	{
	}
}
