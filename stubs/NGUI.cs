// Stand-in for NGUI: widgets, tweens, UIPlayTween, UIEventListener, Localization and NGUITools, with only the
// members the game calls. Tweens run in unscaled time, as NGUI's do by default.
using System.Linq;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

/// <summary>
/// Moves tweenFactor over duration seconds, forward to 1 or back to 0, applies it and stops at the end.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float tweenFactor;
	internal int direction = 1;

	void Update()
	{
		tweenFactor += direction * Time.unscaledDeltaTime / duration;
		if (tweenFactor >= 1 || tweenFactor <= 0)
		{
			tweenFactor = tweenFactor >= 1 ? 1 : 0;
			enabled = false;
		}
		Apply(tweenFactor);
	}

	protected abstract void Apply(float factor);

	public void Play() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;
	protected override void Apply(float f) { GetComponent<UIWidget>().alpha = Mathf.Lerp(from, to, f); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Apply(float f)
	{
		GetComponent<UIWidget>().color = new Color(Mathf.Lerp(from.r, to.r, f), Mathf.Lerp(from.g, to.g, f), Mathf.Lerp(from.b, to.b, f), Mathf.Lerp(from.a, to.a, f));
	}
}

/// <summary>
/// Plays the tweeners of tweenTarget (this object when none is set) in playDirection.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;

	public void Play(bool forward)
	{
		GameObject target = tweenTarget ?? gameObject;
		foreach (UITweener tween in target.GetComponents<UITweener>())
		{
			if (playDirection == AnimationOrTween.Direction.Toggle)
			{
				tween.Play(tween.direction < 0);
			}
			else
			{
				tween.Play(playDirection == AnimationOrTween.Direction.Reverse ? !forward : forward);
			}
		}
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public static class Localization
{
	public static string language = "English";
}

public static class NGUITools
{
	/// <summary>
	/// Both ends included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
