/// <summary>
/// Removes its own GameObject as soon as a collider tagged hero enters its trigger.
/// </summary>
[System.Serializable]
public class obstacle : UnityEngine.MonoBehaviour
{
	public obstacle()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.CompareTag("hero"))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
