/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class enemy_attack : UnityEngine.MonoBehaviour
{
	public enemy_attack()
	{
	}

	public virtual void Main()
	{
	}
}
