using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so every test stays in this one class, which xunit runs one test at a time.
public class MainMennTests
{
	readonly StringWriter screen = new StringWriter();

	public MainMennTests()
	{
		// Console output is redirected once per test instance; Frame reads only the lines of one
		// frame from it.
		Console.SetOut(screen);
		Time.time = 0;
		AudioListener.pause = false;
		Application.hasQuit = false;
	}

	// what one frame of the example's host printed
	string Frame(MainMenn menu, string line)
	{
		// Clearing first makes ToString return only this frame's lines.
		screen.GetStringBuilder().Clear();
		Program.Frame(menu, line);
		return screen.ToString();
	}

	/// <summary>
	/// Points on the host's 1280x720 screen, each expected to fall inside one button's rect.
	/// </summary>
	const string play = "click 900 500", moreApps = "click 500 500", sound = "click 700 500", back = "click 600 600", m24 = "click 300 300";

	[Fact]
	public void StartRestoresSoundAndWritesPrefs()
	{
		PlayerPrefs.SetString("Sound", "muted");
		PlayerPrefs.SetInt("TotalCash", 7);
		PlayerPrefs.SetInt("Level", 0);
		var menu = Program.Setup();
		Assert.Contains("volume 0\n", Frame(menu, ""));
		Assert.Equal("muted", PlayerPrefs.GetString("Sound"));
		// Level is set to 0 beforehand and is expected to read back as 1 after Setup.
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		// Only Save writes this file, so these keys show that Setup saved.
		var saved = File.ReadAllText("PlayerPrefs.txt");
		Assert.Contains("TotalCash\t7", saved);
		foreach (var key in new[] { "Map2Status", "Weapon2Status", "CurrentWeapon" })
			Assert.Contains(key + "\t", saved);
		Assert.Equal(20, menu.guiSkin.customStyles[1].fontSize);
		Assert.Equal(Color.white, menu.guiSkin.customStyles[1].normal.textColor);

		// An unrecognised Sound value is expected to give volume 0.8 and to be rewritten as
		// "enabled".
		PlayerPrefs.SetString("Sound", "loud");
		Assert.Contains("volume 0.8\n", Frame(Program.Setup(), ""));
		Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
	}

	[Fact]
	public void MainMenuShowsCashReadOnEachPass()
	{
		PlayerPrefs.SetString("Sound", "enabled");
		PlayerPrefs.SetInt("TotalCash", 5);
		var menu = Program.Setup();
		var shown = Frame(menu, "");
		foreach (var part in new[] { "DrawTexture titleBG", "DrawTexture DollerBG", "Label \" 5\"", "Button texPlay", "Button texMoreApps", "Button musicOn" })
			Assert.Contains(part, shown);
		// Changing TotalCash between frames shows the label is read again on each frame.
		PlayerPrefs.SetInt("TotalCash", 9);
		Assert.Contains("Label \" 9\"", Frame(menu, ""));
	}

	[Fact]
	public void PlayClicksThenShowsWeapons()
	{
		var shown = Frame(Program.Setup(), play);
		Assert.Contains("play playClickSound\n", shown);
		Assert.True(shown.IndexOf("play playClickSound") < shown.IndexOf("DrawTexture Weapon"));
	}

	[Fact]
	public void MoreAppsClicksAndOpensTheStore()
	{
		var shown = Frame(Program.Setup(), moreApps);
		Assert.Contains("play playClickSound\n", shown);
		Assert.Contains("OpenURL https://itunes.apple.com/", shown);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutes()
	{
		PlayerPrefs.SetString("Sound", "enabled");
		var menu = Program.Setup();
		Frame(menu, sound);
		Assert.Equal(0, menu.GetComponent<AudioSource>().volume);
		Assert.True(AudioListener.pause);
		Assert.Equal("muted", PlayerPrefs.GetString("Sound"));
		// With pause on, PlayClipAtPoint prints nothing, so no play line appears.
		var shown = Frame(menu, play);
		Assert.Contains("volume 0\n", shown);
		Assert.DoesNotContain("play playClickSound", shown);

		// Sound is still "muted" from the click above, so the new menu starts silent.
		menu = Program.Setup();
		shown = Frame(menu, "");
		Assert.Contains("volume 0\n", shown);
		Assert.Contains("Button musicOff", shown);
		Frame(menu, sound);
		Assert.Equal(0.8f, menu.GetComponent<AudioSource>().volume);
		Assert.False(AudioListener.pause);
		Assert.Equal("enabled", PlayerPrefs.GetString("Sound"));
		Assert.Contains("play playClickSound\n", Frame(menu, play));
	}

	[Fact]
	public void EscapeTogglesQuitDialogOverTheMenu()
	{
		var menu = Program.Setup();
		var shown = Frame(menu, "key Escape");
		Assert.True(menu.isExit);
		Assert.Contains("DrawTexture quitDB", shown);
		Assert.DoesNotContain("titleBG", shown);
		Assert.DoesNotContain("Weapon", Frame(menu, play));
		Assert.Contains("titleBG", Frame(menu, "key Escape"));
		Assert.False(menu.isExit);

		Frame(menu, "key Escape");
		Assert.Contains("Application.Quit\nquit\n", Frame(menu, "click 1000 600"));
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void WeaponsPanelBackAndM24()
	{
		var menu = Program.Setup();
		Frame(menu, play);
		Frame(menu, back);
		var shown = Frame(menu, "");
		Assert.Contains("titleBG", shown);
		Assert.DoesNotContain("Weapon", shown);

		// CurrentWeapon starts at 0 so the file's value of 1 shows that the click wrote it.
		PlayerPrefs.SetInt("CurrentWeapon", 0);
		Frame(menu, play);
		shown = Frame(menu, m24);
		Assert.Contains("play playClickSound\n", shown);
		Assert.Contains("LoadLevel SelectionBird", shown);
		Assert.Contains("CurrentWeapon\t1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Single(menu.coroutines);
		// The clock goes from 0 to 4 and then to 5: the coroutine is still pending at 4 and gone
		// by 5.
		Frame(menu, "wait 4");
		Assert.Single(menu.coroutines);
		Frame(menu, "wait 1");
		Assert.Empty(menu.coroutines);
	}

	[Fact]
	public void ClockSendsBackToMainMenuOnce()
	{
		var menu = Program.Setup();
		Frame(menu, play);
		// Play is clicked at time 0; the panel remains at time 2 and is gone at 2.5. It is
		// reopened at 2.5 and still shows at 3.5.
		Assert.Contains("Weapon", Frame(menu, "wait 2"));
		Assert.DoesNotContain("Weapon", Frame(menu, "wait 0.5"));
		Frame(menu, play);
		Assert.Contains("Weapon", Frame(menu, "wait 1"));
	}

	[Fact]
	public void ClickOnNoButtonChangesNothing()
	{
		var menu = Program.Setup();
		var before = Frame(menu, "");
		// A click that hits no button should print exactly what a plain frame prints.
		Assert.Equal(before, Frame(menu, "click 10 10"));
		Assert.Equal(before, Frame(menu, ""));
	}
}
