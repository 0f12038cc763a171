[System.Serializable]
public class drag_drop_controller : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform @object;
	private UnityEngine.Vector3 offSet;

	public drag_drop_controller()
	{
	}

	public virtual void Update()
	{
		UnityEngine.Ray ray = this.camera.ScreenPointToRay(UnityEngine.Input.mousePosition);

		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			if (!@object)
			{
				UnityEngine.RaycastHit hitInfo = default(UnityEngine.RaycastHit);

				if (UnityEngine.Physics.Raycast(ray, out hitInfo, float.PositiveInfinity))
				{
					@object = hitInfo.transform;
					offSet = @object.position - ray.origin;
				}
			}
		}
		else
		{
			if (UnityEngine.Input.GetButtonUp("Fire1"))
			{
				@object = null;
			}
		}

		if (@object)
		{
			@object.position = new UnityEngine.Vector3(ray.origin.x + offSet.x, @object.position.y, ray.origin.z + offSet.z);
		}
	}

	public virtual void Main()
	{
	}
}
