/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class navigation_arrows : UnityEngine.MonoBehaviour
{
	public navigation_arrows()
	{
	}

	public virtual void Main()
	{
	}
}
