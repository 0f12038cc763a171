/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class button : UnityEngine.MonoBehaviour
{
	public button()
	{
	}

	public virtual void Main()
	{
	}
}
