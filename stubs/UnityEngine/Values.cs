// Stand-in for the Unity engine, which is not rebuilt: its value types, with only the members that the game calls.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 vector) => new Vector3(vector.x, vector.y, 0);

		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString() => $"({x}, {y}, {z})";
	}

	// Holds the Euler angles that it was made from.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

		public override string ToString() => eulerAngles.ToString();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

		public override string ToString() => $"({r}, {g}, {b}, {a})";
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}
}
