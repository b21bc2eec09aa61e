/*
 * Tests for scripts driven by text, keys, axes, the mouse and the screen: each sets Input, Screen
 * or fields, runs frames, and reads back a GUIText, the log, a position or a returned string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TextAndInputTests : SceneTest {
	[Fact]
	public void AddNumbersShowsTheSum() {
		AddNumbers add = Add<AddNumbers>();
		add.gameObject.AddComponent<GUIText>();
		Engine.Frame(0.02f);
		Assert.Equal("7", add.guiText.text);
		Assert.Equal(-1, add.addNumbers(2, -3));
	}

	[Fact]
	public void ArraysShowsTheNextWeaponOnEachTAndWraps() {
		GUIText text = Add<GUIText>();
		text.gameObject.AddComponent<Arrays>();
		List<string> shown = new List<string>();
		for (int press = 0; press < 7; press++) {
			// Engine.Frame clears keysDown, so each press is added again; the seventh wraps back
			// to Sword.
			Input.keysDown.Add("t");
			Engine.Frame(0.02f);
			shown.Add(text.text);
		}
		Assert.Equal(new[] { "Sword", null, null, "knife", null, "gun", "Sword" }, shown);
	}

	[Fact]
	public void MultiArraysPrintsTwo() {
		Add<MultiArrays>();
		Assert.Equal(new[] { "2" }, Logged(() => Engine.Frame(0.02f)));
	}

	[Fact]
	public void HelloWorldLogsThenShowsItsMessage() {
		HelloWorld hello = Add<HelloWorld>();
		hello.gameObject.AddComponent<GUIText>();
		hello.p = Add<Point>("point");
		Point.x = 1;
		Point.y = 0.5f;
		// Point.x and Point.y are compared as object, so x must stay a boxed int and y a float;
		// each grows by 2, from 1 to 3 and from 0.5 to 3.5.
		Assert.Equal(new[] { "Hello World", hello.p.ToString(), "5", "Done" }, Logged(() => Engine.Frame(0.02f)));
		Assert.Equal<object>(3, Point.x);
		Assert.Equal<object>(3.5f, Point.y);
		Assert.Equal("Hello World", hello.guiText.text);
		hello.message = "Bye";
		// The text should follow message on every frame, not only the first.
		Engine.Frame(0.02f);
		Assert.Equal("Bye", hello.guiText.text);
	}

	[Theory]
	[InlineData("t", 0.1f, 0f)]
	[InlineData("g", 0f, 0.1f)]
	[InlineData("tg", 0.2f, 0.1f)]
	[InlineData("", 0f, 0f)]
	public void PointMoverStepsByTheKeysHeld(string keys, float x, float y) {
		PointMover mover = Add<PointMover>();
		mover.transform.eulerAngles = new Vector3(0, 90, 0);
		foreach (char key in keys)
			Input.keysHeld.Add(key.ToString());
		// keysHeld survives Engine.Frame, so both frames step, and the expected position is twice
		// the step along the object's own axes, turned 90 degrees about y.
		string[] log = Logged(() => { Engine.Frame(0.02f); Engine.Frame(0.02f); });
		AssertNear(Quaternion.Euler(0, 90, 0) * new Vector3(2 * x, 2 * y, 0), mover.transform.position);
		Assert.Equal(new[] { Point.x.ToString(), Point.x.ToString() }, log);
	}

	[Fact]
	public void ScreenInfoShowsMouseThenScreenSize() {
		GUITextScreenInfo info = Add<GUITextScreenInfo>();
		GUIText text = info.gameObject.AddComponent<GUIText>();
		info.showMousePos = true;
		Input.mousePosition = new Vector3(12, 34, 0);
		Engine.Frame(0.02f);
		// Mouse x and y joined by five spaces; the screen size then replaces them.
		Assert.Equal("12     34", text.text);
		info.showScreenSize = true;
		Screen.width = 800;
		Screen.height = 600;
		Engine.Frame(0.02f);
		Assert.Equal("800     600", text.text);
	}

	[Fact]
	public void ScreenInfoAveragesTheFrameRateOverEachInterval() {
		GUITextScreenInfo info = Add<GUITextScreenInfo>();
		GUIText text = info.gameObject.AddComponent<GUIText>();
		info.showFrameRate = true;
		info.updateInterval = 0.05f;
		Engine.Frame(0.02f);
		Assert.Null(text.text);
		Engine.Frame(0.04f);
		// The values match the mean of 1/deltaTime since the last display, shown once 0.05 s has
		// passed: (50 + 25) / 2 = 37.5 after 0.06 s, then 0.04 s alone is too short, then (25 +
		// 25) / 2 = 25.
		Assert.Equal("Frame Rate: 37.50", text.text);
		Engine.Frame(0.04f);
		Assert.Equal("Frame Rate: 37.50", text.text);
		Engine.Frame(0.04f);
		Assert.Equal("Frame Rate: 25.00", text.text);
	}

	[Theory]
	[InlineData(1f, 0f, 0.1f, 0f)]
	[InlineData(0f, 1f, 0f, -0.1f)]
	[InlineData(1f, 1f, 0f, 0f)]
	public void Move1MovesAlongOneAxisAtATime(float vertical, float horizontal, float x, float z) {
		Move1 move = Add<Move1>();
		Input.axes["Vertical"] = vertical;
		Input.axes["Horizontal"] = horizontal;
		// Vertical moves along x, Horizontal along -z, and both at once should leave the object
		// still.
		Engine.Frame(0.02f);
		AssertNear(new Vector3(x, 0, z), move.transform.position);
	}

	[Fact]
	public void TimerFormatsHoursMinutesSecondsAndOverflows() {
		Timer timer = Add<Timer>();
		Assert.Equal("01:02:05.50", timer.getTimeString(3725.5f));
		// 3725.5 s is 1 h 2 min 5.5 s; 1e13 s must throw OverflowException.
		Assert.Throws<OverflowException>(() => timer.getTimeString(1e13f));
	}
}
