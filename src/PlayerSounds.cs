/*
 * Plays FMOD one-shot events for the player's jump, landing and footsteps; jump and land sound at
 * the camera, footsteps at the position given.
 */
using FMODUnity;
using UnityEngine;

public class PlayerSounds : MonoBehaviour
{
	private void Start()
	{
		// Inactive children are included, so the camera is found even when disabled; Jump and Land
		// need it to exist.
		soundPos = GetComponentInChildren<PlayerCamera>(true);
	}

	public void Jump()
	{
		RuntimeManager.PlayOneShot(jumpSound, soundPos.transform.position);
	}

	public void Land()
	{
		RuntimeManager.PlayOneShot(landSound, soundPos.transform.position);
	}

	public void Footstep(int hitMaterialID, Vector3 playPosition)
	{
		// Material IDs 0 to 6 pick ground, stone, wood, metal, meat, water and asphalt; any other
		// ID plays nothing.
		if (hitMaterialID == 0)
		{
			RuntimeManager.PlayOneShot(stepGround, playPosition);
			return;
		}
		if (hitMaterialID == 1)
		{
			RuntimeManager.PlayOneShot(stepStone, playPosition);
			return;
		}
		if (hitMaterialID == 2)
		{
			RuntimeManager.PlayOneShot(stepWood, playPosition);
			return;
		}
		if (hitMaterialID == 3)
		{
			RuntimeManager.PlayOneShot(stepMetal, playPosition);
			return;
		}
		if (hitMaterialID == 4)
		{
			RuntimeManager.PlayOneShot(stepMeat, playPosition);
			return;
		}
		if (hitMaterialID == 5)
		{
			RuntimeManager.PlayOneShot(stepWater, playPosition);
			return;
		}
		if (hitMaterialID != 6)
		{
			return;
		}
		RuntimeManager.PlayOneShot(stepAsphalt, playPosition);
	}

	private PlayerCamera soundPos;

	[EventRef]
	public string jumpSound;

	[EventRef]
	public string landSound;

	[EventRef]
	public string stepGround;

	[EventRef]
	public string stepStone;

	[EventRef]
	public string stepWood;

	[EventRef]
	public string stepMetal;

	[EventRef]
	public string stepMeat;

	[EventRef]
	public string stepWater;

	[EventRef]
	public string stepAsphalt;
}
