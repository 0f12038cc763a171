/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class player : UnityEngine.MonoBehaviour
{
	public player()
	{
	}

	public virtual void Main()
	{
	}
}
