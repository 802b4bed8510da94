using UnityEngine;

public class FollowScale : MonoBehaviour
{
	public void UpdateMe()
	{
		base.transform.localScale = this.target.localScale;
	}

	public Transform target;
}
