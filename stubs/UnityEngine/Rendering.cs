// Stand-in of the Unity engine for running the game's scripts on plain .NET: cameras (screen/world conversion, no
// drawing), renderers, meshes and materials as data in memory, fonts and text meshes. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle
	{
		Normal
	}

	public class Camera : Behaviour
	{
		public bool orthographic { get; set; }

		public bool isOrthoGraphic
		{
			get { return orthographic; }
			set { orthographic = value; }
		}

		public float orthographicSize { get; set; } = 5f;

		public float fieldOfView { get; set; } = 60f;

		public float nearClipPlane { get; set; } = 0.3f;

		public float farClipPlane { get; set; } = 1000f;

		public float depth { get; set; }

		public RenderTexture targetTexture { get; set; }

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (var camera in allCameras)
				{
					if (camera.CompareTag("MainCamera"))
					{
						return camera;
					}
				}
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				var cameras = new List<Camera>();
				foreach (var go in Engine.SceneObjects)
				{
					if (!go.destroyed && go.activeInHierarchy)
					{
						foreach (var c in go.components)
						{
							var camera = c as Camera;
							if (camera != null && camera.enabled && !camera.destroyed)
							{
								cameras.Add(camera);
							}
						}
					}
				}
				return cameras.ToArray();
			}
		}

		public void Render()
		{
		}

		float PixelWidth
		{
			get { return targetTexture != null ? targetTexture.width : Screen.width; }
		}

		float PixelHeight
		{
			get { return targetTexture != null ? targetTexture.height : Screen.height; }
		}

		// Half the view height at the given distance in front of the camera.
		float HalfHeight(float distance)
		{
			return orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float w = PixelWidth, h = PixelHeight, half = HalfHeight(position.z);
			// The whole screen, or the target texture, is taken as the view; Unity's camera also
			// maps through its viewport rect (Camera.rect), which this stub does not have, so a
			// camera with a partial viewport converts differently here.
			var local = new Vector3((position.x / w * 2 - 1) * half * w / h, (position.y / h * 2 - 1) * half, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float w = PixelWidth, h = PixelHeight;
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = HalfHeight(local.z);
			if (half == 0)
			{
				return new Vector3(w / 2, h / 2, local.z);
			}
			return new Vector3((local.x / (half * w / h) + 1) / 2 * w, (local.y / half + 1) / 2 * h, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			var near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			var direction = orthographic ? transform.rotation * new Vector3(0, 0, 1) : near - transform.position;
			return new Ray(near, direction);
		}
	}

	public class Renderer : Component
	{
		Material[] sharedMaterials = new Material[0];
		[NonSerialized]
		bool instanced;

		// Like the engine, the first read gives this renderer its own copies of its materials.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					sharedMaterials = sharedMaterials.Length == 0
						? new[] { new Material() }
						: Array.ConvertAll(sharedMaterials, m => m == null ? null : new Material(m));
					instanced = true;
				}
				// The stored array itself is returned, so writing an element changes this
				// renderer's materials; Unity's getter returns a copy of the array each time, and
				// changes take hold only once it is assigned back, which needs a setter this stub
				// does not have.
				return sharedMaterials;
			}
		}

		public Material material
		{
			get { return materials[0]; }
			set
			{
				sharedMaterials = new[] { value };
				instanced = true;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		Mesh sharedMesh;
		[NonSerialized]
		bool instanced;

		// Like the engine, the first read gives this filter its own copy of the mesh.
		public Mesh mesh
		{
			get
			{
				if (!instanced)
				{
					sharedMesh = sharedMesh == null ? new Mesh() : sharedMesh.Copy();
					instanced = true;
				}
				return sharedMesh;
			}
			set
			{
				sharedMesh = value;
				instanced = true;
			}
		}
	}

	public class Mesh : Object
	{
		/// <summary>
		/// Unlike Unity, whose vertices, uv and colors getters each return a fresh copy, these
		/// return the stored arrays, so writing an element changes the mesh without assigning the
		/// array back.
		/// </summary>
		public Vector3[] vertices { get; set; } = new Vector3[0];

		public Vector2[] uv { get; set; } = new Vector2[0];

		public Color[] colors { get; set; } = new Color[0];

		public int vertexCount
		{
			get { return vertices.Length; }
		}

		internal Mesh Copy()
		{
			var copy = new Mesh { vertices = (Vector3[])vertices.Clone(), uv = (Vector2[])uv.Clone(), colors = (Color[])colors.Clone() };
			copy.name = name;
			return copy;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		internal Material()
		{
		}

		public Material(Material source)
		{
			if (source != null)
			{
				name = source.name;
				mainTexture = source.mainTexture;
				colors = new Dictionary<string, Color>(source.colors);
			}
		}

		public Texture mainTexture { get; set; }

		// A colour never set reads as white.
		public Color GetColor(string propertyName)
		{
			Color color;
			return colors.TryGetValue(propertyName, out color) ? color : Color.white;
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}

		public void RequestCharactersInTexture(string characters, int size, FontStyle style)
		{
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public static class GL
	{
		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth)
		{
		}
	}
}
