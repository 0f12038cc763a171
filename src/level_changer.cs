/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class level_changer : UnityEngine.MonoBehaviour
{
	public level_changer()
	{
	}

	public virtual void Main()
	{
	}
}
