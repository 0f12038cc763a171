/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class door_alarm : UnityEngine.MonoBehaviour
{
	public door_alarm()
	{
	}

	public virtual void Main()
	{
	}
}
