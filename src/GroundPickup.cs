using UnityEngine;

public class GroundPickup : MonoBehaviour
{
}
