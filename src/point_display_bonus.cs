/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class point_display_bonus : UnityEngine.MonoBehaviour
{
	public point_display_bonus()
	{
	}

	public virtual void Main()
	{
	}
}
