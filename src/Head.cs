using UnityEngine;

public class Head : MonoBehaviour
{
}
