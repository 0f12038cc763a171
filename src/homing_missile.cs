/// <summary>
/// Flies forward at drivespeed units per second and eases its rotation toward target with Slerp,
/// using a factor of deltaTime times damping, so a higher damping turns faster. Clicking Fire1
/// casts a ray from the main camera through the cursor and makes whatever it hits the new target.
/// </summary>
[System.Serializable]
public class homing_missile : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;
	public float damping;
	public int drivespeed;

	public homing_missile()
	{
		damping = 1f;
		drivespeed = 15;
	}

	public virtual void Update()
	{
		this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * drivespeed);
		// The target must be assigned before the first Update, because its position is read every
		// frame before any click can set it.
		UnityEngine.Quaternion quaternion = UnityEngine.Quaternion.LookRotation(target.position - this.transform.position);
		this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, quaternion, UnityEngine.Time.deltaTime * damping);

		if (UnityEngine.Input.GetButtonDown("Fire1"))
		{
			UnityEngine.Ray ray = UnityEngine.Camera.mainCamera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			UnityEngine.RaycastHit hitInfo;

			if (UnityEngine.Physics.Raycast(ray, out hitInfo))
			{
				UnityEngine.MonoBehaviour.print("HIT SOMETHING");
				target = hitInfo.transform;
			}
		}
	}

	public virtual void Main()
	{
	}
}
