[System.Serializable]
public class segment_straight : UnityEngine.MonoBehaviour
{
	public string type;
	public UnityEngine.GameObject obstacle;
	public UnityEngine.GameObject disc;
	public UnityEngine.GameObject multiplier;
	public UnityEngine.GameObject crystal_green;
	public UnityEngine.GameObject crystal_red;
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
		int num;
		int num2;
		int num3;
		int num4;
		int num5;
		int num6;
		int num7;
		int num8;
		int num9;
		int num10;
		int num11;
		float num12 = UnityEngine.Random.Range(0f, 360f);
		UnityEngine.Vector3 vector = creation_point.transform.localEulerAngles;
		float num13;
		vector.z = num13 = num12;
		UnityEngine.Vector3 unityEngine;
		creation_point.transform.localEulerAngles = unityEngine = vector;
		float num14 = UnityEngine.Random.Range(0f, 360f);
		UnityEngine.Vector3 vector2 = creation_point_crystal.transform.localEulerAngles;
		float num15;
		vector2.z = num15 = num14;
		UnityEngine.Vector3 unityEngine2;
		creation_point_crystal.transform.localEulerAngles = unityEngine2 = vector2;

		if (this.type == "straight")
		{
			float num16 = UnityEngine.Random.Range(0f, 360f);
			UnityEngine.Vector3 vector3 = creation_point.transform.localEulerAngles;
			float num17;
			vector3.z = num17 = num16;
			UnityEngine.Vector3 unityEngine3;
			creation_point.transform.localEulerAngles = unityEngine3 = vector3;
			float num18 = UnityEngine.Random.Range(0f, 360f);
			UnityEngine.Vector3 vector4 = creation_point_crystal.transform.localEulerAngles;
			float num19;
			vector4.z = num19 = num18;
			UnityEngine.Vector3 unityEngine4;
			creation_point_crystal.transform.localEulerAngles = unityEngine4 = vector4;
			num = UnityEngine.Random.Range(1, 3);

			if (num == 1)
			{
				UnityEngine.Object.Instantiate(this.obstacle, random_position_crystal(), creation_point.transform.rotation);
			}
			else
			{
				if (num >= 2)
				{
					UnityEngine.Object.Instantiate(this.disc, random_position_crystal(), creation_point.transform.rotation);
				}
			}
			num2 = UnityEngine.Random.Range(1, 3);

			if (num2 == 1)
			{
				UnityEngine.Object.Instantiate(this.crystal_green, random_position_crystal(), creation_point.transform.rotation);
			}
			else
			{
				if (num2 >= 2)
				{
					UnityEngine.Object.Instantiate(this.crystal_red, random_position_crystal(), creation_point.transform.rotation);
				}
			}
			UnityEngine.Object.Instantiate(this.multiplier, random_position_crystal(), creation_point.transform.rotation);
		}
		else
		{
			if (this.type == "curve")
			{
				num3 = UnityEngine.Random.Range(1, 3);

				if (num3 == 1)
				{
					UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
				}
				else
				{
					if (num3 >= 2)
					{
						UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
					}
				}
				num4 = UnityEngine.Random.Range(1, 3);

				if (num4 == 1)
				{
					UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
				}
				else
				{
					if (num4 >= 2)
					{
						UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
					}
				}
			}
			else
			{
				if (this.type == "fork_2x")
				{
					num5 = UnityEngine.Random.Range(1, 3);

					if (num5 == 1)
					{
						UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
					}
					else
					{
						if (num5 >= 2)
						{
							UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
						}
					}
					num6 = UnityEngine.Random.Range(1, 3);

					if (num6 == 1)
					{
						UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
					}
					else
					{
						if (num6 >= 2)
						{
							UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
						}
					}
				}
				else
				{
					if (this.type == "fork_4x")
					{
						int num20 = UnityEngine.Random.Range(0, 360);
						UnityEngine.Vector3 vector5 = creation_point_02.transform.localEulerAngles;
						float num21;
						vector5.z = num21 = num20;
						UnityEngine.Vector3 unityEngine5;
						creation_point_02.transform.localEulerAngles = unityEngine5 = vector5;
						int num22 = UnityEngine.Random.Range(0, 360);
						UnityEngine.Vector3 vector6 = creation_point_crystal_02.transform.localEulerAngles;
						float num23;
						vector6.z = num23 = num22;
						UnityEngine.Vector3 unityEngine6;
						creation_point_crystal_02.transform.localEulerAngles = unityEngine6 = vector6;
						num7 = UnityEngine.Random.Range(1, 3);

						if (num7 == 1)
						{
							UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
							UnityEngine.Object.Instantiate(this.disc, creation_point_02.transform.position, creation_point_02.transform.rotation);
						}
						else
						{
							if (num7 >= 2)
							{
								UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
								UnityEngine.Object.Instantiate(this.obstacle, creation_point_02.transform.position, creation_point_02.transform.rotation);
							}
						}
						num8 = UnityEngine.Random.Range(1, 3);

						if (num8 == 1)
						{
							UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
							UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal_02.transform.position, creation_point_crystal_02.transform.rotation);
						}
						else
						{
							if (num8 >= 2)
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
							num9 = UnityEngine.Random.Range(1, 3);

							if (num9 == 1)
							{
								UnityEngine.Object.Instantiate(this.obstacle, creation_point.transform.position, creation_point.transform.rotation);
							}
							else
							{
								if (num9 >= 2)
								{
									UnityEngine.Object.Instantiate(this.disc, creation_point.transform.position, creation_point.transform.rotation);
								}
							}
							num10 = UnityEngine.Random.Range(1, 3);

							if (num10 == 1)
							{
								UnityEngine.Object.Instantiate(this.crystal_green, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
							}
							else
							{
								if (num10 >= 2)
								{
									UnityEngine.Object.Instantiate(this.crystal_red, creation_point_crystal.transform.position, creation_point_crystal.transform.rotation);
								}
							}
						}
					}
				}
			}
		}
		num11 = UnityEngine.Random.Range(1, 100);

		if (num11 >= 80)
		{
			UnityEngine.Object.Instantiate(this.multiplier, this.transform.position, this.transform.rotation);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionStay(UnityEngine.Collision collision)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.Invoke(collision.gameObject, "CompareTag", new object[] {"wall"})))
		{
			float num = this.transform.localEulerAngles.z + 30;
			UnityEngine.Vector3 vector = this.transform.localEulerAngles;
			float num2;
			vector.z = num2 = num;
			UnityEngine.Vector3 unityEngine;
			this.transform.localEulerAngles = unityEngine = vector;
		}
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		if (other.CompareTag("wall"))
		{
			float num = this.transform.localEulerAngles.z + 30;
			UnityEngine.Vector3 vector = this.transform.localEulerAngles;
			float num2;
			vector.z = num2 = num;
			UnityEngine.Vector3 unityEngine;
			this.transform.localEulerAngles = unityEngine = vector;
		}
	}

	public virtual UnityEngine.Vector3 random_position_crystal()
	{
		float x = this.transform.localPosition.x;
		float y = this.transform.localPosition.y;
		float z = this.transform.localPosition.z + UnityEngine.Random.Range(1f, 100f);
		return new UnityEngine.Vector3(x, y, z);
	}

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
