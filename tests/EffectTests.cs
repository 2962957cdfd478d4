/*
 * Checks the sound, panel and damage effects by loading the scene with Play.Load, stepping time
 * with Play.Seconds and reading the audio source, the panel children and the character sprite in
 * between.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void TheBounceSoundPlaysAtMostOnceInATenthOfASecond()
	{
		Play.Load();
		SoundsManager sounds = SoundsManager.instance;
		sounds.PlayBounceAudio();
		Assert.True(sounds.bounceAudio.isPlaying);
		// Stopping the clip leaves the tenth-of-a-second window running, so the next call inside
		// it must not restart the sound.
		sounds.bounceAudio.Stop();
		sounds.PlayBounceAudio();
		Assert.False(sounds.bounceAudio.isPlaying);
		// 0.12 s is past the window, so the following call plays again.
		Play.Seconds(0.12f);
		sounds.PlayBounceAudio();
		Assert.True(sounds.bounceAudio.isPlaying);
	}

	[Fact]
	public void PanelsShakeAndBlink()
	{
		Play.Load();
		GUIManager.instance.ShowOneMoreChanceGUI();
		RectTransform title = (RectTransform)GUIManager.instance.oneMoreChanceGUI.transform.GetChild(0);
		Play.Seconds(0.1f);
		Assert.InRange(title.anchoredPosition.magnitude, 0.0001f, 5);

		GUIManager.instance.ShowGameOverGUI();
		CanvasRenderer tap = GUIManager.instance.gameOverGUI.transform.GetChild(0).GetComponent<CanvasRenderer>();
		// Alpha is 1 at 0.45 s, 0 at 0.55 s and 1 again at 0.85 s after the panel shows.
		Play.Seconds(0.45f);
		Assert.Equal(1, tap.GetAlpha());
		Play.Seconds(0.1f);
		Assert.Equal(0, tap.GetAlpha());
		Play.Seconds(0.3f);
		Assert.Equal(1, tap.GetAlpha());
	}

	[Fact]
	public void TheDamageEffectFlashesFromBlackToWhite()
	{
		Play.Load();
		SpriteRenderer sprite = Character.instance.characterSpriteRenderer;
		Effects.instance.StartCoroutine(Effects.instance.DamageColorEffect(sprite));
		// Read before any frame, so the coroutine's steps up to its first yield have already
		// darkened the sprite.
		Assert.True(sprite.color.r < 0.2f);
		Play.Seconds(0.1f);
		Assert.True(sprite.color == Color.white);
	}
}
