/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class enemy_normal_old : UnityEngine.MonoBehaviour
{
	public enemy_normal_old()
	{
	}

	public virtual void Main()
	{
	}
}
