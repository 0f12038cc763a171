/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class point_display : UnityEngine.MonoBehaviour
{
	public point_display()
	{
	}

	public virtual void Main()
	{
	}
}
