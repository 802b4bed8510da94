using UnityEngine;

/// <summary>
/// Runs ManagedFixedUpdate once each physics step after it has started.
/// </summary>
public abstract class ManagedFixedUpdateObject : MonoBehaviour
{
	protected virtual void Start()
	{
		this.m_Started = true;
	}

	private void FixedUpdate()
	{
		if (this.m_Started)
		{
			this.ManagedFixedUpdate();
		}
	}

	public abstract void ManagedFixedUpdate();

	private bool m_Started;
}
