using UnityEngine;

public class Torso : MonoBehaviour
{
}
