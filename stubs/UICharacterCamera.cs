// Stand-in for the game's renderer-side UICharacterCamera: it draws, so here it has nothing to compute.
using UnityEngine;

public class UICharacterCamera : MonoBehaviour
{
	public void Initialize()
	{
	}
}
