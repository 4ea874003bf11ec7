// Stand-in for the Unity engine, which cannot run here: only what src/Direction.cs uses.
// GUI.DrawTexture stands in for the renderer and writes what it would draw as one line.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public class MonoBehaviour {}
	public class Texture {}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		N.Vector2 v => new N.Vector2(x, y);
		public static float Distance(Vector2 a, Vector2 b) => N.Vector2.Distance(a.v, b.v);
		// Unsigned angle in degrees, 0 to 180; 0 where either vector is zero
		public static float Angle(Vector2 a, Vector2 b) {
			float d = a.v.Length() * b.v.Length();
			return d == 0 ? 0 : MathF.Acos(Math.Clamp(N.Vector2.Dot(a.v, b.v) / d, -1, 1)) * 180 / MathF.PI;
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	// Set by the host
	public static class Screen { public static int height; }
	public static class Input { public static Touch[] touches = {}; }
	public static class Time { public static float deltaTime; }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Mathf {
		public static float Abs(float f) => MathF.Abs(f);
		public static bool Approximately(float a, float b) => MathF.Abs(a - b) < 1e-5f;
	}

	public struct Matrix4x4 { public N.Matrix4x4 m; }

	public static class GUI {
		public static Matrix4x4 matrix = new Matrix4x4 { m = N.Matrix4x4.Identity };
		public static void DrawTexture(Rect r, Texture t) {
			// + 0 turns -0 into 0
			double turn = Math.Round(Math.Atan2(matrix.m.M12, matrix.m.M11) * 180 / Math.PI, 2) + 0;
			Console.WriteLine($"DrawTexture at {r.x},{r.y} size {r.width}x{r.height} rotated {turn}");
		}
	}

	public static class GUIUtility {
		// Clockwise on screen, GUI's y pointing down
		public static void RotateAroundPivot(float angle, Vector2 pivot) =>
			GUI.matrix.m = N.Matrix4x4.CreateRotationZ(angle * MathF.PI / 180, new N.Vector3(pivot.x, pivot.y, 0)) * GUI.matrix.m;
	}
}
