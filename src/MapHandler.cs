using UnityEngine;

public class MapHandler : MonoBehaviour
{
	public static bool isMiniMap;
}
