using UnityEngine;

/// <summary>
/// Leaves its parent at Start and keeps to the target's position while the target lives.
/// </summary>
public class UnparentAndFollow : MonoBehaviour
{
	private void Awake()
	{
		if (!this.target)
		{
			this.target = base.transform.parent;
		}
	}

	private void Start()
	{
		base.transform.SetParent(null);
	}

	private void LateUpdate()
	{
		if (this.target)
		{
			base.transform.position = this.target.position;
		}
	}

	public Transform target;
}
