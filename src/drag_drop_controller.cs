/// <summary>
/// Lets the mouse drag scene objects over the horizontal plane. Pressing Fire1 with nothing held
/// casts a ray from the Camera on this GameObject and grabs whatever it hits. Releasing Fire1 lets
/// go, and while an object is held it follows the ray origin in x and z.
/// </summary>
[System.Serializable]
public class drag_drop_controller : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform held_object;
	private UnityEngine.Vector3 offSet;

	public drag_drop_controller()
	{
	}

	public virtual void Update()
	{
		UnityEngine.Ray ray = this.camera.ScreenPointToRay(UnityEngine.Input.mousePosition);

		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			if (!held_object)
			{
				UnityEngine.RaycastHit hitInfo;

				if (UnityEngine.Physics.Raycast(ray, out hitInfo, float.PositiveInfinity))
				{
					held_object = hitInfo.transform;
					// The offset is stored at grab time so the object keeps its place relative to
					// the cursor instead of snapping onto it.
					offSet = held_object.position - ray.origin;
				}
			}
		}
		else
		{
			if (UnityEngine.Input.GetButtonUp("Fire1"))
			{
				held_object = null;
			}
		}

		if (held_object)
		{
			// The y value is left as the object's own, so dragging never lifts or lowers it.
			held_object.position = new UnityEngine.Vector3(ray.origin.x + offSet.x, held_object.position.y, ray.origin.z + offSet.z);
		}
	}

	public virtual void Main()
	{
	}
}
