/*
 * Passes pointer click, enter and exit to the nearest BlessingsMenu among its parents, along with
 * its own blessing. A click also passes the button's sibling index, which is its offer or slot
 * number.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An offer or slot button of the altar menu.
/// </summary>
public class BlessingButton : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		base.GetComponentInParent<BlessingsMenu>().ClickBlessing(this.myBlessing, base.transform.GetSiblingIndex());
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		base.GetComponentInParent<BlessingsMenu>().StartHover(this.myBlessing, base.gameObject);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		base.GetComponentInParent<BlessingsMenu>().EndHover();
	}

	public Curse myBlessing;
}
