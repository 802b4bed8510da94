/*
 * Fills a hover panel with one text row per stat description of a blessing, cloning a template row
 * into a grid and coloring each amount by whether it is marked positive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class BlessingStatsHover : MonoBehaviour
{
	internal void ShowStats(Curse myBlessing)
	{
		// Rows from the previous hover are destroyed first, counting down from the last child;
		// with a null blessing the grid is left empty.
		for (int i = this.statGrid.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Object.Destroy(this.statGrid.GetChild(i).gameObject);
		}
		if (!myBlessing)
		{
			return;
		}
		for (int j = 0; j < myBlessing.statDescriptions.Length; j++)
		{
			// Each row is a clone of sourceStat parented under statGrid, and it needs children
			// named BaseText, Value and Amount.
			GameObject statRow = UnityEngine.Object.Instantiate<GameObject>(this.sourceStat, this.statGrid);
			statRow.SetActive(true);
			statRow.transform.Find("BaseText").GetComponent<TextMeshProUGUI>().text = myBlessing.statDescriptions[j].specificText;
			statRow.transform.Find("Value").GetComponent<TextMeshProUGUI>().text = myBlessing.statDescriptions[j].value;
			statRow.transform.Find("Amount").GetComponent<TextMeshProUGUI>().text = myBlessing.statDescriptions[j].amount;
			if (myBlessing.statDescriptions[j].isPositive)
			{
				statRow.transform.Find("Amount").GetComponent<TextMeshProUGUI>().color = this.positiveCol;
			}
			else
			{
				statRow.transform.Find("Amount").GetComponent<TextMeshProUGUI>().color = this.negativeCol;
			}
		}
	}

	public Transform statGrid;

	public GameObject sourceStat;

	public Color negativeCol;

	public Color positiveCol;
}
