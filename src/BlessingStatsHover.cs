using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


/// <summary>
/// Fills the hover panel with one row per stat description of the hovered blessing.
/// </summary>
public class BlessingStatsHover : MonoBehaviour
{
	// Token: 0x06000311 RID: 785 RVA: 0x0000EE94 File Offset: 0x0000D094
	internal void ShowStats(Curse myBlessing)
	{
		// Rows from the previous hover are removed before the null check, so a null blessing
		// leaves an empty grid.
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
			// The template may be inactive, so each clone is switched on. The template needs
			// children named BaseText, Value and Amount.
			GameObject statRow = UnityEngine.Object.Instantiate<GameObject>(this.sourceStat, this.statGrid);
			statRow.SetActive(true);
			statRow.transform.Find("BaseText").GetComponent<TextMeshProUGUI>().text = myBlessing.statDescriptions[j].specificText;
			statRow.transform.Find("Value").GetComponent<TextMeshProUGUI>().text = myBlessing.statDescriptions[j].value;
			statRow.transform.Find("Amount").GetComponent<TextMeshProUGUI>().text = myBlessing.statDescriptions[j].amount;
			// Only the Amount text is tinted, based on whether the stat is positive.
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

	// Token: 0x04000330 RID: 816
	public Transform statGrid;

	// Token: 0x04000331 RID: 817
	public GameObject sourceStat;

	// Token: 0x04000332 RID: 818
	public Color negativeCol;

	// Token: 0x04000333 RID: 819
	public Color positiveCol;
}
