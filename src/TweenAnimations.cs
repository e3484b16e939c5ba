/*
 * Five components tween one property of their object between a from and a to value: alpha, color,
 * anchored position, Z rotation or scale. Each keeps a time t_ that Update moves by Time.deltaTime
 * times a direction of 1 or -1, and hands it with the active TransitionParams to Easing, which
 * maps time to a value on the chosen curve. A tween begins from Start when runOnStart is set, or
 * from a call to start, which picks the parameters and sets t_ and the direction. startTransition
 * then sets isRunning_ at once or, after a delay, through Invoke. When t_ passes an end, Update
 * snaps to the exact end value, then stops, restarts or reverses by TweenType and invokes
 * completeAction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public enum EaseType
{
	Linear,
	EaseInQuad,
	EaseOutQuad
}

/// <summary>
/// Once stops at the end, Loop starts over and PingPong turns back.
/// </summary>
public enum TweenType
{
	Once,
	Loop,
	PingPong
}

/// <summary>
/// One set of timing settings. duration and delay are in seconds, since Update advances time by
/// Time.deltaTime and delay is passed to Invoke. Serializable, so the transitionParams arrays can
/// be filled in the inspector.
/// </summary>
[System.Serializable]
public class TransitionParams
{
	public float duration;
	public float delay;
	public EaseType easing;
}

/// <summary>
/// Adds no members; each Transition component derives from it.
/// </summary>
public class BaseTween : MonoBehaviour
{
}

public static class Easing
{
	/// <summary>
	/// Picks the curve by type and passes the total change, to - from. A type other than the three
	/// handled returns 0. Example: from 2 to 6, t 0.5, d 1, Linear gives 4 * 0.5 / 1 + 2 = 4.
	/// </summary>
	public static float changeValue(float from, float to, float t, float d, EaseType type)
	{
		float change = to - from;
		if (type == EaseType.Linear)
		{
			return Linear(t, from, change, d);
		}
		else if (type == EaseType.EaseInQuad)
		{
			return EaseInQuad(t, from, change, d);
		}
		else if (type == EaseType.EaseOutQuad)
		{
			return EaseOutQuad(t, from, change, d);
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Eases each axis with the same curve and time, so both axes arrive at to together.
	/// </summary>
	public static Vector2 changeVector2(Vector2 from, Vector2 to, float t, float d, EaseType type)
	{
		float changeX = to.x - from.x;
		float changeY = to.y - from.y;
		float x;
		float y;

		if (type == EaseType.Linear)
		{
			x = Linear(t, from.x, changeX, d);
			y = Linear(t, from.y, changeY, d);
		}
		else if (type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, changeX, d);
			y = EaseInQuad(t, from.y, changeY, d);
		}
		else if (type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, changeX, d);
			y = EaseOutQuad(t, from.y, changeY, d);
		}
		else
		{
			x = 0;
			y = 0;
		}

		return new Vector2(x, y);
	}

	/// <summary>
	/// Three-axis form of changeVector2; an unhandled type gives the zero vector.
	/// </summary>
	public static Vector3 changeVector3(Vector3 from, Vector3 to, float t, float d, EaseType type)
	{
		float changeX = to.x - from.x;
		float changeY = to.y - from.y;
		float changeZ = to.z - from.z;
		float x;
		float y;
		float z;

		if (type == EaseType.Linear)
		{
			x = Linear(t, from.x, changeX, d);
			y = Linear(t, from.y, changeY, d);
			z = Linear(t, from.z, changeZ, d);
		}
		else if (type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, changeX, d);
			y = EaseInQuad(t, from.y, changeY, d);
			z = EaseInQuad(t, from.z, changeZ, d);
		}
		else if (type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, changeX, d);
			y = EaseOutQuad(t, from.y, changeY, d);
			z = EaseOutQuad(t, from.z, changeZ, d);
		}
		else
		{
			x = 0;
			y = 0;
			z = 0;
		}

		return new Vector3(x, y, z);
	}

	// t: current time
	// b: beginning value
	// c: change in value
	// d: duration
	
	public static float Linear(float t, float b, float c, float d)
	{
		// t is not clamped, so a t past d overshoots to; the tweens snap to the end value
		// afterwards. With b 0, c 10, d 2 and t 0.5 this gives 2.5.
		return c * t / d + b;
	}
	
	public static float EaseInQuad(float t, float b, float c, float d)
	{
		// Turns t into a fraction p of d, so the result is c * p * p + b, slow at first: with c 1,
		// p 0.5 gives 0.25.
		t /= d;
		return c * t * t + b;
	}
	
	public static float EaseOutQuad(float t, float b, float c, float d)
	{
		// -c * p * (p - 2) equals c * (2p - p * p), fast at first: with c 1, p 0.5 gives 0.75, and
		// p 1 gives exactly c.
		t /= d;
		return -c * t * (t - 2) + b;
	}
}

/// <summary>
/// Tweens only alpha; red, green and blue are read back from the object each frame and kept.
/// </summary>
public class TransitionAlpha : BaseTween
{
	public float from = 1f;
	public float to;
	public float delay;
	public float duration = 1f;
	public bool runOnStart = true;
	/// <summary>
	/// When set, Loop and PingPong wait the delay again before each repeat.
	/// </summary>
	public bool useDelayInLoop;
	/// <summary>
	/// When set, the component destroys itself at the first end reached, whatever the type.
	/// </summary>
	public bool oneTime = true;
	public TweenType type;
	public EaseType easing;
	public UnityEvent completeAction;
	/// <summary>
	/// Alternative settings chosen by index in start; an index of Length or more falls back to the
	/// fields above.
	/// </summary>
	public TransitionParams[] transitionParams;

	private bool isRunning_;
	private Image image_;
	private SpriteRenderer spRend_;
	private Text text_;
	private CanvasGroup canvasGroup_;

	/// <summary>
	/// 1 moves time toward duration, -1 toward 0.
	/// </summary>
	private int dir_ = 1;
	private float t_;
	private Color temp_;
	/// <summary>
	/// Null until Start or start assigns it. Update reads it only while isRunning_ is true, and
	/// that flag is set only after an assignment.
	/// </summary>
	private TransitionParams currentParam_;

	/// <summary>
	/// Uses the first of Image, SpriteRenderer and Text that exists, in that order. Otherwise the
	/// CanvasGroup stands in: it is read as black with its alpha, and only alpha is written to it.
	/// </summary>
	private Color target
	{
		get
		{
			if (image_)
			{
				return image_.color;
			}
			else if (spRend_)
			{
				return spRend_.color;
			}
			else if (text_)
			{
				return text_.color;
			}
			//is a canvas group
			else  
			{
				return new Color(0, 0, 0, canvasGroup_.alpha);	
			}
		}
		set
		{
			if (image_)
			{
				image_.color = value;
			}
			else if (spRend_)
			{
				spRend_.color = value;
			}
			else if (text_)
			{
				text_.color = value;
			}
			//canvas group
			else
			{
				canvasGroup_.alpha = value.a;
			}
		}
	}

	void Awake()
	{
		image_ = GetComponent<Image>();
		text_ = GetComponent<Text>();
		spRend_ = GetComponent<SpriteRenderer>();
		canvasGroup_ = GetComponent<CanvasGroup>();
	}

	/// <summary>
	/// t_ and dir_ keep their initial 0 and 1 here, so this run goes forward from the start.
	/// </summary>
	void Start()
	{
		if (runOnStart)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;

			startTransition();
		}
	}

	void Update()
	{
		//dont do anything when we are not running
		if (!isRunning_)
		{
			return;
		}

		//update the time
		t_ += Time.deltaTime * dir_;

		// Reads the current color back so that a color set elsewhere keeps its red, green and
		// blue.
		temp_ = target;
		temp_.a = Easing.changeValue(from, to, t_, currentParam_.duration, currentParam_.easing);
		target = temp_;

		// Forward ends once t_ reaches duration, reverse once it reaches 0.
		if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
		{
			//failsafe; in case the t is greater than our duration, we still get the right alpha value
			temp_ = target;
			temp_.a = dir_ == 1 ? to : from;
			target = temp_;
			switch (type)
			{
			// Listeners are removed after the call, so each one added fires for a single
			// completion.
			case TweenType.Once:
				isRunning_ = false;
				completeAction.Invoke();
				completeAction.RemoveAllListeners();
				break;
			case TweenType.Loop:
				// Loop restarts from the same end in the same direction: forward goes back to t 0
				// and the from alpha.
				t_ = dir_ == 1 ? 0 : currentParam_.duration;
				temp_ = target;
				temp_.a = dir_ == 1 ? from : to;
				target = temp_;

				//invoke the complete method
				completeAction.Invoke();

				// Clears isRunning_ so that a positive delay holds the next pass; with zero delay
				// it resumes at once.
				if (useDelayInLoop)
				{
					isRunning_ = false;
					startTransition();
				}
				break;
			case TweenType.PingPong:
				// Clamps t_ to the end reached and flips the direction: forward with duration 1
				// continues at t 1 with dir -1.
				t_ = dir_ == 1 ? currentParam_.duration : 0;
				dir_ *= -1;

				//invoke the complete method
				completeAction.Invoke();

				if (useDelayInLoop)
				{
					isRunning_ = false;
					startTransition();
				}
				break;
			}
			// Checked after every type, so with oneTime set Loop and PingPong also end after one
			// pass.
			if (oneTime)
			{
				
					Destroy(this);
			}
		}
	}

	//the function for the delayed call
	private void delayStart()
	{
		isRunning_ = true;
	}

	//function to start the transition after or without a delay
	private void startTransition()
	{
		// A delay of zero or less is stored back as 0. currentParam_ may be an element of
		// transitionParams, so the change lands in that element.
		if (currentParam_.delay <= 0)
		{
			currentParam_.delay = 0;
			isRunning_ = true;
		}
		else
		{
			// Invoke calls the method by name, so delayStart must keep its name.
			Invoke("delayStart", currentParam_.delay);
		}
	}

	public void playForward()
	{
		start(true);
	}

	public void playReverse()
	{
		start(false);
	}

	/// <summary>
	/// With trIndex -1 the array is not read. A valid index uses that array element itself rather
	/// than a copy. Example: reverse with duration 2 sets t_ to 2 and dir_ to -1, running alpha
	/// from to back to from.
	/// </summary>
	public void start(bool forward = true, int trIndex = -1)
	{
		if (trIndex == -1 || trIndex >= transitionParams.Length)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
		}
		else
		{
			currentParam_ = transitionParams[trIndex];
		}

		t_ = forward ? 0 : currentParam_.duration;
		dir_ = forward ? 1 : -1;

		startTransition();
	}

	/// <summary>
	/// Does not stop a running tween, whose next frame overwrites this alpha.
	/// </summary>
	public void resetAlphaToBegin()
	{
		temp_ = target;
		temp_.a = from;
		target = temp_;
	}

	public void resetAlphaToEnd()
	{
		temp_ = target;
		temp_.a = to;
		target = temp_;
	}
}

/// <summary>
/// Tweens all four channels from from to to. It has no CanvasGroup case, no useDelayInLoop and no
/// playForward or playReverse.
/// </summary>
public class TransitionColor : BaseTween
{
	public Color from = Color.white;
	public Color to = Color.white;
	public float delay;
	public float duration = 1f;
	public bool runOnStart = true;
	public bool oneTime = true;
	public TweenType type;
	public EaseType easing;
	public UnityEvent completeAction;
	public TransitionParams[] transitionParams;

	private bool isRunning_;
	private Image image_;
	private SpriteRenderer spRend_;
	private Text text_;

	private int dir_ = 1;
	private float t_;
	private Color temp_;
	private TransitionParams currentParam_;

	/// <summary>
	/// Falls back to Text when there is neither an Image nor a SpriteRenderer.
	/// </summary>
	private Color target
	{
		get
		{
			if (image_)
			{
				return image_.color;
			}
			else if (spRend_)
			{
				return spRend_.color;
			}
			else
			{
				return text_.color;
			}
		}
		set
		{
			if (image_)
			{
				image_.color = value;
			}
			else if (spRend_)
			{
				spRend_.color = value;
			}
			else
			{
				text_.color = value;
			}
		}
	}

	void Awake()
	{
		image_ = GetComponent<Image>();
		spRend_ = GetComponent<SpriteRenderer>();
		text_ = GetComponent<Text>();
	}
	
	void Start()
	{
		if (runOnStart)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;

			startTransition();
		}
	}

	void Update()
	{
		if (!isRunning_)
		{
			return;
		}

		t_ += Time.deltaTime * dir_;

		// Every channel of temp_ is overwritten, so nothing is read back before the write.
		temp_.r = Easing.changeValue(from.r, to.r, t_, currentParam_.duration, currentParam_.easing);
		temp_.g = Easing.changeValue(from.g, to.g, t_, currentParam_.duration, currentParam_.easing);
		temp_.b = Easing.changeValue(from.b, to.b, t_, currentParam_.duration, currentParam_.easing);
		temp_.a = Easing.changeValue(from.a, to.a, t_, currentParam_.duration, currentParam_.easing);
		target = temp_;

		if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
		{
			target = dir_ == 1 ? to : from;

			switch (type)
			{
			case TweenType.Once:
				isRunning_ = false;
				completeAction.Invoke();
				completeAction.RemoveAllListeners();
				break;
			case TweenType.Loop:
				t_ = dir_ == 1 ? 0 : currentParam_.duration;
				// Loop goes back to the start color of the current direction.
				target = dir_ == 1 ? from : to;

				completeAction.Invoke();
				break;
			case TweenType.PingPong:
				t_ = dir_ == 1 ? currentParam_.duration : 0;
				dir_ *= -1;

				completeAction.Invoke();
				break;
			}
			if (oneTime)
			{
					Destroy(this);
			}
		}
	}

	//the function for the delayed call
	private void delayStart()
	{
		isRunning_ = true;
	}

	//function to start the transition after or without a delay
	private void startTransition()
	{
		if (currentParam_.delay <= 0)
		{
			currentParam_.delay = 0;
			isRunning_ = true;
		}
		else
		{
			Invoke("delayStart", currentParam_.delay);
		}
	}

	//function to start the tween
	public void start(bool forward = true, int trIndex = -1)
	{
		// Same selection as TransitionAlpha.start: -1 or an index of Length and above builds
		// parameters from the fields, and a valid index uses that array element.
		if (trIndex == -1 || trIndex >= transitionParams.Length)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
		}
		else
		{
			currentParam_ = transitionParams[trIndex];
		}

		t_ = forward ? 0 : currentParam_.duration;
		dir_ = forward ? 1 : -1;

		startTransition();
	}

	public void resetColorToBegining()
	{
		target = from;
	}

	public void resetColorToEnd()
	{
		target = to;
	}
}

/// <summary>
/// Moves anchoredPosition with both axes eased together. RequireComponent makes sure the
/// RectTransform that Awake caches exists.
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class TransitionMove : BaseTween
{
	public Vector2 from;
	public Vector2 to;
	public float delay;
	public float duration = 1f;
	public bool runOnStart = true;
	public bool oneTime = true;
	public TweenType type;
	public EaseType easing;
	public UnityEvent completeAction;
	public TransitionParams[] transitionParams;

	private bool isRunning_;
	private RectTransform rectTransform_;

	private int dir_ = 1;
	private float t_;
	private TransitionParams currentParam_;

	void Awake()
	{
		rectTransform_ = GetComponent<RectTransform>();
	}

	void Start()
	{
		if (runOnStart)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;

			startTransition();
		}
	}

	void Update()
	{
		if (!isRunning_)
		{
			return;
		}

		t_ += Time.deltaTime * dir_;
		// The position is written outright each frame, so any other change to anchoredPosition is
		// lost while the tween runs.
		rectTransform_.anchoredPosition = Easing.changeVector2(from,
		                                                       to,
		                                                       t_,
		                                                       currentParam_.duration,
		                                                       currentParam_.easing);

		if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
		{
			rectTransform_.anchoredPosition = dir_ == 1 ? to : from;

			switch (type)
			{
			case TweenType.Once:
				isRunning_ = false;
				completeAction.Invoke();
				completeAction.RemoveAllListeners();
				break;
			case TweenType.Loop:
				t_ = dir_ == 1 ? 0 : currentParam_.duration;
				// Loop goes back to the start position of the current direction.
				rectTransform_.anchoredPosition = dir_ == 1 ? from : to;

				completeAction.Invoke();
				break;
			case TweenType.PingPong:
				t_ = dir_ == 1 ? currentParam_.duration : 0;
				dir_ *= -1;

				completeAction.Invoke();
				break;
			}
			if (oneTime)
			{
				
					Destroy(this);				
			}
		}
	}

	//the function for the delayed call
	private void delayStart()
	{
		isRunning_ = true;
	}

	//function to start the transition after or without a delay
	private void startTransition()
	{
		if (currentParam_.delay <= 0)
		{
			currentParam_.delay = 0;
			isRunning_ = true;
		}
		else
		{
			Invoke("delayStart", currentParam_.delay);
		}
	}

	public void playForward()
	{
		start(true);
	}

	public void playReverse()
	{
		start(false);
	}

	public void start(bool forward = true, int trIndex = -1)
	{
		if (trIndex == -1 || trIndex >= transitionParams.Length)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
		}
		else
		{
			currentParam_ = transitionParams[trIndex];
		}

		t_ = forward ? 0 : currentParam_.duration;
		dir_ = forward ? 1 : -1;

		startTransition();
	}

	/// <summary>
	/// Sets the position without stopping a running tween.
	/// </summary>
	public void resetPositionToBegin()
	{
		rectTransform_.anchoredPosition = from;
	}

	public void resetPositionToEnd()
	{
		rectTransform_.anchoredPosition = to;
	}
}

/// <summary>
/// Rotates between two angles in degrees through eulerAngles. This sets the world rotation and puts
/// X and Y at 0.
/// </summary>
public class TransitionRotate : BaseTween
{
	public float from;
	public float to;
	public float delay;
	public float duration = 1f;
	public bool runOnStart = true;
	public bool useDelayInLoop;
	public bool oneTime = true;
	public TweenType type;
	public EaseType easing;
	public UnityEvent completeAction;
	public TransitionParams[] transitionParams;

	private Transform transform_;
	private bool isRunning_;
	
	private int dir_ = 1;
	private float t_;
	private TransitionParams currentParam_;
	
	void Awake()
	{
		transform_ = transform;
	}
	
	void Start()
	{
		if (runOnStart)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
			
			startTransition();
		}
	}
	
	void Update()
	{
		if (!isRunning_)
		{
			return;
		}
		
		t_ += Time.deltaTime * dir_;

		// Example: from 0 to 90, duration 1, Linear, t_ 0.25 gives (0, 0, 22.5).
		transform_.eulerAngles = Vector3.forward * Easing.changeValue(from, to, t_, currentParam_.duration, currentParam_.easing);
		
		if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
		{
		
			transform_.eulerAngles = dir_ == 1?  Vector3.forward * to : Vector3.forward * from;
		
			switch (type)
			{
			case TweenType.Once:
				isRunning_ = false;
				completeAction.Invoke();
				completeAction.RemoveAllListeners();
				break;
			case TweenType.Loop:
				t_ = dir_ == 1 ? 0 : currentParam_.duration;
				transform_.eulerAngles = dir_ == 1 ? Vector3.forward * from : Vector3.forward * to;

				completeAction.Invoke();

				// As in TransitionAlpha, a positive delay then holds each repeat.
				if (useDelayInLoop)
				{
					isRunning_ = false;
					startTransition();
				}
				break;
			case TweenType.PingPong:
				t_ = dir_ == 1 ? currentParam_.duration : 0;
				dir_ *= -1;

				completeAction.Invoke();

				if (useDelayInLoop)
				{
					isRunning_ = false;
					startTransition();
				}
				break;
			}
			if (oneTime)
			{
				
					Destroy(this);		
			}
		}
	}

	//the function for the delayed call
	private void delayStart()
	{
		isRunning_ = true;
	}
	
	//function to start the transition after or without a delay
	private void startTransition()
	{
		if (currentParam_.delay <= 0)
		{
			currentParam_.delay = 0;
			isRunning_ = true;
		}
		else
		{
			Invoke("delayStart", currentParam_.delay);
		}
	}

	public void playForward()
	{
		start(true);
	}
	
	public void playReverse()
	{
		start(false);
	}
	
	public void start(bool forward = true, int trIndex = -1)
	{
		if (trIndex == -1 || trIndex >= transitionParams.Length)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
		}
		else
		{
			currentParam_ = transitionParams[trIndex];
		}
		
		t_ = forward ? 0 : currentParam_.duration;
		dir_ = forward ? 1 : -1;
		
		startTransition();
	}
	
	/// <summary>
	/// Sets the from angle without stopping a running tween.
	/// </summary>
	public void resetAlphaToBegin()
	{
		transform_.eulerAngles = Vector3.forward * from;
	}
	
	public void resetAlphaToEnd()
	{
		transform_.eulerAngles =  Vector3.forward * to;
	}
}

/// <summary>
/// Scales between two Vector3 values. It restarts forward each time it is enabled and puts back its
/// first scale when disabled.
/// </summary>
public class TransitionScale : BaseTween
{
	public Vector3 from;
	public Vector3 to;
	public float delay;
	public float duration = 1f;
	public bool runOnStart = true;
	public bool oneTime = true;
	public TweenType type;
	public EaseType easing;
	public UnityEvent completeAction;
	public TransitionParams[] transitionParams;

	/// <summary>
	/// The scale read in Awake, before any tween writes to it.
	/// </summary>
	private Vector3 OriginalScale;
	private bool isRunning_;
	private RectTransform transform_;

	private int dir_ = 1;
	private float t_;
	private TransitionParams currentParam_;

	void Awake()
	{
		transform_ = transform.GetComponent<RectTransform> ();
		//remember the starting scale
		OriginalScale = transform_.localScale;
	}

	/// <summary>
	/// Unity calls OnEnable before Start. On the first enable the tween starts here and, with
	/// runOnStart, starts again in Start with parameters built from the same fields.
	/// </summary>
	void OnEnable()
	{
		playForward ();
	}

	/// <summary>
	/// Unity also calls this when the component is destroyed, including by oneTime, so the scale
	/// then returns to OriginalScale.
	/// </summary>
	void OnDisable()
	{
		//restore default value
		transform.GetComponent<RectTransform> ().localScale = OriginalScale;
	}
	
	void Start()
	{
		if (runOnStart)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
			
			startTransition();
		}
	}
	
	void Update()
	{
		if (!isRunning_)
		{
			return;
		}
		
		t_ += Time.deltaTime * dir_;

		//set the value 
		transform_.localScale = 
			Easing.changeVector3(from,to,t_,currentParam_.duration,currentParam_.easing);

		if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0)
		{
			// Removes the overshoot of the last frame's step.
			transform_.localScale = dir_ == 1 ? to : from;
			
			switch (type)
			{
			case TweenType.Once:
				isRunning_ = false;
				completeAction.Invoke();
				completeAction.RemoveAllListeners();
				break;
			case TweenType.Loop:
				t_ = dir_ == 1 ? 0 : currentParam_.duration;
				transform_.localScale = dir_ == 1 ? from :to;

				//invoke the complete method
				completeAction.Invoke();
				break;
			case TweenType.PingPong:
				t_ = dir_ == 1 ? currentParam_.duration : 0;
				dir_ *= -1;

				//invoke the complete method
				completeAction.Invoke();
				break;
			}
			if (oneTime)
			{
				
					Destroy(this);
				
			}
		}
	}

	//the function for the delayed call
	private void delayStart()
	{
		isRunning_ = true;
	}
	
	//function to start the transition after or without a delay
	private void startTransition()
	{
		if (currentParam_.delay <= 0)
		{
			currentParam_.delay = 0;
			isRunning_ = true;
		}
		else
		{
			Invoke("delayStart", currentParam_.delay);
		}
	}
	
	public void playForward()
	{
		start(true);
	}
	
	
	public void playReverse()
	{
		start(false);
	}
	
	public void start(bool forward = true, int trIndex = -1)
	{
		if (trIndex == -1 || trIndex >= transitionParams.Length)
		{
			currentParam_ = new TransitionParams();
			currentParam_.duration = duration;
			currentParam_.delay = delay;
			currentParam_.easing = easing;
		}
		else
		{
			currentParam_ = transitionParams[trIndex];
		}
		
		t_ = forward ? 0 : currentParam_.duration;
		dir_ = forward ? 1 : -1;
		
		startTransition();
	}

	/// <summary>
	/// Sets localScale to from without stopping a running tween.
	/// </summary>
	public void resetPositionToBegin()
	{
		transform_.localScale = from;
	}

	public void resetPositionToEnd()
	{
		transform_.localScale = to;
	}
}
