/*
 * Extends UIButton so that, during input handling, it tells UIManager how the mouse ray should
 * behave, then leaves the rest of the input processing to the base class.
 */
using UnityEngine;

//
// Special UIButton that also sets the Mouse Ray state
// while an onInput call back is occurring.
//

[AddComponentMenu("EZ GUI/Controls/Action Button")]
public class UIActionBtn : UIButton
{
	public override void OnInput (ref POINTER_INFO ptr)
	{
		if (deleted)
			return;
		
		// A disabled or hidden control goes straight to the base handler without changing the ray
		// state.
		if(!m_controlIsEnabled || IsHidden())
		{
			base.OnInput(ref ptr);
			return;
		}
		
		// A repeating button keeps the ray Constant while it is held in the ACTIVE state and sets
		// it Inactive otherwise.
		if(repeat == true)
		{
			UIManager.instance.RayActive = 
				(controlState == CONTROL_STATE.ACTIVE)
					? UIManager.RAY_ACTIVE_STATE.Constant
					: UIManager.RAY_ACTIVE_STATE.Inactive;
		}
		else if(ptr.evt == whenToInvoke)
		{
			UIManager.instance.RayActive = UIManager.RAY_ACTIVE_STATE.Momentary;
		}
		
		// The ray state is set before the base class handles the event and runs its callbacks.
		base.OnInput(ref ptr);
	}
	
	public static UIActionBtn Create(string name, Vector3 pos)
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		return go.AddComponent(typeof(UIActionBtn)) as UIActionBtn;
	}
	
	public static UIActionBtn Create(string name, Vector3 pos, Quaternion rotation)
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		go.transform.rotation = rotation;
		return go.AddComponent(typeof(UIActionBtn)) as UIActionBtn;
	}
}
