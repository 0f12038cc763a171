/// <summary>
/// Trigger that extends the floor when a collider tagged player enters. For each enabled direction
/// flag it clones floor_tile at the parent's position shifted by 100 units in x, z or both, using
/// the parent's rotation. It then destroys its own GameObject, so each trigger spawns tiles only
/// once. With self_destroy set, any entering collider, tagged or not, first destroys parent_object.
/// </summary>
[System.Serializable]
public class terrain_creator : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject floor_tile;
	public string type;
	/// <summary>
	/// The direction flags are independent, so several can be on and each adds its own tile. For
	/// example, forward and diagonal_right with a parent at (0, 0, 0) spawn tiles at (0, 0, 100)
	/// and (100, 0, 100).
	/// </summary>
	public bool forward;
	public bool sideways_right;
	public bool sideways_left;
	public bool diagonal_right;
	public bool diagonal_left;
	public bool first;
	public bool self_destroy;
	public UnityEngine.GameObject parent_object;

	public terrain_creator()
	{
		type = "forward";
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (self_destroy)
		{
			// This check runs before the tag test, so a collider without the player tag still
			// destroys parent_object.
			UnityEngine.Object.Destroy(parent_object);
		}

		if (other.CompareTag("player"))
		{
			if (forward)
			{
				// A parent transform is required. The offsets are added in world axes, so they are
				// not rotated by the parent's orientation.
				UnityEngine.Object.Instantiate(this.floor_tile, new UnityEngine.Vector3(this.transform.parent.position.x, this.transform.parent.position.y, this.transform.parent.position.z + 100), this.transform.parent.rotation);
			}

			if (sideways_right)
			{
				UnityEngine.Object.Instantiate(this.floor_tile, new UnityEngine.Vector3(this.transform.parent.position.x + 100, this.transform.parent.position.y, this.transform.parent.position.z), this.transform.parent.rotation);
			}

			if (sideways_left)
			{
				UnityEngine.Object.Instantiate(this.floor_tile, new UnityEngine.Vector3(this.transform.parent.position.x - 100, this.transform.parent.position.y, this.transform.parent.position.z), this.transform.parent.rotation);
			}

			if (diagonal_right)
			{
				UnityEngine.Object.Instantiate(this.floor_tile, new UnityEngine.Vector3(this.transform.parent.position.x + 100, this.transform.parent.position.y, this.transform.parent.position.z + 100), this.transform.parent.rotation);
			}

			if (diagonal_left)
			{
				UnityEngine.Object.Instantiate(this.floor_tile, new UnityEngine.Vector3(this.transform.parent.position.x - 100, this.transform.parent.position.y, this.transform.parent.position.z + 100), this.transform.parent.rotation);
			}
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
