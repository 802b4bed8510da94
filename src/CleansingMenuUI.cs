using UnityEngine;

public class CleansingMenuUI : MonoBehaviour
{
	public void Init(BlessingsMenu menu)
	{
		this.m_Menu = menu;
	}

	private BlessingsMenu m_Menu;
}
