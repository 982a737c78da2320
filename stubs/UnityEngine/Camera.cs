// Stand-in for the Unity engine's Camera: perspective or orthographic projection between the
// world and the screen (pixels from the bottom left), with no drawing.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		public float depth;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.active && go.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		// Half the view's height one unit in front (perspective) or in all (orthographic).
		float HalfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float nx = 2 * p.x / Screen.width - 1, ny = 2 * p.y / Screen.height - 1;
			float scale = orthographic ? 1 : p.z;
			Vector3 local = new Vector3(nx * HalfHeight * aspect * scale, ny * HalfHeight * scale, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float scale = orthographic ? 1 : local.z;
			if (Math.Abs(scale) < 1e-6f) scale = 1e-6f;
			float nx = local.x / (HalfHeight * aspect * scale), ny = local.y / (HalfHeight * scale);
			return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, local.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 a = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			Vector3 b = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1));
			return new Ray(a, b - a);
		}
	}
}
