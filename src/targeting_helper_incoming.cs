/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class targeting_helper_incoming : UnityEngine.MonoBehaviour
{
	public targeting_helper_incoming()
	{
	}

	public virtual void Main()
	{
	}
}
