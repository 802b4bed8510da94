using UnityEngine;

public class RagdollHandler : MonoBehaviour
{
	private void Update()
	{
		if (this.timeToFall > 0f)
		{
			this.timeToFall -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Goes limp for the given seconds, or longer if already falling for longer.
	/// </summary>
	public void Fall(float seconds)
	{
		if (seconds > this.timeToFall)
		{
			this.timeToFall = seconds;
		}
	}

	public float notRagdollMultiplier = 1f;

	public float timeToFall = -1f;
}
