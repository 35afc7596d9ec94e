/*
 * Drives the scripts through the stub engine one frame at a time and checks the countdown, the
 * on-screen read-outs, pausing, the pointing arrow and the screen helpers. Each test builds its
 * level through Program.Load, which clears the scene, but static state in Time, Input, Screen and
 * PlayerPrefs carries over between tests.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Sets one frame's length and pressed button, where -1 presses none, then sends Update to the
	/// camera object's components.
	/// </summary>
	static void Frame(TimeController tc, float seconds, int button = -1)
	{
		(Time.deltaTime, Input.mouseButtonDown) = (seconds, button);
		tc.gameObject.SendMessage("Update");
	}

	[Fact]
	public void Countdown()
	{
		var tc = Program.Load(3);
		var timesUp = tc.GetComponent<GameDialogs>().timesUpDialog;
		Frame(tc, 0.5f);
		// A half-second frame in level 3 is expected to show 179 of 180.
		Assert.Equal("179/180", tc.timeTM.text);
		Assert.True(tc.GetComponent<AudioSource>().loop);
		Frame(tc, 180);
		Assert.True(timesUp.activeSelf);
		// Hiding the dialog and running another frame checks that time's up is not shown again.
		timesUp.SetActive(false);
		Frame(tc, 1);
		Assert.False(timesUp.activeSelf);
	}

	[Theory]
	[InlineData(3, "CheckPoint [1/2]")]
	[InlineData(7, "CheckPoint [1/8]")]
	[InlineData(8, "as it was")]
	public void ReadOuts(int level, string text)
	{
		PlayerPrefs.SetInt("Cash", 250);
		var tc = Program.Load(level);
		tc.CheckPoint.text = "as it was";
		TimeController.Check_Point = 1;
		Frame(tc, 0);
		Assert.Equal(text, tc.CheckPoint.text);
		Assert.Equal("250", tc.score.text);
	}

	[Fact]
	public void Pause()
	{
		var tc = Program.Load(4);
		var paused = tc.GetComponent<GameDialogs>().pausedDialog;
		// The mouse is still away from the button, so this click is expected not to pause.
		Frame(tc, 1, 0);
		Assert.False(paused.activeSelf);
		Input.mousePosition = tc.buttonPaused.transform.position;
		Frame(tc, 1, 0);
		Frame(tc, 1);
		Assert.True(paused.activeSelf);
		Assert.False(tc.buttonPaused.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("209/210", tc.timeTM.text);
	}

	[Fact]
	public void Arrow()
	{
		var arrow = new GameObject().AddComponent<TargetPod>();
		arrow.arrowTarget = new GameObject();
		arrow.arrowTarget.transform.position = new Vector3(3, 0, 4);
		arrow.gameObject.SendMessage("Update");
		Assert.Equal((3f, 4f), (arrow.transform.forward.x, arrow.transform.forward.z));
	}

	[Fact]
	public void UtilsScalesAndReadsBackKey()
	{
		(Screen.width, Screen.height) = (1600, 960);
		Assert.Equal(800, Utils.getX(400));
		Assert.Equal(480, Utils.percY(240));
		Assert.False(new Utils().isBackKeyPressed());
		// Escape stays pressed for any test that runs after this one.
		Input.keyDown = KeyCode.Escape;
		Assert.True(new Utils().isBackKeyPressed());
	}
}
