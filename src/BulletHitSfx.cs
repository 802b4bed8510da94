/*
 * Plays FMOD one-shots for a projectile: a fly-by swosh near the local player's camera, and an
 * impact sound chosen by surface ID. Start tries the swosh only when a MoveTransform, a non-empty
 * Swosh event and a local player all exist.
 */
using System.Collections;
using FMODUnity;
using UnityEngine;

public class BulletHitSfx : MonoBehaviour
{
	private void Start()
	{
		this.moveTrans = base.GetComponent<MoveTransform>();
		if (this.moveTrans && this.Swosh != "" && Player.localPlayer)
		{
			this.PlaySwosh();
		}
	}

	private void Update()
	{
	}

	public void PlaySwosh()
	{
		Vector3 position = Player.localPlayer.m_playerCamera.transform.position;
		// The swosh plays only when the camera is within 30 degrees of the projectile's forward
		// direction and at least 2 units away.
		if (Vector3.Angle(position - base.transform.position, base.transform.forward) > 30f)
		{
			return;
		}
		float distance = Vector3.Distance(position, base.transform.position);
		if (distance < 2f)
		{
			return;
		}
		// The pass point is the camera's distance along the launch direction; if the camera is
		// more than 10 units from it, nothing plays.
		Vector3 passPoint = base.transform.position + base.transform.TransformDirection(this.moveTrans.startForce).normalized * distance;
		if (Vector3.Distance(passPoint, position) > 10f)
		{
			return;
		}
		// Example: a distance of 100 and a startForce magnitude of 200 give a 0.5 s delay, with
		// the sound placed 0.125 × gravity below the pass point.
		float delay = distance / this.moveTrans.startForce.magnitude;
		float drop = delay * delay * this.moveTrans.gravity * 0.5f;
		base.StartCoroutine(this.PlaySwoshAfterDelay(delay, passPoint + Vector3.down * drop));
	}

	private IEnumerator PlaySwoshAfterDelay(float time, Vector3 playPosition)
	{
		yield return new WaitForSeconds(time);
		RuntimeManager.PlayOneShot(this.Swosh, playPosition);
		yield break;
	}

	public void PlaySound(int hitMaterialID, Vector3 playPosition)
	{
		// IDs 0 to 6 each map to one surface event; any other ID plays nothing.
		switch (hitMaterialID)
		{
		case 0:
			RuntimeManager.PlayOneShot(this.Ground, playPosition);
			break;
		case 1:
			RuntimeManager.PlayOneShot(this.Stone, playPosition);
			break;
		case 2:
			RuntimeManager.PlayOneShot(this.Wood, playPosition);
			break;
		case 3:
			RuntimeManager.PlayOneShot(this.Metal, playPosition);
			break;
		case 4:
			RuntimeManager.PlayOneShot(this.Meat, playPosition);
			break;
		case 5:
			RuntimeManager.PlayOneShot(this.Water, playPosition);
			break;
		case 6:
			RuntimeManager.PlayOneShot(this.Asphalt, playPosition);
			break;
		}
	}

	[EventRef]
	public string Swosh;

	[EventRef]
	public string Ground;

	[EventRef]
	public string Stone;

	[EventRef]
	public string Wood;

	[EventRef]
	public string Metal;

	[EventRef]
	public string Meat;

	[EventRef]
	public string Water;

	[EventRef]
	public string Asphalt;

	private MoveTransform moveTrans;
}
