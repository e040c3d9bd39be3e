// Stand-in for the Unity engine's geometry (UnityEngine): vectors, rectangles, boxes, planes and
// the camera's frustum test, with the members the scripts of src/ and the other stand-ins call.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>A rectangle from its corner (x, y) and its size.</summary>
	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	/// <summary>An axis-aligned box.</summary>
	public struct Bounds {
		public Vector3 center;
		public Vector3 size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	/// <summary>The points p with normal . p + distance >= 0 are on the plane's side.</summary>
	public struct Plane {
		public Vector3 normal;
		public float distance;

		public Plane (Vector3 inNormal, float d) {
			normal = inNormal;
			distance = d;
		}
	}

	public static class GeometryUtility {
		/// <summary>The left, right, bottom and top planes of an orthographic camera, facing in. Near
		/// and far are left out: the game is flat.</summary>
		public static Plane[] CalculateFrustumPlanes (Camera camera) {
			Vector3 c = camera.transform.position;
			float h = camera.orthographicSize;
			float w = h * Screen.width / Screen.height;
			return new [] {
				new Plane (new Vector3 (1, 0), w - c.x),
				new Plane (new Vector3 (-1, 0), w + c.x),
				new Plane (new Vector3 (0, 1), h - c.y),
				new Plane (new Vector3 (0, -1), h + c.y)
			};
		}

		/// <summary>False when the box lies wholly on the outer side of any plane.</summary>
		public static bool TestPlanesAABB (Plane[] planes, Bounds bounds) {
			foreach (Plane p in planes) {
				Vector3 n = p.normal, c = bounds.center, e = bounds.extents;
				float reach = Math.Abs (n.x) * e.x + Math.Abs (n.y) * e.y + Math.Abs (n.z) * e.z;
				if (n.x * c.x + n.y * c.y + n.z * c.z + p.distance + reach < 0) {
					return false;
				}
			}
			return true;
		}
	}
}
