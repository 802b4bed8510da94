using UnityEngine;

/// <summary>
/// A force sent with damage, with the ids of who it came from.
/// </summary>
public class ForceWrapper
{
	public ForceWrapper(Vector3 force, byte sourceID, byte otherID)
	{
		this.force = force;
		this.sourceID = sourceID;
		this.otherID = otherID;
	}

	public Vector3 force;

	public byte sourceID;

	public byte otherID;
}
