// Stand-in for Unity's UI, event system and UnityEvent packages, and for TextMeshPro's UI text.
using System;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		private Action m_Listeners;

		public void AddListener(Action call)
		{
			this.m_Listeners += call;
		}

		public void Invoke()
		{
			this.m_Listeners?.Invoke();
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// The host hands one to the pointer handlers of what the pointer is on.
	/// </summary>
	public class PointerEventData
	{
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.MonoBehaviour
	{
		public string text = "";

		public UnityEngine.Color color = new UnityEngine.Color(1f, 1f, 1f);
	}
}
