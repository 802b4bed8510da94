using UnityEngine;

public class Gravity : MonoBehaviour
{
}
