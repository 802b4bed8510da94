using UnityEngine;

public class HandRight : MonoBehaviour
{
}
