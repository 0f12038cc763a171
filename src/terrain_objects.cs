/// <summary>
/// At Start this scatters three ramp clones around the object, keeping its y and rotation. Each
/// ramp's x is offset by a random -50 to 50 and its z by 0 to 100, both in world axes. The obstacle
/// and pickup fields are not read by any of these methods.
/// </summary>
[System.Serializable]
public class terrain_objects : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject obstacle;
	public UnityEngine.GameObject pickup;
	public UnityEngine.GameObject ramp;

	public terrain_objects()
	{
	}

	public virtual void Start()
	{
		// Each call draws fresh offsets, so the three ramps are placed independently and may
		// overlap.
		UnityEngine.Object.Instantiate(this.ramp, new UnityEngine.Vector3(this.transform.position.x + UnityEngine.Random.Range(-50f, 50f), this.transform.position.y, this.transform.position.z + UnityEngine.Random.Range(0, 100f)), this.transform.rotation);
		UnityEngine.Object.Instantiate(this.ramp, new UnityEngine.Vector3(this.transform.position.x + UnityEngine.Random.Range(-50f, 50f), this.transform.position.y, this.transform.position.z + UnityEngine.Random.Range(0, 100f)), this.transform.rotation);
		UnityEngine.Object.Instantiate(this.ramp, new UnityEngine.Vector3(this.transform.position.x + UnityEngine.Random.Range(-50f, 50f), this.transform.position.y, this.transform.position.z + UnityEngine.Random.Range(0, 100f)), this.transform.rotation);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
