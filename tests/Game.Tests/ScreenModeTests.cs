using System;
using System.IO;
using UnityEngine;
using Xunit;

// Issue 8: the screens switch as the game says.
public class ScreenModeTests
{
	[Fact]
	public void HomeShopAndMapModesShowTheirCanvasAndHideTheOthers()
	{
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "screens-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		GameObject major = new GameObject("MajorComponent");
		major.tag = "Player";
		major.SetActive(false);
		major.AddComponent<CALVILIO_Hero>();
		major.SetActive(true);
		major.AddComponent<CALVILIO_GameView>();
		CALVILIO_GameView.pMapObj = new MapAPI();

		CALVILIO_GameView.setScreenMode(0);
		CALVILIO_GameView.setScreenMode(6);
		Assert.True(CALVILIO_GameView.ShopScreenCanvas.activeSelf);
		Assert.False(CALVILIO_GameView.HomeScreenCanvas.activeSelf);
		Assert.Equal(6, CALVILIO_GameView.nScreenMode);
		Assert.Equal(0, CALVILIO_GameView.nPrevScreenMode);

		CALVILIO_GameView.setScreenMode(9);
		Assert.True(CALVILIO_GameView.MapScreenCanvas.activeSelf);
		Assert.False(CALVILIO_GameView.ShopScreenCanvas.activeSelf);
		Assert.Equal(6, CALVILIO_GameView.nPrevScreenMode);

		CALVILIO_GameView.setScreenMode(0);
		Assert.True(CALVILIO_GameView.HomeScreenCanvas.activeSelf);
		Assert.False(CALVILIO_GameView.MapScreenCanvas.activeSelf);
		Assert.Equal(0, CALVILIO_GameView.nScreenMode);
		Assert.Equal(9, CALVILIO_GameView.nPrevScreenMode);
	}
}
