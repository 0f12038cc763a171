/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class controller : UnityEngine.MonoBehaviour
{
	public controller()
	{
	}

	public virtual void Main()
	{
	}
}
