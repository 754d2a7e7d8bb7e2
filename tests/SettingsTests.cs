/*
 * Exercises the pause menu and the hero camera on the board loaded by Play.StartGame. Press and
 * Click drive keys and buttons frame by frame, and Camera() puts the camera in its Free state at
 * its original position so that movement checks start from a known place. Volume is a 0 to 10 step
 * count, and the music source receives a tenth of it. The bound queries run against an
 * orthographic window that the test sets up by hand.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
	static InGameSettingsManager Settings { get { return GlobalStaticManager.InGameSettingsManager; } }

	/// <summary>
	/// Holds the key for the given frames, then runs one more frame with it released before the
	/// next step.
	/// </summary>
	static void Press(KeyCode key, int frames = 1)
	{
		Input.SetKey(key, true);
		Play.Frames(frames);
		Input.SetKey(key, false);
		Play.Frames(1);
	}

	/// <summary>
	/// The popup and its three transparent overlays must share one active state, and the helper
	/// asserts this before returning it.
	/// </summary>
	static bool MenuShown()
	{
		bool shown = Play.Find("InGameMenuPopUp").activeSelf;
		for (int i = 1; i <= 3; i++) Assert.Equal(shown, Play.Find("GamePause_Transparent" + i).activeSelf);
		return shown;
	}

	[Fact]
	public void J21_EscapeAndTheButtonsTogglePauseMenuAndStepTheVolume()
	{
		Play.StartGame();
		Assert.False(MenuShown());
		// Holding Escape for five frames leaves the menu open with the settings button on its
		// clicked sprite.
		Press(KeyCode.Escape, 5);
		Assert.True(MenuShown());
		Assert.Equal("Textures/Map/Settings_SettingsGame_Clicked", Play.Get<SpriteRenderer>("SettingsButton").sprite.name);
		// Volume starts at 5: one raise shows 6 with music at 0.6, and two lowers give 4 and 0.4.
		Play.Click("HigherVolume");
		Assert.Equal("6", Play.Get<TextMesh>("Text_CurrentVolume").text);
		Assert.Equal(0.6f, Play.Get<AudioSource>("Background_Music").volume);
		Play.Click("LowerVolume");
		Play.Click("LowerVolume");
		Assert.Equal("4", Play.Get<TextMesh>("Text_CurrentVolume").text);
		Assert.Equal(0.4f, Play.Get<AudioSource>("Background_Music").volume);
		Play.Click("BackButton");
		Assert.False(MenuShown());
		Assert.Equal("Textures/Map/Settings_SettingsGame_Unclicked", Play.Get<SpriteRenderer>("SettingsButton").sprite.name);
		Play.Click("SettingsButton");
		Assert.True(MenuShown());
		// OnMouseDown on its own only swaps the quit button's sprite; the full click then loads
		// the menu.
		Play.Find("QuitGameButton").SendMessage("OnMouseDown");
		Assert.Equal("Textures/Map/Settings_QuitGame_Clicked", Play.Get<SpriteRenderer>("QuitGameButton").sprite.name);
		Play.Click("QuitGameButton");
		Assert.Equal(Scenes.Menu, Application.loadedLevelName);
	}

	[Fact]
	public void VolumeStaysWithinZeroAndTenWithTheEndSpritesShown()
	{
		Play.StartGame();
		// updateActive opens the menu without a key. Seven raises from 5 stop at 10 and twelve
		// lowers stop at 0, and at each end the button that hit the limit shows the inactive node
		// sprite.
		Settings.updateActive();
		for (int i = 0; i < 7; i++) Play.Click("HigherVolume");
		Assert.Equal(10, Settings.volume);
		Assert.Equal("10", Play.Get<TextMesh>("Text_CurrentVolume").text);
		Assert.Equal(1f, Play.Get<AudioSource>("Background_Music").volume);
		Assert.Equal("Textures/Map/newNode_Inactivate", Play.Get<SpriteRenderer>("HigherVolume").sprite.name);
		for (int i = 0; i < 12; i++) Play.Click("LowerVolume");
		Assert.Equal(0, Settings.volume);
		Assert.Equal(0f, Play.Get<AudioSource>("Background_Music").volume);
		Assert.Equal("Textures/Map/newNode_Activate copy", Play.Get<SpriteRenderer>("HigherVolume").sprite.name);
		Assert.Equal("Textures/Map/newNode_Inactivate", Play.Get<SpriteRenderer>("LowerVolume").sprite.name);
	}

	/// <summary>
	/// Resetting to Free and OriginalPosition undoes any movement from the board's start.
	/// </summary>
	static CameraHeroBehavior Camera()
	{
		CameraHeroBehavior camera = Play.Get<CameraHeroBehavior>("CameraHero");
		camera.mCameraState = CameraHeroBehavior.CameraState.Free;
		camera.transform.localPosition = camera.OriginalPosition;
		return camera;
	}

	[Fact]
	public void J20_KeysDragAndWheelMoveTheCameraWithinItsLimits()
	{
		Play.StartGame();
		CameraHeroBehavior camera = Camera();
		Transform t = camera.transform;
		// F for 100 frames gives z 78.
		Press(KeyCode.F, 100);
		Assert.Equal(78, t.localPosition.z, 2);
		// At z 78 the half-range of x is 0.735 × 78 − 13.23 = 44.1, using the limits in the next
		// test. So D stops at −15 + 44.1 = 29.1, which the expression writes as 0.3 × 147.
		Press(KeyCode.D, 200);
		Assert.Equal(-15 + 0.3f * 147, t.localPosition.x, 2);
		Press(KeyCode.W, 20);
		Assert.True(t.localPosition.y > 636);
		// V for 20 frames takes z from 78 to 66.
		Press(KeyCode.V, 20);
		Assert.Equal(66, t.localPosition.z, 2);
		Press(KeyCode.A, 1);
		// A single frame of A does not leave the Free state.
		Assert.Equal(CameraHeroBehavior.CameraState.Free, camera.mCameraState);
		float x = t.localPosition.x;
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.SetMouseButton(1, true);
		Play.Frames(1);
		Input.mousePosition = new Vector3(401, 300, 0);
		Play.Frames(1);
		Input.SetMouseButton(1, false);
		// A one-pixel drag to the right with the right button held moves x by −0.8.
		Assert.Equal(x - 0.8f, t.localPosition.x, 2);
		// One wheel notch takes z from 66 to 106; ten notches back stop at 18 instead of going
		// further.
		Input.Scroll(1);
		Play.Frames(1);
		Assert.Equal(106, t.localPosition.z, 2);
		Input.Scroll(-10);
		Play.Frames(1);
		Assert.Equal(18, t.localPosition.z, 2);
	}

	[Fact]
	public void LimitsGrowWithZoomDepthAndCollapseAtTheStart()
	{
		Play.StartGame();
		CameraHeroBehavior camera = Camera();
		// At z 118 x spans −15 ± 73.5 and at z 218 it spans −15 ± 147, so each unit of z widens
		// the half-range by 0.735; y spans 624.5 to 731.
		camera.transform.localPosition = new Vector3(-15, 636, 118);
		Play.Frames(1);
		Assert.Equal(58.5f, camera.CurrentMaxX, 3);
		Assert.Equal(-88.5f, camera.CurrentMinX, 3);
		Assert.Equal(731, camera.CurrentMaxY, 3);
		Assert.Equal(624.5f, camera.CurrentMinY, 3);
		camera.transform.localPosition = new Vector3(-15, 636, 218);
		Play.Frames(1);
		Assert.Equal(132, camera.CurrentMaxX, 3);
		Assert.Equal(-162, camera.CurrentMinX, 3);
	}

	[Fact]
	public void FollowingAveragesTheHeroWithTheLitNodes()
	{
		Play.StartGame();
		CameraHeroBehavior camera = Play.Get<CameraHeroBehavior>("CameraHero");
		// After player 1 rolls 3 and the hero moves, the camera follows with Maxroll 3, centres on
		// x −55 and z 100, and sits at its lowest y.
		Play.Roll(1, 3);
		Play.Frames(200);
		Assert.Equal(CameraHeroBehavior.CameraState.FollowingObject, camera.mCameraState);
		Assert.Equal(3, camera.Maxroll);
		Assert.Equal(-55, camera.transform.position.x, 1);
		Assert.Equal(100, camera.transform.position.z, 1);
		Assert.Equal(camera.CurrentMinY, camera.transform.position.y, 1);
		// Clearing ZoomTarget returns the camera to Free on the next frame.
		camera.ZoomTarget = null;
		Play.Frames(1);
		Assert.Equal(CameraHeroBehavior.CameraState.Free, camera.mCameraState);
	}

	[Fact]
	public void BoundQueriesUseTheCameraWindow()
	{
		Play.StartGame();
		CameraHeroBehavior camera = Camera();
		camera.transform.position = new Vector3(0, 0, 0);
		// Size 10 with aspect 2 gives a 40 × 20 window around the origin, hence the corners
		// (−20,−10) and (20,10).
		camera.camera.orthographicSize = 10;
		camera.camera.aspect = 2;
		camera.camera.nearClipPlane = 0;
		camera.camera.farClipPlane = 100;
		camera.UpdateWorldWindowBound();
		Assert.Equal(new Vector2(-20, -10).ToString(), camera.WorldMin.ToString());
		Assert.Equal(new Vector2(20, 10).ToString(), camera.WorldMax.ToString());
		Assert.Equal(new Vector2(0, 0).ToString(), camera.WorldCenter.ToString());
		// Unit boxes at z 50 lie inside the 0–100 clip range. A box at the top-right corner
		// reports right, one on the top edge reports top, and one at x 50 reports outside.
		Assert.Equal(CameraHeroBehavior.WorldBoundStatus.Inside, camera.ObjectCollideWorldBound(new Bounds(new Vector3(0, 0, 50), Vector3.one)));
		Assert.Equal(CameraHeroBehavior.WorldBoundStatus.CollideRight, camera.ObjectCollideWorldBound(new Bounds(new Vector3(20, 10, 50), Vector3.one)));
		Assert.Equal(CameraHeroBehavior.WorldBoundStatus.CollideTop, camera.ObjectCollideWorldBound(new Bounds(new Vector3(0, 10, 50), Vector3.one)));
		Assert.Equal(CameraHeroBehavior.WorldBoundStatus.Outside, camera.ObjectCollideWorldBound(new Bounds(new Vector3(50, 0, 50), Vector3.one)));
		Transform box = Play.Find("SelectCircle").transform;
		box.position = new Vector3(30, -15, 50);
		// A box at (30,−15) is pulled to the corner (20,−10) and reports bottom; at z 150, past
		// the far plane, it reports outside.
		Assert.Equal(CameraHeroBehavior.WorldBoundStatus.CollideBottom, camera.ObjectClampToWorldBound(box));
		Assert.Equal(new Vector3(20, -10, 50), box.position);
		box.position = new Vector3(0, 0, 150);
		Assert.Equal(CameraHeroBehavior.WorldBoundStatus.Outside, camera.ObjectClampToWorldBound(box));
		// Containing x 25 moves the camera to x 7, putting the right edge at 27. A point already
		// in view leaves the camera where it is.
		camera.MoveCameraToContainPoint(new Vector3(25, 0, 0));
		Assert.Equal(7, camera.transform.position.x, 3);
		Assert.Equal(new Vector2(7, 0).ToString(), camera.WorldCenter.ToString());
		camera.MoveCameraToContainPoint(new Vector3(7, 0, 0));
		Assert.Equal(7, camera.transform.position.x, 3);
	}
}
