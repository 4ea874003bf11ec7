// Does Unity's part for the Direction wheel: a 1080 px high screen at 60 frames a second.
// Each line of standard input is one frame: its touches split by ';', each "finger phase x y"
// (phase a TouchPhase name, x and y screen pixels from the bottom left); an empty line has no touch.
using System;
using System.Reflection;
using UnityEngine;

Screen.height = 1080;
Time.deltaTime = 1 / 60f;
var wheel = new Direction { wheelTexture = new Texture() };
// Unity calls the private messages by name
void Send(string message) => typeof(Direction).GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wheel, null);
Send("Start");
string line;
while ((line = Console.ReadLine()) != null) {
	Input.touches = Array.ConvertAll(line.Split(';', StringSplitOptions.RemoveEmptyEntries), touch => {
		var f = touch.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		return new Touch { fingerId = int.Parse(f[0]), phase = Enum.Parse<TouchPhase>(f[1]), position = new Vector2(float.Parse(f[2]), float.Parse(f[3])) };
	});
	Send("Update");
	Send("OnGUI");
	Console.WriteLine($"GetAngle {wheel.GetAngle():0.00}");
}
