// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the orthographic camera, box
// colliders and raycasts along the view, and the plain components the scripts switch on and off.
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// An orthographic camera looking along +z, over the whole screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
				eye.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(((position.x - eye.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
				((position.y - eye.y) / orthographicSize + 1f) / 2f * Screen.height, position.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 world = ScreenToWorldPoint(position);
			return new Ray(new Vector3(world.x, world.y, transform.position.z), new Vector3(0f, 0f, 1f));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Vector2 textureCoord;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	/// <summary>
	/// A collider is a box placed at its object's position; a ray (along +z, as the camera casts them)
	/// hits it where it crosses the box's front face.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal virtual bool Box(out Bounds box)
		{
			box = new Bounds();
			return false;
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Bounds box;
			if (!enabled || !Box(out box))
				return false;
			Vector3 min = box.min, max = box.max, o = ray.origin;
			// The ray's direction is never read, because the box test assumes +z, unlike Unity,
			// which casts along any direction.
			if (o.x < min.x || o.x > max.x || o.y < min.y || o.y > max.y || o.z > max.z)
				return false;
			// An origin inside the box gives a hit at distance 0 here, whereas Unity's raycasts do
			// not detect a collider they start inside.
			float distance = System.Math.Max(min.z - o.z, 0f);
			if (distance > maxDistance)
				return false;
			hitInfo.collider = this;
			hitInfo.distance = distance;
			hitInfo.point = new Vector3(o.x, o.y, o.z + distance);
			hitInfo.textureCoord = new Vector2(box.size.x > 0 ? (o.x - min.x) / box.size.x : 0f, box.size.y > 0 ? (o.y - min.y) / box.size.y : 0f);
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override bool Box(out Bounds box)
		{
			box = new Bounds(transform.position + center, size);
			return true;
		}
	}

	/// <summary>
	/// The box of its object's mesh.
	/// </summary>
	public class MeshCollider : Collider
	{
		internal override bool Box(out Bounds box)
		{
			MeshFilter filter = GetComponent<MeshFilter>();
			box = new Bounds();
			if (filter == null || filter.mesh == null)
				return false;
			box = new Bounds(transform.position + filter.mesh.bounds.center, filter.mesh.bounds.size);
			return true;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, Mathf.Infinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, ~4);
		}

		/// <summary>
		/// The nearest active collider on the mask's layers that the ray crosses.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Engine.Live().Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
				.SelectMany(go => go.components.OfType<Collider>()))
			{
				RaycastHit hit;
				if (c.Raycast(ray, out hit, distance) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}
	}

	public class Mesh : Object
	{
		public Bounds bounds;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Animation : Behaviour
	{
		internal bool playing;

		public bool Play()
		{
			playing = true;
			return true;
		}
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public Color startColor = new Color(1f, 1f, 1f);
		internal bool playing;

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Texture : Object
	{
		public virtual int width
		{
			get { return 0; }
		}

		public virtual int height
		{
			get { return 0; }
		}
	}

	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		readonly int w, h;

		internal Texture2D(int width, int height, Color fill)
		{
			w = width;
			h = height;
			pixels = Enumerable.Repeat(fill, width * height).ToArray();
		}

		public override int width
		{
			get { return w; }
		}

		public override int height
		{
			get { return h; }
		}

		/// <summary>
		/// Coordinates outside the texture are clamped to its edge.
		/// </summary>
		public Color GetPixel(int x, int y)
		{
			x = System.Math.Min(System.Math.Max(x, 0), w - 1);
			y = System.Math.Min(System.Math.Max(y, 0), h - 1);
			return pixels[y * w + x];
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}
}
