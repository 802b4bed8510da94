using UnityEngine;

public class CameraRotator : MonoBehaviour
{
	// Token: 0x06000BF5 RID: 3061 RVA: 0x0005C5A4 File Offset: 0x0005A7A4
	private void Update()
	{
		if (!Player.localPlayer)
		{
			return;
		}
		// Spin speed builds only in interface mode, with the left button held and no inventory
		// drag.
		if (Player.IsInterface() && Input.GetKey(KeyCode.Mouse0) && !InventoryUI.IsDragging)
		{
			this.rotSpeed += this.sensitivity * Input.GetAxis("Mouse X");
		}
		this.currentRot += this.rotSpeed * Time.deltaTime;
		base.transform.localEulerAngles = new Vector3(0f, this.currentRot, 0f);
	}

	// Token: 0x06000BF6 RID: 3062 RVA: 0x0005C637 File Offset: 0x0005A837
	private void FixedUpdate()
	{
		if (Input.GetKey(KeyCode.Mouse0))
		{
			// Damping is applied per physics step: 0.7 while held and 0.95 after release, so the
			// spin coasts after letting go.
			this.rotSpeed *= 0.7f;
			return;
		}
		this.rotSpeed *= 0.95f;
	}

	// Token: 0x04000F2E RID: 3886
	public float sensitivity = 1f;

	// Token: 0x04000F2F RID: 3887
	private float currentRot = -30f;

	// Token: 0x04000F30 RID: 3888
	private float rotSpeed;
}
