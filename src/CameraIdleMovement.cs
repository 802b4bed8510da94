/*
 * Adds idle drift to a camera's local position, made of two Perlin noise waves on its up and right
 * axes and a spring offset that mouse movement pushes. Unscaled time drives it, so it keeps moving
 * when the time scale is 0.
 */
using UnityEngine;

public class CameraIdleMovement : MonoBehaviour
{
	private void Start()
	{
		this.startPos = base.transform.localPosition;
	}

	private void Update()
	{
		// The spring pulls back against the offset at a factor of 10, and the velocity is then
		// damped by 0.8 each frame.
		this.velocity += -this.velocityPos * 10f;
		this.velocity.y = this.velocity.y + Input.GetAxis("Mouse Y") * 0.1f;
		this.velocity.x = this.velocity.x + Input.GetAxis("Mouse X") * 0.1f;
		this.velocity *= 0.8f;
		this.velocityPos += this.velocity * Time.unscaledDeltaTime * 0.1f;
		float drift = 0.05f;
		base.transform.localPosition = this.startPos + base.transform.up * Mathf.PerlinNoise(Time.unscaledTime * 0.1f, Time.unscaledTime * 0.1f) * drift + base.transform.right * Mathf.PerlinNoise(Time.unscaledTime * 0.12f, Time.unscaledTime * 0.12f) * drift + this.velocityPos;
		base.transform.localPosition = Vector3.Lerp(base.transform.localPosition, this.startPos, Time.unscaledDeltaTime * 0.05f);
	}

	private void FixedUpdate()
	{
	}

	private Vector3 startPos;

	private Vector3 velocityPos;

	private Vector3 velocity;
}
