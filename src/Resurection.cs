using UnityEngine;

public class Resurection : MonoBehaviour
{
}
