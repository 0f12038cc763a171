/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class hero_old : UnityEngine.MonoBehaviour
{
	public hero_old()
	{
	}

	public virtual void Main()
	{
	}
}
