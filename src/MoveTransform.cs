using UnityEngine;

/// <summary>
/// Flies along its start force, turned by the transform, and falls by its gravity.
/// </summary>
public class MoveTransform : MonoBehaviour
{
	private void Start()
	{
		this.velocity = base.transform.TransformDirection(this.startForce);
	}

	private void Update()
	{
		this.velocity += Vector3.down * this.gravity * Time.deltaTime;
		base.transform.position += this.velocity * Time.deltaTime;
	}

	public Vector3 startForce;

	public Vector3 velocity;

	public float gravity;
}
