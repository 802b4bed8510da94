using UnityEngine;

public class HasControl : MonoBehaviour
{
	public bool hasControl;

	public bool hasVisualControl;
}
