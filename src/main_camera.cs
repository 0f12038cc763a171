/// <summary>
/// Each frame this turns the camera to face target, then pins its local x to -2 and its world y to
/// 0.84. The z value is left untouched, so motion along that axis comes only from elsewhere.
/// </summary>
[System.Serializable]
public class main_camera : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject target;

	public main_camera()
	{
	}

	public virtual void Update()
	{
		this.transform.LookAt(target.transform.position);
		UnityEngine.Vector3 local_position = this.transform.localPosition;
		local_position.x = -2f;
		this.transform.localPosition = local_position;
		UnityEngine.Vector3 position = this.transform.position;
		position.y = 0.84f;
		this.transform.position = position;
	}

	public virtual void Main()
	{
	}
}
