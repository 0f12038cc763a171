/// <summary>
/// Holds three TextMesh references set in the Inspector, but its Update and Main bodies are empty.
/// </summary>
[System.Serializable]
public class menu_item_extended : UnityEngine.MonoBehaviour
{
	public UnityEngine.TextMesh text_object_01;
	public UnityEngine.TextMesh text_object_02;
	public UnityEngine.TextMesh text_object_03;

	public menu_item_extended()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
