/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class button_ch02_controller : UnityEngine.MonoBehaviour
{
	public button_ch02_controller()
	{
	}

	public virtual void Main()
	{
	}
}
