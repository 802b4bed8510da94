/*
 * Fires collisionEvent when a dead Damagable hits something outside its own root at a relative
 * speed of 5 or more. With onlyOnce it fires a single time; otherwise events are at least 0.1 s
 * apart. The counter starts at 1, so the first impact passes. Disable blocks any further events.
 */
using UnityEngine;
using UnityEngine.Events;

public class CarPostDeathExplosion : MonoBehaviour
{
	private void Start()
	{
		this.damagable = base.GetComponent<Damagable>();
	}

	private void Update()
	{
		if (!this.onlyOnce)
		{
			this.counter += Time.deltaTime;
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.root == base.transform.root)
		{
			return;
		}
		if (collision.relativeVelocity.magnitude < 5f)
		{
			return;
		}
		if (!this.damagable.dead)
		{
			return;
		}
		if (this.done)
		{
			return;
		}
		if (this.onlyOnce)
		{
			this.done = true;
		}
		else if (this.counter < 0.1f)
		{
			return;
		}
		this.counter = 0f;
		if (this.transformToMoveToCollisionPoint)
		{
			// Only the contact's height is used; x and z stay where they were.
			this.transformToMoveToCollisionPoint.position = new Vector3(this.transformToMoveToCollisionPoint.position.x, collision.contacts[0].point.y, this.transformToMoveToCollisionPoint.position.z);
		}
		this.collisionEvent.Invoke();
	}

	public void Disable()
	{
		this.done = true;
	}

	public UnityEvent collisionEvent;

	public bool onlyOnce = true;

	private float counter = 1f;

	private Damagable damagable;

	private bool done;

	public Transform transformToMoveToCollisionPoint;
}
