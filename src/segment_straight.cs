/// <summary>
/// Populates a track segment once, in Start. It spins spawn anchors to random angles around z,
/// then, by the type string, spawns an obstacle or disc and a green or red crystal, each chosen by
/// a 50/50 roll. Last comes a chance roll for an extra multiplier at the segment's own pose. Five
/// type values have branches, and any other string skips straight to that final roll. Touching
/// anything tagged wall, by collision or trigger, rotates the segment 30 degrees around z.
/// </summary>
[System.Serializable]
public class segment_straight : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Chooses the spawning branch in Start by exact, case-sensitive string comparison. The
	/// constructor sets straight, but a value saved on a serialized instance replaces it.
	/// </summary>
	public string type;
	/// <summary>
	/// These are prefabs cloned by Start. The obstacle and disc are the two outcomes of one roll,
	/// and crystal_green and crystal_red of another. The multiplier is spawned by the straight
	/// branch and by the final chance roll.
	/// </summary>
	public UnityEngine.GameObject obstacle;
	public UnityEngine.GameObject disc;
	public UnityEngine.GameObject multiplier;
	public UnityEngine.GameObject crystal_green;
	public UnityEngine.GameObject crystal_red;
	/// <summary>
	/// Spawn anchors. The creation_point_02 and creation_point_crystal_02 anchors are read only in
	/// the fork_4x branch, while creation_point and creation_point_crystal are read for every type.
	/// </summary>
	public UnityEngine.Transform creation_point;
	public UnityEngine.Transform creation_point_02;
	public UnityEngine.Transform creation_point_crystal;
	public UnityEngine.Transform creation_point_crystal_02;

	public segment_straight()
	{
		type = "straight";
	}

	public virtual void Start()
	{
		int obstacle_roll;
		int crystal_roll;
		int multiplier_roll;
		// Both main anchors get a random z angle between 0 and 360 before the type check, so they
		// must be assigned even for a type with no matching branch.
		UnityEngine.Vector3 point_angles = creation_point.transform.localEulerAngles;
		point_angles.z = UnityEngine.Random.Range(0f, 360f);
		creation_point.transform.localEulerAngles = point_angles;
		UnityEngine.Vector3 crystal_angles = creation_point_crystal.transform.localEulerAngles;
		crystal_angles.z = UnityEngine.Random.Range(0f, 360f);
		creation_point_crystal.transform.localEulerAngles = crystal_angles;

		// The straight branch rolls both angles again, replacing the values set just above.
		if (this.type == "straight")
		{
			point_angles = creation_point.transform.localEulerAngles;
			point_angles.z = UnityEngine.Random.Range(0f, 360f);
			creation_point.transform.localEulerAngles = point_angles;
			crystal_angles = creation_point_crystal.transform.localEulerAngles;
			crystal_angles.z = UnityEngine.Random.Range(0f, 360f);
			creation_point_crystal.transform.localEulerAngles = crystal_angles;
			// Integer Random.Range excludes its upper bound, so this yields 1 or 2. The >= 2 test
			// therefore just means 2, an even split between obstacle and disc.
			obstacle_roll = UnityEngine.Random.Range(1, 3);

			if (obstacle_roll == 1)
			{
				// In this branch every spawn takes its position from random_position_crystal and
				// its rotation from creation_point. The crystal anchor's random angle is not
				// applied to any spawn here.
				UnityEngine.Object.Instantiate(this.obstacle, random_position_crystal(), creation_point.transform.rotation);
			}
			else
			{
				if (obstacle_roll >= 2)
				{
					UnityEngine.Object.Instantiate(this.disc, random_position_crystal(), creation_point.transform.rotation);
				}
			}
			crystal_roll = UnityEngine.Random.Range(1, 3);

			if (crystal_roll == 1)
			{
				UnityEngine.Object.Instantiate(this.crystal_green, random_position_crystal(), creation_point.transform.rotation);
			}
			else
			{
				if (crystal_roll >= 2)
				{
					UnityEngine.Object.Instantiate(this.crystal_red, random_position_crystal(), creation_point.transform.rotation);
				}
			}
			// Straight segments always get one multiplier here, on top of the 80-and-up chance
			// roll at the end of Start.
			UnityEngine.Object.Instantiate(this.multiplier, random_position_crystal(), creation_point.transform.rotation);
		}
		else
		{
			// The curve, fork_2x and curve_half branches behave the same way. Each places one
			// obstacle or disc at creation_point and one crystal at creation_point_crystal, using
			// those anchors' world position and rotation rather than a random offset.
			if (this.type == "curve")
			{
				obstacle_roll = UnityEngine.Random.Range(1, 3);

				if (obstacle_roll == 1)
				{
					UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
				}
				else
				{
					if (obstacle_roll >= 2)
					{
						UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
					}
				}
				crystal_roll = UnityEngine.Random.Range(1, 3);

				if (crystal_roll == 1)
				{
					UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
				}
				else
				{
					if (crystal_roll >= 2)
					{
						UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
					}
				}
			}
			else
			{
				if (this.type == "fork_2x")
				{
					obstacle_roll = UnityEngine.Random.Range(1, 3);

					if (obstacle_roll == 1)
					{
						UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
					}
					else
					{
						if (obstacle_roll >= 2)
						{
							UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
						}
					}
					crystal_roll = UnityEngine.Random.Range(1, 3);

					if (crystal_roll == 1)
					{
						UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
					}
					else
					{
						if (crystal_roll >= 2)
						{
							UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
						}
					}
				}
				else
				{
					if (this.type == "fork_4x")
					{
						// Only fork_4x randomizes the second anchor pair. The integer Range here
						// gives whole degrees 0 to 359, unlike the float angles above.
						UnityEngine.Vector3 point_02_angles = creation_point_02.transform.localEulerAngles;
						point_02_angles.z = UnityEngine.Random.Range(0, 360);
						creation_point_02.transform.localEulerAngles = point_02_angles;
						UnityEngine.Vector3 crystal_02_angles = creation_point_crystal_02.transform.localEulerAngles;
						crystal_02_angles.z = UnityEngine.Random.Range(0, 360);
						creation_point_crystal_02.transform.localEulerAngles = crystal_02_angles;
						obstacle_roll = UnityEngine.Random.Range(1, 3);

						// Both anchors always get one obstacle and one disc, so the roll only
						// decides placement. On 1 the obstacle goes to creation_point and the disc
						// to creation_point_02; on 2 they swap.
						if (obstacle_roll == 1)
						{
							UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
							UnityEngine.Object.Instantiate(this.disc, creation_point_02.transform.position, creation_point_02.transform.rotation);
						}
						else
						{
							if (obstacle_roll >= 2)
							{
								UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
								UnityEngine.Object.Instantiate(this.obstacle, creation_point_02.transform.position, creation_point_02.transform.rotation);
							}
						}
						// Crystals follow the same swap: green on the first anchor and red on the
						// second for 1, the reverse for 2.
						crystal_roll = UnityEngine.Random.Range(1, 3);

						if (crystal_roll == 1)
						{
							UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
							UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal_02.transform.position, creation_point_crystal_02.transform.rotation);
						}
						else
						{
							if (crystal_roll >= 2)
							{
								UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
								UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal_02.transform.position, creation_point_crystal_02.transform.rotation);
							}
						}
					}
					else
					{
						if (this.type == "curve_half")
						{
							obstacle_roll = UnityEngine.Random.Range(1, 3);

							if (obstacle_roll == 1)
							{
								UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
							}
							else
							{
								if (obstacle_roll >= 2)
								{
									UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
								}
							}
							crystal_roll = UnityEngine.Random.Range(1, 3);

							if (crystal_roll == 1)
							{
								UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
							}
							else
							{
								if (crystal_roll >= 2)
								{
									UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
								}
							}
						}
					}
				}
			}
		}
		// Range(1, 100) yields 1 to 99, so 80 to 99 pass, 20 of 99 outcomes or about 20%. This
		// runs for every type, including unmatched ones.
		multiplier_roll = UnityEngine.Random.Range(1, 100);

		if (multiplier_roll >= 80)
		{
			UnityEngine.Object.Instantiate(this.multiplier, this.transform.position, this.transform.rotation);
		}
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Runs every physics step while contact with a wall-tagged object lasts, so a steady contact
	/// keeps turning the segment by 30 degrees per step. The tag test calls CompareTag through
	/// dynamic invocation and converts the result to bool.
	/// </summary>
	public virtual void OnCollisionStay(UnityEngine.Collision collision)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(collision.gameObject, "CompareTag", new object[] {"wall"})))
		{
			UnityEngine.Vector3 angles = this.transform.localEulerAngles;
			// The new z is the old z plus 30. For example, z 350 becomes 380, which as an angle is
			// the same as 20.
			angles.z = angles.z + 30;
			this.transform.localEulerAngles = angles;
		}
	}

	/// <summary>
	/// The trigger path turns the segment only once per entry, unlike the repeated turning in
	/// OnCollisionStay.
	/// </summary>
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.CompareTag("wall"))
		{
			UnityEngine.Vector3 angles = this.transform.localEulerAngles;
			angles.z = angles.z + 30;
			this.transform.localEulerAngles = angles;
		}
	}

	/// <summary>
	/// Returns this segment's local x and y, with z pushed ahead by a random float from 1 to 100.
	/// For example, local position (0, 2, 40) with a draw of 25.5 gives (0, 2, 65.5), which
	/// Instantiate then uses as a world position.
	/// </summary>
	public virtual UnityEngine.Vector3 random_position_crystal()
	{
		float x = this.transform.localPosition.x;
		float y = this.transform.localPosition.y;
		float z = this.transform.localPosition.z + UnityEngine.Random.Range(1f, 100f);
		return new UnityEngine.Vector3(x, y, z);
	}

	/// <summary>
	/// Works like random_position_crystal, but takes x and y from creation_point's local position
	/// while z still comes from this segment plus 1 to 100.
	/// </summary>
	public virtual UnityEngine.Vector3 random_position_multiplier()
	{
		float x = this.creation_point.transform.localPosition.x;
		float y = this.creation_point.transform.localPosition.y;
		float z = this.transform.localPosition.z + UnityEngine.Random.Range(1f, 100f);
		return new UnityEngine.Vector3(x, y, z);
	}

	public virtual void Main()
	{
	}
}
