// Stand-in for the game's renderer-side Eyes: it draws, so here it has nothing to compute.
using UnityEngine;

public class Eyes : MonoBehaviour
{
	public void Blink()
	{
	}
}
