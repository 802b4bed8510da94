/*
 * Holds the transform that AssignToStreamer last set as the stream target.
 */
using UnityEngine;

public class AssignAllStreamers : MonoBehaviour
{
	public void AssignToStreamer(Transform target)
	{
		this.streamTarget = target;
	}

	public Transform streamTarget;
}
