using UnityEngine;

/// <summary>
/// Simple clickable button.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	public Color disabledColor = Color.grey;

	/// <summary>
	/// A disabled button starts with the disabled colour at once instead of fading to it.
	/// </summary>
	protected override void OnEnable ()
	{
		if (isEnabled)
		{
			base.OnEnable();
		}
		else UpdateColor(false, true);
	}

	protected override void OnHover (bool isOver)
	{
		if (isEnabled) base.OnHover(isOver);
	}

	protected override void OnPress (bool isPressed)
	{
		if (isEnabled) base.OnPress(isPressed);
	}

	/// <summary>
	/// Button's enabled state automatically toggles its collider
	/// </summary>

	public bool isEnabled
	{
		// With no collider, the button always reports itself as disabled.
		get
		{
			Collider col = collider;
			return col && col.enabled;
		}
		set
		{
			Collider col = collider;
			// With no collider, setting the state does nothing and the colour is left unchanged.
			if (!col) return;

			// The colour fades only on an actual change of state, so setting the same value again
			// starts no fade.
			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	/// <summary>
	/// Update the button's color based on whether its state should be set to enabled or disabled.
	/// </summary>

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			Color c = shouldBeEnabled ? defaultColor : disabledColor;
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);
			// In immediate mode the final colour is applied at once and the tween is stopped.
			if (immediate) { tc.color = c; tc.enabled = false; }
		}
	}
}
