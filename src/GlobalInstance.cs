using UnityEngine;

/// <summary>
/// The one T of the scene, made when there is none.
/// </summary>
public static class GlobalInstance<T> where T : Component, new()
{
	public static T Instance
	{
		get
		{
			if (!GlobalInstance<T>.m_Instance)
			{
				GlobalInstance<T>.m_Instance = UnityEngine.Object.FindObjectOfType<T>();
			}
			if (!GlobalInstance<T>.m_Instance)
			{
				GlobalInstance<T>.m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return GlobalInstance<T>.m_Instance;
		}
	}

	public static bool HasInstance
	{
		get
		{
			return GlobalInstance<T>.m_Instance;
		}
	}

	private static T m_Instance;
}
