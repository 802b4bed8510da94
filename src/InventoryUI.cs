using UnityEngine;

/// <summary>
/// The local player's inventory screen, spawned by Player.
/// </summary>
public class InventoryUI : MonoBehaviour
{
	private void Awake()
	{
		InventoryUI.instance = this;
	}

	private void Update()
	{
		this.lockoutSecondsLeft -= Time.deltaTime;
	}

	public static void SetState(bool open)
	{
		Player.usingInterface = open;
	}

	/// <summary>
	/// Shows the locked-out screen of that mode for the given seconds.
	/// </summary>
	public void PlayLockoutScreen(UILockedOutScreen.LockedDoorMode mode, float seconds)
	{
		this.lockoutMode = mode;
		this.lockoutSecondsLeft = seconds;
	}

	public static InventoryUI instance;

	public static bool IsDragging;

	public UILockedOutScreen.LockedDoorMode lockoutMode;

	public float lockoutSecondsLeft;
}
