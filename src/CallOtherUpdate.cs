/*
 * Calls UpdateMe on each listed FollowScale once per frame, in array order.
 */
using UnityEngine;

public class CallOtherUpdate : MonoBehaviour
{
	private void Update()
	{
		for (int i = 0; i < this.follow.Length; i++)
		{
			this.follow[i].UpdateMe();
		}
	}

	public FollowScale[] follow;
}
