/*
 * Tests single components on top of GameTest's fresh-install setup. Each test builds objects with
 * Make, advances simulated time with Application.RunFrames, and checks statics, PlayerPrefs,
 * Screen or GL state. The Facebook test reads what the buttons print to the console through
 * Logged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : GameTest
{
	[Fact]
	public void FirstLaunchGoesFullScreenASecondLaterAndLaterLaunchesLeaveTheScreen()
	{
		// The first instance finds no saved flag and switches to full screen only after the
		// one-second wait, so 1.1 seconds is enough to see it happen.
		Make<FullScreenController>("Screen");
		Assert.False(Screen.fullScreen);
		Application.RunFrames(1.1f);
		Assert.True(Screen.fullScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("EnableFullScreen"));

		// Screen is reset before the second instance so the assertion shows the saved flag, not
		// leftover screen state, is what keeps it windowed.
		Screen.fullScreen = false;
		Make<FullScreenController>("Screen");
		Application.RunFrames(1.1f);
		Assert.False(Screen.fullScreen);
	}

	[Fact]
	public void KeptObjectsSurviveALevelLoad()
	{
		DontDestroy kept = Make<DontDestroy>("Kept");
		DontDestroyOnLoad keptToo = Make<DontDestroyOnLoad>("KeptToo");
		GameObject other = new GameObject("Other");
		Application.LoadLevel(2);
		Assert.True(kept && keptToo);
		Assert.False(other);
		// A level load does not remove kept objects, so they are destroyed by hand and later tests
		// do not see them.
		UnityEngine.Object.Destroy(kept.gameObject);
		UnityEngine.Object.Destroy(keptToo.gameObject);
	}

	[Fact]
	public void MirrorCameraFlipsCullingForItsRenderAndDrawsIntoTheReflection()
	{
		Make<MirrorReflection>("Mirror");
		Camera mirrorCam = Make<Camera>("MirrorCamera");
		mirrorCam.gameObject.AddComponent<ReflectionCameraControl>();
		Application.RunFrames(0.02f);
		Assert.NotNull(MirrorReflection.m_ReflectionTexture);
		Assert.Same(MirrorReflection.m_ReflectionTexture, mirrorCam.targetTexture);
		Assert.False(GL.invertCulling);
		// OnPreRender is sent by hand to act as the start of the camera's render; destroying the
		// camera must turn inverted culling off again.
		mirrorCam.gameObject.SendMessage("OnPreRender");
		Assert.True(GL.invertCulling);
		UnityEngine.Object.Destroy(mirrorCam.gameObject);
		Assert.False(GL.invertCulling);
	}

	[Fact]
	public void TwoCapturesAreKeptAndTheFirstIsShown()
	{
		capture camera = Make<capture>("Capture");
		showphotos photos = Make<showphotos>("Photos");
		photos.Image[0] = Make<Image>("Photo");
		Application.RunFrames(0.02f);
		camera.Resetcapture();
		for (int i = 0; i < 3; i++) {
			camera.StartCoroutine(camera.Capturedata1());
			Application.RunFrames(0.02f);
		}
		// Three capture runs are started but only two photos stay in the array.
		Assert.Equal(2, Array.FindAll(capture.Photosarray, photo => photo != null).Length);

		photos.ShowImage();
		// The shown photo is the screen width divided by 1.75 and rounded up, so a 1000-pixel
		// screen gives 572 pixels. Showing also clears every stored photo.
		Assert.Equal(Mathf.CeilToInt(Screen.width / 1.75f), photos.Image[0].overrideSprite.texture.width);
		Assert.All(capture.Photosarray, photo => Assert.Null(photo));
	}

	[Fact]
	public void FacebookButtonsAskTheAdLayerWithTheirReward()
	{
		Make<AdManager>("AdManager");
		Button like = Make<Button>("Like");
		like.gameObject.AddComponent<FBLikeHandler>().RewardCoins = 50;
		Button share = Make<Button>("Share");
		share.gameObject.AddComponent<FBShareHandler>().RewardCoins = 70;
		Application.RunFrames(0.02f);
		Assert.Contains("AdManager: FBLike 50", Logged(like.onClick.Invoke));
		Assert.Contains("AdManager: FacebookShare 70", Logged(share.onClick.Invoke));
	}
}
