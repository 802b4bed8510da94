using UnityEngine;

public class StandingDataHandler : MonoBehaviour
{
}
