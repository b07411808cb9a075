/*
 * Checks the other screen scripts by building small scenes in code: the internet check against a
 * proxy that starts answering, intro subtitles and their layout at three screen sizes, the end
 * screen, the alpha fades, collider disabling and the dragon's idle pick. Most tests step
 * EngineHost frames at 1/30 s and compare what the objects show.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void InternetCheckShowsOfflineAndChecksAgainAfterTenSeconds()
	{
		// Web requests go through the proxy on the closed port set up in Game, so the first check
		// fails and the scene shows offline.
		Game.StartEnergyScene();
		EngineHost.Step();
		var check = InternetCheck.InternetCheckRef;
		Assert.Equal("WifiOff", check.WifiIcon.sprite.name);
		Assert.True(check.NoInternetConnectionObj.activeSelf);

		// Once the proxy answers 200, the icon is expected to change only after the ten-second
		// recheck.
		using (Game.Serve(Game.ClosedPort, "HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"))
		{
			EngineHost.Run(9);
			Assert.Equal("WifiOff", check.WifiIcon.sprite.name);
			EngineHost.Run(1.1f);
			Assert.Equal("WifiOn", check.WifiIcon.sprite.name);
			Assert.False(check.NoInternetConnectionObj.activeSelf);
		}

		check.HideWifiIcon();
		Assert.False(check.WifiIcon.enabled);
		check.ShowWifiIcon();
		Assert.True(check.WifiIcon.enabled);
	}

	static IntroSubtitleController StartIntro(int sceneId, int width, int height)
	{
		// Screen size is static and is read by CameraFieldViewController's Awake, so it must be
		// set before the Step below.
		Screen.width = width;
		Screen.height = height;
		SceneManager.LoadScene(2);
		Program.Script<SaveManager>();
		Program.Script<LocalizationService>();
		Program.Script<CameraFieldViewController>();
		var intro = Program.Script<IntroSubtitleController>();
		intro.IntroSceneID = sceneId;
		intro.SubtitleText = Program.Ui<Text>("Subtitle");
		intro.SubtitleText.GetComponent<RectTransform>().sizeDelta = new Vector2(800, 100);
		intro.SkipButtonObj = Program.Ui<Image>("SkipButton").gameObject;
		intro.SkipButtonObj.transform.position = new Vector3(0, 100, 0);
		intro.IntialWaitingTime = 1;
		// Every text wait is one second, which is what the theory's one-second runs expect.
		intro.TextWaitingTimes = Enumerable.Repeat(1f, 16).ToArray();
		EngineHost.Step();
		return intro;
	}

	[Theory]
	[InlineData(0, "Long ago, a kingdom lived in peace.", "Its people farmed the hills and fished the rivers.", "Then a dragon came down from the mountains.", "Fields burned and the rivers ran dry.", "The king called for a hero.", "No one answered.")]
	[InlineData(1, "Far away, in a quiet valley...", "...a young boy watched the smoke rise.", "He knew the kingdom needed help.")]
	[InlineData(2, "His name was Ethan.", "He took his sword and left home.", "His journey begins now.")]
	public void IntroShowsItsSubtitlesInOrderThenEmpty(int sceneId, params string[] lines)
	{
		var log = Game.CaptureLog();
		var intro = StartIntro(sceneId, 1920, 1080);
		EngineHost.Run(0.5f);
		Assert.Null(intro.SubtitleText.text);
		// Two empty strings follow the last line, so the text is expected to clear and stay clear.
		foreach (var line in lines.Append("").Append(""))
		{
			EngineHost.Run(1);
			Assert.Equal(line, intro.SubtitleText.text);
		}
		// Guard logs any script exception to the captured console.
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void IntroFitsNarrowAndTallScreens()
	{
		var intro = StartIntro(0, 1920, 1080);
		Assert.Equal(800, intro.SubtitleText.GetComponent<RectTransform>().sizeDelta.x);
		Assert.True(intro.SubtitleText.gameObject.activeSelf);

		intro = StartIntro(0, 1080, 1920);
		Assert.Equal(700, intro.SubtitleText.GetComponent<RectTransform>().sizeDelta.x);
		Assert.True(intro.SubtitleText.gameObject.activeSelf);

		// A 1125x2436 screen (0.46 wide over tall) hides the subtitle, moves it to y 20, and moves
		// the skip button from y 100 to y 80.
		intro = StartIntro(0, 1125, 2436);
		Assert.False(intro.SubtitleText.gameObject.activeSelf);
		Assert.Equal(20, intro.SubtitleText.transform.position.y);
		Assert.Equal(80, intro.SkipButtonObj.transform.position.y);
		intro.DisableSkipButton();
		Assert.False(intro.SkipButtonObj.activeSelf);
	}

	[Fact]
	public void EndScreenFadesTextsInAndSlidesButtons()
	{
		var log = Game.CaptureLog();
		SceneManager.LoadScene(20);
		Program.Script<GameAnalyticsScript>();
		var end = Program.Script<FinalRateUsController>();
		end.UITextObjects = new[] { Program.Ui<Text>("Thanks"), Program.Ui<Text>("RateUs") };
		end.QuitButton = Program.Ui<Image>("Quit").gameObject;
		end.QuitButton.transform.position = new Vector3(-100, 0, 0);
		end.RateUsButton = Program.Ui<Image>("Rate").gameObject;
		end.RateUsButton.transform.position = new Vector3(0, -100, 0);
		end.DelayToText = 1;
		end.DelayToRateUs = 2;

		// After 1.9 s the texts are expected mid-fade (alpha 1 to 254), with the quit button still
		// at −100.
		EngineHost.Run(1.9f);
		Assert.All(end.UITextObjects, text => Assert.InRange(text.color.a, 1, 254));
		Assert.Equal(-100, end.QuitButton.transform.position.x);
		EngineHost.Run(8);
		Assert.All(end.UITextObjects, text => Assert.Equal(255, text.color.a));
		// The upper bounds leave room for one last frame's move past the target.
		Assert.InRange(end.QuitButton.transform.position.x, 15, 15 + 70 / 30f);
		Assert.InRange(end.RateUsButton.transform.position.y, 50, 50 + 100 / 30f);

		end.RateUsButtonClicked();
		Assert.Contains("FINALSCREEN_RATEUS_CLICKED", log.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", log.ToString());
		end.QuitButtonClicked();
		// Quit sets EngineHost.isQuitting, so Run takes no frames and Time.time stays put.
		float time = Time.time;
		EngineHost.Run(1);
		Assert.Equal(time, Time.time);
	}

	static Text StartFade<T>(byte speed) where T : MonoBehaviour, new()
	{
		SceneManager.LoadScene(20);
		var fade = Program.Script<T>();
		var text = Program.Ui<Text>("Text");
		// The fields are set by reflection so one helper serves both fade scripts, and Speed must
		// be a byte field or SetValue throws.
		typeof(T).GetField("UITextObjects").SetValue(fade, new[] { text });
		typeof(T).GetField("Speed").SetValue(fade, speed);
		typeof(T).GetField("DelayToText").SetValue(fade, 1f);
		EngineHost.Step();
		return text;
	}

	static void StepUntilFadeStarts(Text text, byte from)
	{
		// Steps until alpha leaves its start value, for at most 60 frames (2 s).
		for (int i = 0; i < 60 && text.color.a == from; i++) EngineHost.Step();
	}

	[Fact]
	public void TextAppearsAfterItsDelay()
	{
		var text = StartFade<TextAppearController>(1);
		Assert.Equal(0, text.color.a);
		StepUntilFadeStarts(text, 0);
		// 248 frames at +1 each take alpha from 1 to 249, and the next frame is expected to give
		// 255.
		EngineHost.Run(248 / 30f);
		Assert.Equal(249, text.color.a);
		EngineHost.Step();
		Assert.Equal(255, text.color.a);
	}

	[Fact]
	public void TextDisappearsAfterItsDelay()
	{
		var text = StartFade<TextDisappearController>(5);
		StepUntilFadeStarts(text, 255);
		Assert.Equal(250, text.color.a);
		// 47 frames at −5 each take alpha from 250 to 15, and the next frame is expected to give
		// 0.
		EngineHost.Run(47 / 30f);
		Assert.Equal(15, text.color.a);
		EngineHost.Step();
		Assert.Equal(0, text.color.a);
	}

	[Fact]
	public void DeleteCollidersDisablesOnlyActiveUntaggedOnes()
	{
		SceneManager.LoadScene(20);
		var untagged = new GameObject("Platform").AddComponent<BoxCollider>();
		var tagged = new GameObject("Player").AddComponent<BoxCollider>();
		tagged.gameObject.tag = "Player";
		var inactive = new GameObject("Hidden").AddComponent<BoxCollider>();
		inactive.gameObject.SetActive(false);
		new GameObject("Ground");

		// FindObjectsOfType sees only active objects, so the hidden collider is untouched, and the
		// Player-tagged one is expected to be spared too.
		Program.Script<ColliderButton>().DeleteColliders();
		Assert.False(untagged.enabled);
		Assert.True(tagged.enabled);
		Assert.True(inactive.enabled);
	}

	[Fact]
	public void DragonIdleIndexIsZeroOneOrTwo()
	{
		var animator = new GameObject("Dragon").AddComponent<Animator>();
		var idle = new DragonRandomIdleAnim();
		// Over 200 entries, the set of IdleIndex values seen must be exactly 0, 1 and 2.
		var seen = Enumerable.Range(0, 200).Select(i =>
		{
			idle.OnStateEnter(animator, new AnimatorStateInfo(), 0);
			return animator.GetInteger("IdleIndex");
		}).Distinct().OrderBy(i => i);
		Assert.Equal(new[] { 0, 1, 2 }, seen);
	}
}
