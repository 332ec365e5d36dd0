// Stands in for the EZ GUI plug-in: sprite text, scroll list, list item, button, the UI manager and its pointer and control-state types.
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, TAP, MOVE, DRAG }

	public INPUT_EVENT evt;
}

public enum CONTROL_STATE { NORMAL, OVER, ACTIVE }

public class SpriteText : MonoBehaviour
{
	[SerializeField] string text = "";

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}

// A control that calls methodToInvoke on scriptWithMethodToInvoke when the pointer event equals whenToInvoke.
public class UIButton : MonoBehaviour
{
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;
	public bool repeat;

	protected bool deleted;
	protected bool m_controlIsEnabled = true;
	protected bool m_hidden;
	CONTROL_STATE m_ctrlState;

	public CONTROL_STATE controlState { get { return m_ctrlState; } }

	public virtual bool IsHidden ()
	{
		return m_hidden;
	}

	public virtual void OnInput (ref POINTER_INFO ptr)
	{
		if (deleted || !m_controlIsEnabled || IsHidden ())
			return;
		switch (ptr.evt) {
		case POINTER_INFO.INPUT_EVENT.PRESS:
		case POINTER_INFO.INPUT_EVENT.DRAG:
			m_ctrlState = CONTROL_STATE.ACTIVE;
			break;
		case POINTER_INFO.INPUT_EVENT.MOVE:
			m_ctrlState = CONTROL_STATE.OVER;
			break;
		case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
			break;
		default:
			m_ctrlState = CONTROL_STATE.NORMAL;
			break;
		}
		if (ptr.evt == whenToInvoke && scriptWithMethodToInvoke != null)
			scriptWithMethodToInvoke.Invoke (methodToInvoke, delay);
	}

	protected virtual void OnDestroy ()
	{
		deleted = true;
	}
}

public class UIListItem : UIButton
{
}

public class UIScrollList : MonoBehaviour
{
	// Instantiates the prefab as the list's last child and returns its list item (null when the prefab has none).
	public UIListItem CreateItem (GameObject prefab)
	{
		GameObject go = (GameObject)Instantiate (prefab);
		go.transform.SetParent (transform, false);
		return go.GetComponent<UIListItem> ();
	}

	public void ScrollListTo (float pos)
	{
	}
}

public class UIManager : MonoBehaviour
{
	public enum RAY_ACTIVE_STATE { Inactive, Momentary, Constant }

	static UIManager s_instance;

	public RAY_ACTIVE_STATE RayActive { get; set; }

	public static UIManager instance
	{
		get
		{
			if (!s_instance) {
				s_instance = FindObjectOfType (typeof (UIManager)) as UIManager;
				if (!s_instance)
					s_instance = new GameObject ("UIManager").AddComponent<UIManager> ();
			}
			return s_instance;
		}
	}
}
