/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class bullet_enemy : UnityEngine.MonoBehaviour
{
	public bullet_enemy()
	{
	}

	public virtual void Main()
	{
	}
}
