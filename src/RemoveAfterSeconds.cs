using UnityEngine;

public class RemoveAfterSeconds : MonoBehaviour
{
	private void Update()
	{
		this.seconds -= Time.deltaTime;
		if (this.seconds <= 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public float seconds;
}
