/*
 * Springs this transform toward target: FixedUpdate adds the offset to velocity and damps it by
 * 0.9, and Update moves it by velocity times frame time.
 */
using UnityEngine;

public class CamerUIWobble : MonoBehaviour
{
	private void Start()
	{
		this.rig = base.GetComponentInParent<Rigidbody>();
	}

	private void Update()
	{
		base.transform.position += this.velocity * Time.deltaTime * 1f;
	}

	private void FixedUpdate()
	{
		this.velocity += this.target.position - base.transform.position;
		this.velocity *= this.drag;
	}

	public Transform target;

	private Rigidbody rig;

	private float drag = 0.9f;

	private Vector3 velocity = Vector3.zero;
}
