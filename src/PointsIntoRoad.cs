/*
 * At start, rebuilds each road's markers from the children of the matching child transform;
 * modularRoad needs at least one road per child.
 */
using EasyRoads3Dv3;
using UnityEngine;

public class PointsIntoRoad : MonoBehaviour
{
	private void Start()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			ERModularRoad erModularRoad = this.modularRoad[i];
			for (int j = erModularRoad.road.GetMarkerCount() - 1; j >= 0; j--)
			{
				// Keeps the first two markers and deletes the rest, working from the end so the
				// remaining indices stay valid.
				if (j > 1)
				{
					erModularRoad.road.DeleteMarker(j);
				}
			}
			// Example: a child with five points moves markers 0 and 1 and appends three more.
			for (int k = 0; k < base.transform.GetChild(i).childCount; k++)
			{
				if (k == 0 || k == 1)
				{
					erModularRoad.road.SetMarkerPosition(k, base.transform.GetChild(i).GetChild(k).transform.position);
				}
				else
				{
					erModularRoad.road.AddMarker(base.transform.GetChild(i).GetChild(k).transform.position);
				}
			}
			for (int l = 0; l < base.transform.GetChild(i).childCount; l++)
			{
				erModularRoad.road.SetMarkerPosition(l, base.transform.GetChild(i).GetChild(l).transform.position);
			}
		}
	}

	public Transform roadTarget;

	public ERModularRoad[] modularRoad;
}
