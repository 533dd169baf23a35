/*
 * Walks the screen fader, the camera's opening pan and shake, the damage effect and the loading
 * and credits screens through their timed states in one test.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void ScreenEffectsFadeShakeSettleAndRemoveThemselves()
	{
		Play.LoadEmptyLevel();
		Assert.Equal(FadeState.FadingIn, ScreenFader.fadeState);
		Play.Wait(1.1f);
		Assert.Equal(FadeState.FadedIn, ScreenFader.fadeState);
		// Forced to FadingOut, the fader ends in None with an alpha above 1 after 1.1 s.
		ScreenFader.fadeState = FadeState.FadingOut;
		Play.Wait(1.1f);
		Assert.Equal(FadeState.None, ScreenFader.fadeState);
		Assert.True(Play.Find<GUITexture>("ScreenFader").color.a > 1);

		GameObject camera = GameObject.Find("Main Camera");
		Assert.False(camera.GetComponent<CameraShake>().enabled);
		// The opening pan keeps the shake off for about 5 s, then removes itself; a shake of 0.25
		// moves the camera for a frame and it is back at x 0 within 0.3 s.
		Play.Wait(5);
		Assert.Null(camera.GetComponent<OpeneingPan>());
		Assert.True(camera.GetComponent<CameraShake>().enabled);
		Assert.Equal(0f, camera.transform.position.x);
		camera.GetComponent<CameraShake>().shake = 0.25f;
		Host.Step(Program.Frame);
		Assert.NotEqual(0f, camera.transform.position.x);
		Play.Wait(0.3f);
		Assert.Equal(0f, camera.transform.position.x);

		GameObject.Find("Player").SendMessage("QueDamage");
		Assert.Equal(1, Play.Count("Damage(Clone)"));
		Play.Wait(0.6f);
		Assert.Equal(0, Play.Count("Damage(Clone)"));

		Play.Load("Menu");
		Application.LoadLevel("Credits");
		GameObject.Find("LoadingCheck").SendMessage("Update");
		Assert.NotNull(GameObject.Find("LoadingCheck/Loading"));
		Host.Step(Program.Frame);
		Assert.Null(GameObject.Find("LoadingCheck/Loading"));
		Play.Wait(1);
		Assert.InRange(Play.Find<GUITexture>("Thanks").color.a, 0.45f, 0.55f);
		// TapToContinue's alpha follows |sin(2t)| to three decimals.
		Assert.Equal(Mathf.Abs(Mathf.Sin(Time.time * 2)), Play.Find<GUITexture>("TapToContinue").color.a, 3);
		// Going back to the menu leaves one LoadingCheck, not two.
		Application.LoadLevel("Menu");
		Play.Wait(0.1f);
		Assert.Equal(1, Play.Count("LoadingCheck"));
	}
}
