/*
 * Drives the Menu scene through the Play helpers and checks which screens are active after each
 * input. It covers main-menu navigation, the quit confirmation, the sound toggles and their saved
 * settings, the OnGUI quit dialog and credits, world-map selection and loading, and the high-score
 * table.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// GameObject.Find returns only active objects, so this is false both for a missing object and
	/// for a deactivated one.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name) != null; }

	[Fact]
	public void MainMenuButtonsOpenScreensAndBackReturns()
	{
		Play.Load("Menu");
		// Press and release are split across frames so the hover texture can be checked while the
		// pointer is still down; the screen switches only after the release.
		Host.Press(Play.ScreenPointOf("Options"));
		Host.Step(Program.Frame);
		Assert.Equal("OptionsHover", Play.Find<GUITexture>("Options").texture.name);
		Host.Release();
		Host.Step(Program.Frame);
		Assert.True(Active("OptionsScreen"));
		Assert.False(Active("MenuInterface"));
		Assert.Equal(1, Play.Count("ButtonSound(Clone)"));
		Play.ClickText("Back");
		Assert.True(Active("MenuInterface"));
		Assert.False(Active("OptionsScreen"));

		Play.ClickText("Credits");
		Assert.True(Active("CreditsScreen"));
		Play.ClickText("Back");
		Play.ClickText("High Scores");
		Assert.True(Active("HighScoresScreen"));
		// The named Quit button returns from this screen to the menu instead of quitting.
		Play.Button("Quit");
		Assert.True(Active("MenuInterface"));
		Assert.False(Active("HighScoresScreen"));

		Play.ClickText("Play");
		Assert.True(Active("WorldMap"));
		Play.Button("Quit");
		Assert.False(Active("WorldMap"));
		Assert.True(Active("MenuInterface"));
	}

	[Fact]
	public void QuitScreenYesQuitsAndNoReturns()
	{
		Play.Load("Menu");
		// From the main menu, Quit opens a confirmation screen rather than quitting.
		Play.Button("Quit");
		Assert.True(Active("QuitScreen"));
		Play.ClickText("No");
		Assert.True(Active("MenuInterface"));
		Assert.False(Active("QuitScreen"));
		Assert.False(Host.QuitRequested);

		Play.Button("Quit");
		Play.ClickText("Yes");
		Assert.True(Host.QuitRequested);

		Play.Load("Menu");
		// A second Quit press while the confirmation shows counts as confirming.
		Play.Button("Quit");
		Play.Button("Quit");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void SoundTogglesFlipTheSettingTextureAndVolume()
	{
		Play.Load("Menu");
		Play.ClickText("Options");
		Assert.Equal("On", Play.Find<GUITexture>("MUSICTOGGLE").texture.name);
		Play.ClickText("MUSICTOGGLE");
		Assert.False(PlayerData.MusicOn());
		// The setting flips on the toggle click itself, but the texture is checked only after a
		// further click elsewhere.
		Play.Click(new Vector2(700, 400));
		Assert.Equal("Off", Play.Find<GUITexture>("MUSICTOGGLE").texture.name);
		Assert.Equal(0f, Play.Find<AudioSource>("BackingTrack").volume);
		Play.ClickText("MUSICTOGGLE");
		Assert.True(PlayerData.MusicOn());
		// Turning music back on restores volume 1 only after one more frame.
		Host.Step(Program.Frame);
		Assert.Equal(1f, Play.Find<AudioSource>("BackingTrack").volume);

		AudioSource sound = Play.Find<AudioSource>("ButtonSound(Clone)");
		Assert.True(sound.isPlaying);
		// Each click spawns a ButtonSound clone pitched within 0.9 to 1.1, gone after 1.1 seconds.
		Assert.InRange(sound.pitch, 0.9f, 1.1f);
		Play.Wait(1.1f);
		Assert.Equal(0, Play.Count("ButtonSound(Clone)"));

		Play.ClickText("SFXTOGGLE");
		Assert.False(PlayerData.SFXOn());
		Play.Click(new Vector2(700, 400));
		Assert.Equal("Off", Play.Find<GUITexture>("SFXTOGGLE").texture.name);
		Play.ClickText("Back");
		Play.ClickText("Credits");
		Host.Step(Program.Frame);
		// With SFX off, a click spawns no ButtonSound clone.
		Assert.Equal(0, Play.Count("ButtonSound(Clone)"));
		Play.ClickText("Back");
		Play.ClickText("Options");
		Assert.Equal("On", Play.Find<GUITexture>("MUSICTOGGLE").texture.name);
		Assert.Equal("Off", Play.Find<GUITexture>("SFXTOGGLE").texture.name);
	}

	[Fact]
	public void OnGuiMenuAsksBeforeQuittingAndShowsCredits()
	{
		Play.Load("Menu");
		// Escape opens a dialog drawn through OnGUI; the extra frame lets its text be recorded.
		Host.PressKey(KeyCode.Escape);
		Host.Step(Program.Frame);
		Assert.True(Play.Drew("Are You Sure?"));
		Play.ClickButton("No");
		Assert.False(Play.Drew("Are You Sure?"));
		Host.PressKey(KeyCode.Escape);
		Host.Step(Program.Frame);
		// The X button closes the dialog without quitting, like No.
		Play.ClickButton("X");
		Assert.False(Play.Drew("Are You Sure?"));
		Host.PressKey(KeyCode.Escape);
		Host.Step(Program.Frame);
		Play.ClickButton("Yes");
		Assert.True(Host.QuitRequested);

		Play.Load("Menu");
		Play.ClickText("Credits");
		Assert.True(Play.Drew("C.E.O"));
		Play.ClickButton("X");
		Assert.False(Play.Drew("C.E.O"));

		MainMenu menu = Play.Find<MainMenu>("MenuCommander");
		Play.ClickText("Back");
		Play.ClickText("Levels");
		// Opening the map through Levels disables MainMenu on MenuCommander; Quit from the map
		// enables it again.
		Assert.False(menu.enabled);
		Assert.True(Active("WorldMap"));
		Play.Button("Quit");
		Assert.True(menu.enabled);
	}

	[Fact]
	public void WorldMapSelectsUnlockedLevelsAndLoadsOnSecondTap()
	{
		Play.Load("Menu");
		Play.ClickText("Play");
		Host.Step(Program.Frame);
		Assert.True(PlayerPrefs.HasKey("Level2Lock"));
		Assert.Equal("TutorialCompleted", Play.Find<GUITexture>("Tutorial").texture.name);
		Assert.Equal("Dublin", Play.Find<GUITexture>("Dublin").texture.name);
		Play.ClickText("Dublin");
		// Before UnlockLevel(2), tapping Dublin does not select it.
		Assert.False(Play.Find<MapButton>("Dublin").playerHere);

		Play.ClickText("Tutorial");
		MapButton tutorial = Play.Find<MapButton>("Tutorial");
		Assert.True(tutorial.playerHere);
		Assert.True(Active("TutorialPlayerIcon"));
		Assert.Equal(24, tutorial.text.fontSize);
		Play.Wait(4);
		// After four seconds the Needle's z rotation must lie within 195 to 205 degrees.
		Assert.InRange(GameObject.Find("Needle").transform.rotation.eulerAngles.z, 195f, 205f);

		PlayerData.UnlockLevel(2);
		Play.ClickText("Dublin");
		Assert.True(Play.Find<MapButton>("Dublin").playerHere);
		// Selecting one level clears the previous selection and its icon.
		Assert.False(tutorial.playerHere);
		Assert.False(Active("TutorialPlayerIcon"));

		// A second tap on the selected level starts loading it.
		Play.ClickText("Dublin");
		Assert.False(Active("Compass"));
		Assert.Equal(1, Play.Count("Roar(Clone)"));
		Assert.Equal(FadeState.FadingOut, ScreenFader.fadeState);
		// Frames are stepped until loading starts, capped at 60 so a fade that never ends cannot
		// hang the test.
		for (int i = 0; i < 60 && !Application.isLoadingLevel; i++) Host.Step(Program.Frame);
		Assert.True(Active("MapLoading"));
		Host.Step(Program.Frame);
		Assert.Equal("Dublin", Application.loadedLevelName);
		Assert.False(Active("MapLoading"));
	}

	[Fact]
	public void HighScoresShowBestScoresAndRatingIcons()
	{
		Play.Load("Menu");
		// Scores are written before the table opens, so it must read them when shown; Dublin, with
		// none saved, shows 0 and an empty icon.
		PlayerPrefs.SetInt("TutorialScore", 120);
		PlayerPrefs.SetInt("TutorialRating", 1);
		Play.ClickText("High Scores");
		Assert.Equal("120", Play.Find<GUIText>("TutorialScore").text);
		Assert.Equal("0", Play.Find<GUIText>("DublinScore").text);
		Assert.Equal("Filled", GameObject.Find("TutorialRating/Icon").guiTexture.texture.name);
		Assert.Equal("Empty", GameObject.Find("DublinRating/Icon").guiTexture.texture.name);
	}
}
