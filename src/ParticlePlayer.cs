using UnityEngine;

/// <summary>
/// The scene's effects by id.
/// </summary>
public class ParticlePlayer : MonoBehaviour
{
	private void Awake()
	{
		ParticlePlayer.instance = this;
	}

	/// <summary>
	/// Spawns the effect turned to the normal; a negative id plays nothing.
	/// </summary>
	public static void PlayEffect(int id, Vector3 position, Vector3 normal, Transform parent)
	{
		if (id < 0 || !ParticlePlayer.instance)
		{
			return;
		}
		GameObject effect = UnityEngine.Object.Instantiate<GameObject>(ParticlePlayer.instance.effects[id], parent);
		effect.transform.position = position;
		effect.transform.forward = normal;
	}

	public GameObject[] effects;

	private static ParticlePlayer instance;
}
