/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class player_sub : UnityEngine.MonoBehaviour
{
	public player_sub()
	{
	}

	public virtual void Main()
	{
	}
}
