/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class targeting_helper : UnityEngine.MonoBehaviour
{
	public targeting_helper()
	{
	}

	public virtual void Main()
	{
	}
}
