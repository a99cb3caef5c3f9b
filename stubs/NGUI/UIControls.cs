// Stand-in for NGUI's controls (UIButton, UIEventTrigger, UIInput, UIPopupList, UISlider,
// UIPlaySound), a Unity asset that can't be had here. Each control keeps its state and runs its
// EventDelegate lists when its value changes or its event is fired (OnClick, Submit, ...), with the
// control's static `current` set while they run.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] bool mIsEnabled = true;
	[SerializeField] string mNormalSprite;

	/// <summary>Whether the button takes clicks.</summary>
	public bool isEnabled { get { return enabled && mIsEnabled; } set { mIsEnabled = value; } }

	/// <summary>The sprite shown in the normal state; set on the button's own UISprite.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	/// <summary>A click on the button: runs onClick with UIButton.current set, if it is enabled.</summary>
	public void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onDragStart = new List<EventDelegate>();
	public List<EventDelegate> onDrag = new List<EventDelegate>();

	public void OnClick() { Fire(onClick); }
	public void OnDragStart() { Fire(onDragStart); }
	public void OnDrag(Vector2 delta) { Fire(onDrag); }

	void Fire(List<EventDelegate> list)
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = null; }
	}
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	/// <summary>The label that shows the typed text, if any.</summary>
	public UILabel label;
	public int characterLimit = 0;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	bool mSelected;

	public bool isSelected { get { return mSelected; } }

	/// <summary>The typed text, cut to characterLimit; a change runs onChange.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			string text = value ?? "";
			if (characterLimit > 0 && text.Length > characterLimit) text = text.Substring(0, characterLimit);
			if (text == mValue) return;
			mValue = text;
			if (label != null) label.text = text;
			Fire(onChange);
		}
	}

	/// <summary>Focus given or taken (sent as the "OnSelect" message).</summary>
	public void OnSelect(bool isSelected) { mSelected = isSelected; }

	/// <summary>The user's Enter key: runs onSubmit with UIInput.current set.</summary>
	public void Submit() { Fire(onSubmit); }

	void Fire(List<EventDelegate> list)
	{
		UIInput before = current;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = before; }
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<object> itemData = new List<object>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mSelectedItem;

	/// <summary>The chosen item; a change runs onChange with UIPopupList.current set.</summary>
	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (value == null) return;
			UIPopupList before = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = before; }
		}
	}

	/// <summary>The data added with the chosen item.</summary>
	public object data
	{
		get
		{
			int index = mSelectedItem == null ? -1 : items.IndexOf(mSelectedItem);
			return index >= 0 && index < itemData.Count ? itemData[index] : null;
		}
	}

	public void Clear()
	{
		items.Clear();
		itemData.Clear();
	}

	public void AddItem(string text) { AddItem(text, null); }

	public void AddItem(string text, object data)
	{
		items.Add(text);
		itemData.Add(data);
	}
}

public class UISlider : MonoBehaviour
{
	public static UISlider current;

	/// <summary>The widget that shows the filled part.</summary>
	public UIWidget foregroundWidget;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;

	/// <summary>The slider's value, 0 to 1 (in numberOfSteps steps if set); a change runs onChange.</summary>
	public float value
	{
		get
		{
			if (numberOfSteps > 1) return (float)System.Math.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float v = value < 0f ? 0f : (value > 1f ? 1f : value);
			if (v == mValue) return;
			float before = this.value;
			mValue = v;
			if (before == this.value) return;
			UISlider was = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = was; }
		}
	}
}

/// <summary>Plays a sound when its widget is clicked; sound is not played here.</summary>
public class UIPlaySound : MonoBehaviour
{
}
