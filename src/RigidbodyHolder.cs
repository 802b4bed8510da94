using System.Collections.Generic;
using UnityEngine;

public class RigidbodyHolder : MonoBehaviour
{
	private void Awake()
	{
		this.AllRigs = new List<Rigidbody>(base.GetComponentsInChildren<Rigidbody>());
	}

	public List<Rigidbody> AllRigs;
}
