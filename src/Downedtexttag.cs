using UnityEngine;

public class Downedtexttag : MonoBehaviour
{
}
