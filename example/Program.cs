// Plays Unity's part for one level: builds its objects, runs its frames and prints what the player sees.
// Usage: dotnet run -- LEVEL CASH SECONDS [PAUSE_AT]
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Builds one level's camera object: dialogs, a TimeController wired to new text meshes and a
	/// pause button, then Start; LoadLevel goes first because in the stub it swaps in an empty
	/// scene and so drops any object made before it.
	/// </summary>
	public static TimeController Load(int level)
	{
		Application.LoadLevel(level);
		var cam = new GameObject { tag = "MainCamera" };
		cam.AddComponent<AudioSource>();
		var dialogs = cam.AddComponent<GameDialogs>();
		// Both dialogs start hidden, so a caller sees them only once the game shows them.
		dialogs.pausedDialog = Hidden();
		dialogs.timesUpDialog = Hidden();
		var tc = cam.AddComponent<TimeController>();
		tc.cam = cam.AddComponent<Camera>();
		tc.timeTM = Text();
		tc.CheckPoint = Text();
		tc.score = Text();
		tc.refresh = new GameObject();
		tc.Canvus = new GameObject();
		tc.buttonPaused = new GameObject();
		// The button sits at the scaled point (770, 450) with a 60 by 60 box, and a mouse ray
		// whose origin lies inside that box hits it.
		tc.buttonPaused.transform.position = new Vector3(Utils.getX(770), Utils.getY(450), 0);
		tc.buttonPaused.AddComponent<Collider>().size = new Vector3(Utils.getX(60), Utils.getY(60), 0);
		// Sent last so Start sees every field set above; it reaches each component on the camera
		// object that has a Start.
		cam.SendMessage("Start");
		return tc;
	}

	static GameObject Hidden() { var g = new GameObject(); g.SetActive(false); return g; }
	static TextMesh Text() => new GameObject().AddComponent<TextMesh>();

	static void Main(string[] args)
	{
		// Cash is stored before Load, as the tests also do.
		PlayerPrefs.SetInt("Cash", int.Parse(args[1]));
		var tc = Load(int.Parse(args[0]));
		var dialogs = tc.GetComponent<GameDialogs>();
		var arrow = new GameObject().AddComponent<TargetPod>();
		var target = arrow.arrowTarget = new GameObject();
		// The mouse stays on the button for the whole run, so a click there hinges only on the
		// pressed button.
		Input.mousePosition = tc.buttonPaused.transform.position;
		// Four frames per second, so SECONDS 3 runs 12 frames and prints on frames 4, 8 and 12.
		Time.deltaTime = 0.25f;
		for (int frame = 1; frame <= int.Parse(args[2]) * 4; frame++)
		{
			target.transform.position = new Vector3(frame, 0, 10);
			// Button 0 goes down only on frame PAUSE_AT times 4, e.g. frame 8 for PAUSE_AT 2; -1
			// matches no button.
			Input.mouseButtonDown = args.Length > 3 && frame == int.Parse(args[3]) * 4 ? 0 : -1;
			tc.gameObject.SendMessage("Update");
			arrow.gameObject.SendMessage("Update");
			var f = arrow.transform.forward;
			// Prints once per simulated second.
			if (frame % 4 == 0)
				Console.WriteLine($"{tc.timeTM.text} | {tc.CheckPoint.text} | cash {tc.score.text} | paused {dialogs.pausedDialog.activeSelf} | time's up {dialogs.timesUpDialog.activeSelf} | arrow {f.x},{f.z}");
		}
	}
}
