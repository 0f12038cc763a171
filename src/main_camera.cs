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
		float num = -2f;
		UnityEngine.Vector3 vector = this.transform.localPosition;
		float num2;
		vector.x = num2 = num;
		UnityEngine.Vector3 unityEngine;
		this.transform.localPosition = unityEngine = vector;
		num = 0.84f;
		UnityEngine.Vector3 vector2 = this.transform.position;
		float num3;
		vector2.y = num3 = num;
		UnityEngine.Vector3 unityEngine2;
		this.transform.position = unityEngine2 = vector2;
	}

	public virtual void Main()
	{
	}
}
