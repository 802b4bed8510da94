using UnityEngine;

public class WeaponDebugger : MonoBehaviour
{
}
