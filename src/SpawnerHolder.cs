using UnityEngine;

public class SpawnerHolder : MonoBehaviour
{
	/// <summary>
	/// The shooter's root.
	/// </summary>
	public Transform spawner;
}
