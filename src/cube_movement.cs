/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class cube_movement : UnityEngine.MonoBehaviour
{
	public cube_movement()
	{
	}

	public virtual void Main()
	{
	}
}
