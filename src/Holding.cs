using UnityEngine;

public class Holding : MonoBehaviour
{
	public bool isGMode;
}
