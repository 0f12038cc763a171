/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class menu_item : UnityEngine.MonoBehaviour
{
	public menu_item()
	{
	}

	public virtual void Main()
	{
	}
}
