using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// Drives Direction as Unity does: a 1080 px high screen at 60 fps, Start once, then a message per frame
public class DirectionTests {
	Direction wheel = new Direction();

	public DirectionTests() {
		Screen.height = 1080;
		Time.deltaTime = 1 / 60f;
		Send("Start");
	}

	void Send(string message) => typeof(Direction).GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wheel, null);

	// One frame with these touches (finger, phase, x, y)
	void Frame(params (int, TouchPhase, float, float)[] touches) {
		Input.touches = Array.ConvertAll(touches, t => new Touch { fingerId = t.Item1, phase = t.Item2, position = new Vector2(t.Item3, t.Item4) });
		Send("Update");
	}

	// Grabs the wheel at its top, turns it to (x, y) and lets go there
	void Spin(float x, float y) {
		Frame((0, TouchPhase.Began, 350, 500));
		Frame((0, TouchPhase.Moved, x, y));
		Frame((0, TouchPhase.Ended, x, y));
	}

	[Fact]
	public void GrabTakesOnlyTouchesBegunInsideTheWheel() {
		Frame((0, TouchPhase.Began, 50, 500));
		Frame((0, TouchPhase.Moved, 575, 275));
		Assert.Equal(0, wheel.GetAngle());
		Spin(575, 275);
		Assert.Equal(-1, wheel.GetAngle(), 3);
	}

	[Fact]
	public void TurnFollowsTheHeldFingerAwayFromTheCentre() {
		Frame((0, TouchPhase.Began, 350, 500));
		Frame((0, TouchPhase.Moved, 360, 285)); // 14 px from the centre
		Frame((0, TouchPhase.Moved, 575, 275), (1, TouchPhase.Moved, 125, 275));
		Assert.Equal(-0.5f, wheel.GetAngle(), 3);
	}

	[Fact]
	public void LetGoSpringsBackAndSnapsToZero() {
		foreach (var end in new[] { TouchPhase.Ended, TouchPhase.Canceled }) {
			Frame((0, TouchPhase.Began, 350, 500));
			Frame((0, end, 575, 500));
			Frame();
			Assert.Equal(-35 / 90f, wheel.GetAngle(), 3);
			for (int i = 0; i < 4; i++) Frame();
			Assert.Equal(0, wheel.GetAngle());
		}
	}

	[Fact]
	public void GetAngleStopsAtPlusOrMinusOne() {
		Spin(349, 50);
		Assert.Equal(1, wheel.GetAngle(), 3);
		Spin(351, 50);
		Assert.Equal(-1, wheel.GetAngle(), 3);
	}

	[Fact]
	public void DrawTurnsTheWheelAndRestoresTheMatrix() {
		Spin(575, 275);
		var before = GUI.matrix.m;
		var output = new StringWriter();
		Console.SetOut(output);
		Send("OnGUI");
		Assert.Equal("DrawTexture at 100,555 size 500x500 rotated 90", output.ToString().Trim());
		Assert.Equal(before, GUI.matrix.m);
	}
}
