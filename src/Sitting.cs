using UnityEngine;

public class Sitting : MonoBehaviour
{
	public void GetOut()
	{
		this.seat = null;
	}

	public Transform seat;
}
