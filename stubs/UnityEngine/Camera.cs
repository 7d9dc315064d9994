// Stand-in for Unity's engine (UnityEngine): a camera; renders nothing but does the projection maths.
using System;

namespace UnityEngine {

	/// <summary>
	/// Projects between world, viewport (0 to 1) and screen (pixels) coordinates from its transform's
	/// position and rotation, fov or orthographicSize, and the full Screen size. Looks along its
	/// transform's forward (z). Nothing is drawn.
	/// </summary>
	public sealed class Camera : Behaviour {

		private const float NEAR_CLIP_PLANE = 0.3f;

		private float fieldOfView = 60f;
		private float halfHeight = 5f;
		private bool isOrthographic;

		/// <summary>
		/// The first enabled camera on an active object tagged "MainCamera", or null.
		/// </summary>
		public static Camera mainCamera {
			get {
				foreach (GameObject tagged in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera camera = tagged.GetComponent<Camera>();
					if (camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		/// <summary>
		/// Vertical field of view in degrees (perspective).
		/// </summary>
		public float fov {
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		/// <summary>
		/// Half the height of the view in world units (orthographic).
		/// </summary>
		public float orthographicSize {
			get { return halfHeight; }
			set { halfHeight = value; }
		}

		public bool orthographic {
			get { return isOrthographic; }
			set { isOrthographic = value; }
		}

		public int pixelHeight {
			get { return Screen.height; }
		}

		/// <summary>
		/// position.z is the distance in front of the camera.
		/// </summary>
		public Vector3 ViewportToWorldPoint(Vector3 position) {
			Vector2 extent = ExtentAt(position.z);
			Vector3 local = new Vector3((position.x * 2f - 1f) * extent.x, (position.y * 2f - 1f) * extent.y, position.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>
		/// x, y in pixels; z is the distance in front of the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 extent = ExtentAt(local.z);
			float viewportX = (local.x / extent.x + 1f) * 0.5f;
			float viewportY = (local.y / extent.y + 1f) * 0.5f;
			return new Vector3(viewportX * Screen.width, viewportY * Screen.height, local.z);
		}

		/// <summary>
		/// The ray through the screen point (pixels), starting on the near clip plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 viewport = new Vector3(position.x / Screen.width, position.y / Screen.height, NEAR_CLIP_PLANE);
			Vector3 start = ViewportToWorldPoint(viewport);
			Vector3 direction = isOrthographic ? transform.rotation * Vector3.forward : start - transform.position;
			return new Ray(start, direction);
		}

		/// <summary>
		/// Half the width and height of the view at the given distance in front of the camera.
		/// </summary>
		private Vector2 ExtentAt(float distance) {
			float aspect = (float)Screen.width / Screen.height;
			float half = isOrthographic ? halfHeight : distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(half * aspect, half);
		}
	}
}
