// Stands in for Unity's UI scripts (UnityEngine.UI), the event system (UnityEngine.EventSystems) and
// UnityEvent (UnityEngine.Events). They keep their state; nothing is drawn or laid out.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	// Listeners added from code are not serialised, so a clone starts without them (as in Unity).
	[Serializable]
	public class UnityEvent
	{
		[NonSerialized] readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => calls.Add(call);
		/// <summary>
		/// Only listeners added from code exist here. Unity also calls the persistent listeners set
		/// in the Inspector.
		/// </summary>
		public void Invoke() { foreach (var call in calls.ToArray()) call(); }
	}

	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent<T0>
	{
		[NonSerialized] readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (var call in calls.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public class UIBehaviour : MonoBehaviour
	{
		public bool IsActive() => isActiveAndEnabled;
	}

	// The first enabled EventSystem is current; one is made on demand when the scene has none.
	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> systems = new List<EventSystem>();
		GameObject selected;

		public static EventSystem current
		{
			get
			{
				systems.RemoveAll(s => s == null);
				// Unity returns null when no EventSystem is enabled, instead of creating one.
				if (systems.Count == 0) Register(new GameObject("EventSystem").AddComponent<EventSystem>());
				return systems[0];
			}
		}

		internal static GameObject Selected => systems.Count > 0 && systems[0] != null ? systems[0].selected : null;
		internal static void Clear() => systems.Clear();
		static void Register(EventSystem s) { if (!systems.Contains(s)) systems.Add(s); }

		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (this.selected == selected) return;
			var previous = this.selected;
			this.selected = selected;
			// Only the deselect side is sent. Unity also sends OnSelect to the newly selected
			// object.
			if (previous != null) foreach (var h in previous.GetComponents<IDeselectHandler>()) h.OnDeselect(pointer);
		}

		void OnEnable() => Register(this);
		void OnDisable() => systems.Remove(this);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public virtual Color color { get => m_Color; set => m_Color = value; }
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";

		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_Sprite;

		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
	}

	public class RawImage : Graphic
	{
		[SerializeField] Texture m_Texture;

		public Texture texture { get => m_Texture; set => m_Texture = value; }
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;

		public bool interactable { get => m_Interactable; set => m_Interactable = value; }
		protected bool CanTap => IsActive() && m_Interactable;
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
	}

	public class Toggle : Selectable
	{
		[SerializeField] bool m_IsOn;

		/// <summary>
		/// Setting isOn only stores the value. Unity's Toggle also raises onValueChanged and
		/// updates its toggle group when the value changes.
		/// </summary>
		public bool isOn { get => m_IsOn; set => m_IsOn = value; }
	}

	// A tap selects the field and gives it the focus, which it keeps until another object is selected.
	public class InputField : Selectable, IDeselectHandler
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] string m_Text = "";
		[SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		bool focused;

		public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

		// A new text raises onValueChanged, as typing does.
		public string text
		{
			get => m_Text;
			set
			{
				if (m_Text == (value ?? "")) return;
				m_Text = value ?? "";
				m_OnValueChanged.Invoke(m_Text);
			}
		}
		public bool isFocused => focused && EventSystem.Selected == gameObject;

		public void OnPointerClick(PointerEventData eventData)
		{
			if (!CanTap) return;
			EventSystem.current.SetSelectedGameObject(gameObject, eventData);
			focused = true;
		}

		public void OnDeselect(BaseEventData eventData) => focused = false;

		void OnDisable() => focused = false;
	}
}
