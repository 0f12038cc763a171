/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class menu_item_old : UnityEngine.MonoBehaviour
{
	public menu_item_old()
	{
	}

	public virtual void Main()
	{
	}
}
