/// <summary>
/// Component with empty constructor and Main, so it adds no behaviour.
/// </summary>
[System.Serializable]
public class level_changer_score_display_final : UnityEngine.MonoBehaviour
{
	public level_changer_score_display_final()
	{
	}

	public virtual void Main()
	{
	}
}
