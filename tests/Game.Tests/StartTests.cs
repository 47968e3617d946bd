/*
 * Checks the start-up settings made by building the scene: the UI camera size, the muted volume,
 * the shared fonts and atlas, and a game camera size worked out from the screen height when none
 * is saved.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	public StartTests() { TestUtil.Fresh(); }

	[Fact]
	public void StartUpSettlesTheCameraSizesAndLoadsTheSharedArt()
	{
		Screen.width = 1024;
		Screen.height = 768;
		PlayerPrefs.SetFloat("UICameraSize", 2.0f);
		PlayerPrefs.SetInt("isAllMusicOff", 1);
		AudioListener.volume = 1f;
		GameObject root = GameScene.Build();
		EngineLoop.Step(0.02f);

		// A saved size of 2.0 is replaced by 1.2 in both the preferences and DisplayMap.
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("UICameraSize"));
		Assert.Equal(1.2f, DisplayMap.UICameraSize);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Same(root, Global.mUIReceive);
		Assert.NotNull(Global.mFont14);
		Assert.NotNull(Global.ItemAtlas);
		Assert.Same(root.GetComponent<AudioSource>(), Global.UIOpen);
		Assert.False(GameScene.UI.JiaZai.activeSelf);
	}

	[Fact]
	public void AnUnsetGameCameraSizeIsWorkedOutFromTheScreenHeightAndSaved()
	{
		Screen.height = 720;
		GameScene.Build();
		// With a height of 720, the size is 280/720, about 0.3889, and that value is saved.
		Assert.Equal(280f / 720f, Camera.main.orthographicSize, 4);
		Assert.Equal(280f / 720f, PlayerPrefs.GetFloat("GameCameraSize"), 4);
		Assert.Equal(Camera.main.orthographicSize, DisplayMap.GameCameraSize);
	}
}
