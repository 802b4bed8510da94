using UnityEngine;

public class Hip : MonoBehaviour
{
}
