/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class level_changer_old : UnityEngine.MonoBehaviour
{
	public level_changer_old()
	{
	}

	public virtual void Main()
	{
	}
}
