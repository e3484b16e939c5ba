/*
 * Checks the Transition components frame by frame: one-second default tweens with linear and
 * quadratic easing, delays, looping, ping-pong, reverse play and presets. Values are sampled
 * mid-run and at the end, where one-time tweens remove themselves and repeatable ones reset when
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests : SceneTest
{
	[Fact]
	public void EachTweenEasesFromFromToToAndEndsOnce()
	{
		Image image = new GameObject("Alpha").AddComponent<Image>();
		TransitionAlpha alpha = image.gameObject.AddComponent<TransitionAlpha>();
		alpha.to = 0;
		int completed = 0;
		alpha.completeAction.AddListener(() => completed++);
		Text text = new GameObject("Color").AddComponent<Text>();
		TransitionColor color = text.gameObject.AddComponent<TransitionColor>();
		color.to = Color.clear;
		color.easing = EaseType.EaseInQuad;
		TransitionMove move = new GameObject("Move").AddComponent<TransitionMove>();
		move.to = new Vector2(100, 40);
		move.easing = EaseType.EaseOutQuad;
		TransitionRotate rotate = new GameObject("Rotate").AddComponent<TransitionRotate>();
		rotate.to = 90;
		rotate.delay = 0.25f;
		TransitionScale scale = new GameObject("Scale").AddComponent<TransitionScale>();
		scale.to = new Vector3(2, 2, 2);
		scale.easing = EaseType.EaseInQuad;
		scale.oneTime = false;

		// At 0.5 s, linear alpha from 1 to 0 gives 0.5. EaseInQuad turns green into 1 - 0.25 =
		// 0.75. EaseOutQuad moves 0.75 of (100, 40). The rotation, delayed 0.25 s, reaches a
		// quarter of 90.
		Engine.Run(0.5f);
		Assert.Equal(0.5f, image.color.a);
		Assert.Equal(0.75f, text.color.g);
		Assert.Equal(new Vector2(75, 30), move.transform.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(22.5f, rotate.transform.eulerAngles.z);
		// Scale starts from zero, so EaseInQuad at 0.5 gives 0.25 × 2 = 0.5.
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), scale.transform.localScale);

		Engine.Run(1);
		Assert.Equal(0, image.color.a);
		// The alpha tween, one-time by default, fired completeAction once and then removed itself.
		Assert.Equal(1, completed);
		Assert.Null(image.GetComponent<TransitionAlpha>());
		Assert.Equal(Color.clear, text.color);
		Assert.Equal(new Vector2(100, 40), move.transform.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(90, rotate.transform.eulerAngles.z);
		Assert.Equal(new Vector3(2, 2, 2), scale.transform.localScale);
		// With oneTime false the component stays, and disabling it returns the scale to one.
		scale.gameObject.SetActive(false);
		Assert.Equal(Vector3.one, scale.transform.localScale);
	}

	[Fact]
	public void TweensLoopTurnBackRunBackAndTakePresets()
	{
		Image looped = new GameObject("Loop").AddComponent<Image>();
		TransitionAlpha loop = looped.gameObject.AddComponent<TransitionAlpha>();
		loop.from = 0;
		loop.to = 1;
		loop.type = TweenType.Loop;
		loop.oneTime = false;
		Image backLooped = new GameObject("BackLoop").AddComponent<Image>();
		TransitionAlpha backLoop = backLooped.gameObject.AddComponent<TransitionAlpha>();
		backLoop.from = 0;
		backLoop.to = 1;
		backLoop.type = TweenType.Loop;
		backLoop.oneTime = false;
		backLoop.runOnStart = false;
		backLoop.playReverse();
		TransitionMove pingPong = new GameObject("PingPong").AddComponent<TransitionMove>();
		pingPong.to = new Vector2(75, 0);
		pingPong.type = TweenType.PingPong;
		pingPong.oneTime = false;
		pingPong.runOnStart = false;
		pingPong.transitionParams = new[] { new TransitionParams { duration = 0.75f } };
		pingPong.start(true, 0);
		TransitionRotate reverse = new GameObject("Reverse").AddComponent<TransitionRotate>();
		reverse.to = 90;
		reverse.runOnStart = false;
		reverse.playReverse();
		Text preset = new GameObject("Preset").AddComponent<Text>();
		TransitionColor presetColor = preset.gameObject.AddComponent<TransitionColor>();
		presetColor.to = Color.clear;
		presetColor.runOnStart = false;
		presetColor.transitionParams = new[] { new TransitionParams { duration = 2, delay = 0.5f } };
		presetColor.start(true, 0);

		// At 1.25 s the loop is 0.25 into its second pass and the reversed loop 0.25 down from 1.
		// The 0.75 s ping-pong reached 75 and came two thirds of the way back, to 25.
		Engine.Run(1.25f);
		Assert.Equal(0.25f, looped.color.a);
		Assert.Equal(0.75f, backLooped.color.a);
		Assert.Equal(25, pingPong.GetComponent<RectTransform>().anchoredPosition.x);
		// The reversed one-time rotation ends at 0 and removes itself.
		Assert.Equal(0, reverse.transform.eulerAngles.z);
		Assert.Null(reverse.GetComponent<TransitionRotate>());
		Engine.Run(0.25f);
		// The preset's 0.5 s delay and 2 s duration put the fade at half at 1.5 s.
		Assert.Equal(0.5f, preset.color.a);
	}
}
