/*
 * Checks screen switching through CALVILIO_GameView.setScreenMode and CanvasManager: which of the
 * four screen canvases is active, and how the current and previous mode numbers follow each
 * switch. A second test checks that hiding an already hidden panel runs no OnEnable and that a bad
 * index is logged.
 */
using UnityEngine;
using Xunit;

// The screens switch as the game says.
public class ScreenModeTests
{
	/// <summary>
	/// Passes only if the given canvas is active and each of the other three is inactive.
	/// </summary>
	static void AssertShown(GameObject shown)
	{
		foreach (GameObject canvas in new[] { CALVILIO_GameView.HomeScreenCanvas, CALVILIO_GameView.ShopScreenCanvas, CALVILIO_GameView.MapScreenCanvas, CALVILIO_GameView.MenuScreenCanvas })
			Assert.Equal(canvas == shown, canvas.activeSelf);
	}

	[Fact]
	public void HomeShopAndMapModesShowTheirCanvasAndHideTheOthers()
	{
		GameObject player = GameWorld.Start();
		Assert.NotNull(player.GetComponent<CALVILIO_Hero>());
		Assert.NotNull(player.GetComponent<CALVILIO_GameView>());
		Assert.Equal(0, CALVILIO_GameView.nScreenMode);
		AssertShown(CALVILIO_GameView.HomeScreenCanvas);

		// Mode 6 is the shop, and nPrevScreenMode takes the mode being left, here 0.
		CALVILIO_GameView.setScreenMode(6);
		Engine.Run(3);
		AssertShown(CALVILIO_GameView.ShopScreenCanvas);
		Assert.Equal(6, CALVILIO_GameView.nScreenMode);
		Assert.Equal(0, CALVILIO_GameView.nPrevScreenMode);

		CALVILIO_GameView.setScreenMode(9);
		Engine.Run(3);
		AssertShown(CALVILIO_GameView.MapScreenCanvas);
		Assert.Equal(9, CALVILIO_GameView.nScreenMode);
		Assert.Equal(6, CALVILIO_GameView.nPrevScreenMode);

		CALVILIO_GameView.setScreenMode(0);
		Engine.Run(3);
		AssertShown(CALVILIO_GameView.HomeScreenCanvas);
		Assert.Equal(0, CALVILIO_GameView.nScreenMode);
		Assert.Equal(9, CALVILIO_GameView.nPrevScreenMode);
	}

	class EnableCount : MonoBehaviour { public int count; void OnEnable() { count++; } }

	// Hiding a hidden panel wakes none of its scripts; an index past the list is logged.
	[Fact]
	public void AHiddenPanelIsNotShownOnTheWayToHidingAndAnUnknownOneIsLogged()
	{
		GameWorld.Empty();
		GameObject panel = new GameObject("Panel");
		// Adding the component to the still active panel calls OnEnable once, so count is already
		// 1 before SetActive(false).
		EnableCount enables = panel.AddComponent<EnableCount>();
		panel.SetActive(false);
		CanvasManager.addCanvas(panel);
		int index = 0;
		while (CanvasManager.getCanvas(index) != panel) index++;

		CanvasManager.enableCanvas(index, false);
		Assert.Equal(1, enables.count);
		CanvasManager.enableCanvas(index + 1, true);
		Assert.Contains("Error: #### Canvas Object Empty Error ####", Debug.Logs);
	}
}
