/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class sub_a : UnityEngine.MonoBehaviour
{
	public sub_a()
	{
	}

	public virtual void Main()
	{
	}
}
