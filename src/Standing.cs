using UnityEngine;

public class Standing : MonoBehaviour
{
}
