using UnityEngine;

public static class ExtensionMethods
{
	/// <summary>
	/// Depth first: a child's own children are searched before its next sibling.
	/// </summary>
	public static Transform FindChildRecursively(this Transform transform, string name)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			Transform found = (child.name == name) ? child : child.FindChildRecursively(name);
			if (found)
			{
				return found;
			}
		}
		return null;
	}

	public static void SetLayerRecursively(this GameObject gameObject, int layer)
	{
		gameObject.layer = layer;
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetLayerRecursively(layer);
		}
	}

	/// <summary>
	/// The component already there, else a new one.
	/// </summary>
	public static T FetchComponent<T>(this GameObject gameObject) where T : Component, new()
	{
		T component = gameObject.GetComponent<T>();
		if (!component)
		{
			component = gameObject.AddComponent<T>();
		}
		return component;
	}
}
