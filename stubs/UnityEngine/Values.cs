// A plain stand-in for the Unity engine, not Unity itself: vectors, rotations and the input the host sets.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})"); }
		internal N.Vector3 ToNumerics() { return new N.Vector3(x, y, z); }
	}

	public struct Quaternion {
		N.Quaternion q;
		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			return new Quaternion { q = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.ToNumerics()), angle * MathF.PI / 180f) };
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }
		public static Vector3 operator *(Quaternion a, Vector3 v) {
			var r = N.Vector3.Transform(v.ToNumerics(), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf { public static float Abs(float f) { return Math.Abs(f); } }

	public enum Space { World, Self }
	public enum KeyCode { Space }
	public enum TouchPhase { Began, Moved, Ended, Canceled }
	public struct Touch {
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	/* 主程式設定的輸入：軸一直保持，按鍵、滑鼠與觸碰只到下一個畫面 */
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<int> mouseButtons = new HashSet<int>();
		public static Vector2 mouseDelta;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;

		/// <summary>
		/// The set value comes back as is, unlike Unity, which smooths keyboard axes over frames
		/// and scales mouse movement by a sensitivity.
		/// </summary>
		public static float GetAxis(string axisName) {
			return axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : axes.GetValueOrDefault(axisName);
		}
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return mouseButtons.Contains(button); }
		internal static void Clear() {
			keysDown.Clear();
			mouseButtons.Clear();
			mouseDelta = new Vector2();
			touches = new Touch[0];
		}
	}
}
