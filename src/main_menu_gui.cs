/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class main_menu_gui : UnityEngine.MonoBehaviour
{
	public main_menu_gui()
	{
	}

	public virtual void Main()
	{
	}
}
