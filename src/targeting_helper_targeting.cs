/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class targeting_helper_targeting : UnityEngine.MonoBehaviour
{
	public targeting_helper_targeting()
	{
	}

	public virtual void Main()
	{
	}
}
