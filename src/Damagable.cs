using UnityEngine;

public class Damagable : MonoBehaviour
{
	public bool dead;
}
