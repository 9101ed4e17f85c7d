/*
 * Covers the nickname screen, which is reached from the missions button when no name is saved yet,
 * and the saved language. An empty name is refused twice and nothing is stored. A typed name
 * closes the screen and is saved. Two starts sharing one data folder show that the language
 * preference carries over and rebuilds the strings.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The nickname screen and the saved language, through the game's own code.
public class SettingsTests
{
	[Fact]
	public void NicknameRefusesAnEmptyNameThenKeepsATypedOneAndMovesOnToTheMap()
	{
		GameWorld.Start();
		CALVILIO_GameView.HomeScreenCanvas.GetComponent<HomeScreenManager>().HS_Missions(); // no name yet: the nickname screen
		GameObject screen = CALVILIO_GameView.EditNickNameCanvas;
		NickNameScreenManager nickName = screen.GetComponent<NickNameScreenManager>();
		InputField field = screen.transform.Find("MasterObj/InputField").GetComponent<InputField>();
		Assert.True(screen.activeSelf);

		field.text = "";
		nickName.HS_nickNameOk();
		// Pressing OK a second time on the empty field still leaves the screen open, so the
		// refusal does not depend on how many times OK is pressed.
		nickName.HS_nickNameOk();
		Assert.True(screen.activeSelf);
		Assert.False(PlayerPrefs.HasKey(CALVILIO_GameView.kGetNickName));

		field.text = "Robber";
		nickName.HS_nickNameOk();
		Assert.False(screen.activeSelf);
		Assert.Equal(9, CALVILIO_GameView.nScreenMode);
		// The name is kept twice: the text in PlayerPrefs and an availability flag of 1 through
		// CALVILIO_Preference.
		Assert.Equal("Robber", PlayerPrefs.GetString(CALVILIO_GameView.kGetNickName));
		Assert.Equal(1, CALVILIO_Preference.getInstance()._Get<int>(CALVILIO_GameView.kNickNameAvailable, 0));
		Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception: "));
	}

	[Fact]
	public void SavedLanguageGivesItsStringsAndEnglishForTheRest()
	{
		// A fresh folder for each run, so the second start reads only what the first one wrote.
		string data = Path.Combine(Path.GetTempPath(), "lang-" + Guid.NewGuid().ToString("N"));
		GameWorld.Start(3, data);
		Assert.Equal("Settings", CALVILIO_Constants.Settings);
		// The index is saved as the string "1" and is read back as selectedLanguage 1 after the
		// restart.
		CALVILIO_Preference.getInstance()._Set<string>(CALVILIO_Constants.playerPref_Language_Idx, "1"); // Spanish

		GameWorld.Start(3, data);
		Assert.Equal(1, CALVILIO_GameView.selectedLanguage);
		Assert.Equal("Ajustes", CALVILIO_Constants.Settings);
		Assert.Equal("Sonido", CALVILIO_Constants.Sound);
		Assert.Equal("Mail", CALVILIO_Constants.Mail); // no Spanish row: English
	}
}
