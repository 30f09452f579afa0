// Stand-in for NGUI 3's events: UICamera's notifications (as static calls the Player makes for a finger), UIEventListener, UIButton, UIImageButton.
using System;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static GameObject mSelected;

	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) Notify(old, "OnSelect", false);
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	public static void Press(GameObject go, bool pressed)
	{
		Notify(go, "OnPress", pressed);
		if (pressed) selectedObject = go;
	}

	public static void Click(GameObject go)
	{
		Press(go, true);
		Press(go, false);
		Notify(go, "OnClick", null);
	}

	public static void Drag(GameObject go, Vector2 delta) { Notify(go, "OnDrag", delta); }

	public static void Input(string text) { Notify(mSelected, "OnInput", text); }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void StringDelegate(GameObject go, string text);

	[NonSerialized] public VoidDelegate onClick;
	[NonSerialized] public BoolDelegate onPress;
	[NonSerialized] public BoolDelegate onSelect;
	[NonSerialized] public VectorDelegate onDrag;
	[NonSerialized] public StringDelegate onInput;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnInput(string text) { if (onInput != null) onInput(gameObject, text); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>
/// Empty in this stub; NGUI's UIButton tints its target on hover and press and runs its onClick
/// delegates.
/// </summary>
public class UIButton : MonoBehaviour { }

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string disabledSprite;
	[SerializeField] bool mEnabled = true;

	public bool isEnabled
	{
		get { return mEnabled; }
		set
		{
			mEnabled = value;
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			string sprite = value ? normalSprite : disabledSprite;
			if (target != null && !string.IsNullOrEmpty(sprite)) target.spriteName = sprite;
		}
	}
}
