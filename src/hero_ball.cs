/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class hero_ball : UnityEngine.MonoBehaviour
{
	public hero_ball()
	{
	}

	public virtual void Main()
	{
	}
}
