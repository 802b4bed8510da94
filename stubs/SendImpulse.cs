// Stand-in for the game's renderer-side SendImpulse: it draws, so here it has nothing to compute.
using UnityEngine;

public class SendImpulse : MonoBehaviour
{
	public void Pulse()
	{
	}
}
