/*
 * Spins this object around Y while the interface is open and the left mouse drags horizontally.
 * The speed is damped each physics step, by 0.7 while the button is held and by 0.95 after
 * release.
 */
using UnityEngine;

public class CameraRotator : MonoBehaviour
{
	private void Update()
	{
		if (!Player.localPlayer)
		{
			return;
		}
		if (Player.IsInterface() && Input.GetKey(KeyCode.Mouse0) && !InventoryUI.IsDragging)
		{
			this.rotSpeed += this.sensitivity * Input.GetAxis("Mouse X");
		}
		this.currentRot += this.rotSpeed * Time.deltaTime;
		base.transform.localEulerAngles = new Vector3(0f, this.currentRot, 0f);
	}

	private void FixedUpdate()
	{
		if (Input.GetKey(KeyCode.Mouse0))
		{
			this.rotSpeed *= 0.7f;
			return;
		}
		this.rotSpeed *= 0.95f;
	}

	public float sensitivity = 1f;

	private float currentRot = -30f;

	private float rotSpeed;
}
