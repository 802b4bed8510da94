using UnityEngine;

public class UILockedOutScreen : MonoBehaviour
{
	public enum LockedDoorMode
	{
		Death
	}
}
