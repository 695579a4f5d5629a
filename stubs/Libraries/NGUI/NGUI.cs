// Replacement for the NGUI 2.x user-interface library: widgets as data (label text, sprite name,
// colour, alpha, fill), checkboxes and popup lists that call their receivers, the position and
// colour tweens, the button colour base class and Localization. Written from what the game's
// scripts call; nothing is drawn. src/ has its own UIButton, so none is defined here.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
}

public class UILabel : UIWidget
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
	string mSpriteName = "";
	UIAtlas mAtlas;
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
}

public class UIFilledSprite : UISprite
{
}

/// <summary>
/// A toggle. A click flips it (a radio button under radioButtonRoot only turns on, and turns the
/// others off); each change calls functionName on eventReceiver with the new state.
/// </summary>
public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public Transform radioButtonRoot;
	public bool startsChecked;
	bool mChecked, mStarted;

	public bool isChecked { get { return mChecked; } set { Set(value); } }

	void Start()
	{
		mStarted = true;
		if (startsChecked && !mChecked) Set(true);
	}

	void OnClick()
	{
		if (radioButtonRoot == null || !mChecked) Set(!mChecked);
	}

	void Set(bool state)
	{
		if (state == mChecked && mStarted) return;
		mStarted = true;
		if (radioButtonRoot != null && state)
			foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
				if (other != this && other.mChecked) other.Set(false);
		mChecked = state;
		GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(functionName)) receiver.SendMessage(functionName, state);
	}
}

/// <summary>A popup list: setting the selection calls functionName on eventReceiver with the item.</summary>
public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	string mSelection;

	public string selection
	{
		get { return mSelection; }
		set
		{
			if (mSelection == value) return;
			mSelection = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, value);
		}
	}
}

/// <summary>Plays a value from its start to its end over `duration` seconds of game time.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float mFactor;
	bool mForward = true;

	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
	}

	protected void Restart() { mFactor = 0f; mForward = true; enabled = true; }

	void Update()
	{
		mFactor += duration > 0f ? Time.deltaTime / duration : 1f;
		bool done = mFactor >= 1f;
		if (done) mFactor = 1f;
		Sample(mForward ? mFactor : 1f - mFactor);
		if (!done) return;
		mFactor = 0f;
		enabled = false;
		GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
		if (!string.IsNullOrEmpty(callWhenFinished)) receiver.SendMessage(callWhenFinished);
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	public Color color
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : to; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
	}

	protected override void Sample(float factor) { color = Color.Lerp(from, to, factor); }

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		tween.from = tween.color;
		tween.to = color;
		tween.duration = duration;
		tween.Restart();
		return tween;
	}
}

/// <summary>Tints its target's widget on hover and press, back to the default colour after.</summary>
public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
	public Color pressed = Color.grey;
	Color mColor;
	bool mInitDone;

	public Color defaultColor { get { Init(); return mColor; } }

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		mColor = widget != null ? widget.color : Color.white;
	}

	protected virtual void OnEnable() { Init(); }
	protected virtual void OnHover(bool isOver) { Init(); TweenColor.Begin(tweenTarget, 0.15f, isOver ? hover : mColor); }
	protected virtual void OnPress(bool isPressed) { Init(); TweenColor.Begin(tweenTarget, 0.15f, isPressed ? pressed : mColor); }
}

/// <summary>
/// The loaded language's `key = value` table. Setting currentLanguage loads that language from
/// `languages`; Get returns the key itself when it is missing.
/// </summary>
public class Localization : MonoBehaviour
{
	static Localization mInstance;
	public string startingLanguage;
	public TextAsset[] languages;
	string mLanguage;
	Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	public static Localization instance
	{
		get
		{
			if (!mInstance)
			{
				GameObject go = new GameObject("_Localization");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<Localization>();
			}
			return mInstance;
		}
	}

	void Awake()
	{
		if (mInstance && mInstance != this) { Destroy(gameObject); return; }
		mInstance = this;
		DontDestroyOnLoad(gameObject);
		string start = !string.IsNullOrEmpty(startingLanguage) ? startingLanguage
			: languages != null && languages.Length > 0 && languages[0] != null ? languages[0].name : null;
		if (start != null) currentLanguage = start;
	}

	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			if (languages == null) return;
			foreach (TextAsset asset in languages)
			{
				if (asset == null || asset.name != value) continue;
				mLanguage = value;
				mDictionary = new Dictionary<string, string>();
				foreach (string raw in asset.text.Split('\n'))
				{
					int eq = raw.IndexOf('=');
					if (eq <= 0 || raw.TrimStart().StartsWith("//")) continue;
					mDictionary[raw.Substring(0, eq).Trim()] = raw.Substring(eq + 1).Trim().Replace("\\n", "\n");
				}
				// Tells the UI on screen that the language changed.
				foreach (GameObject go in Engine.SceneObjects()) if (go.active) go.SendMessage("OnLocalize", this);
				return;
			}
		}
	}

	public string Get(string key)
	{
		string value;
		return key != null && mDictionary.TryGetValue(key, out value) ? value : key;
	}
}
