// Stand-in for the Unity engine's UI, EventSystems and Events namespaces (not the engine itself):
// only the members that the game and the start use.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	/// <summary>
	/// A plain field: unlike Unity's Slider, the value is not clamped to a range and fires no
	/// change event.
	/// </summary>
	public class Slider : Behaviour { public float value; }
	public class Toggle : Behaviour { public bool isOn; }
	public class CanvasScaler : Behaviour { public Vector2 referenceResolution; }
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public class PointerEventData { public Vector2 delta; }
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
}
