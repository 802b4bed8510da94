using UnityEngine;

public class Healing : MonoBehaviour
{
}
