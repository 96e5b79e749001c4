// Blank placeholders for the game's art: clips, meshes, textures and materials with the names and sizes the code reads.
using UnityEngine;

namespace CreepsExample
{
	public static class Art
	{
		public static AudioClip Clip(string name, float seconds = 0.5f)
		{
			return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
		}

		public static Mesh Mesh(int vertexCount)
		{
			var mesh = new Mesh();
			mesh.vertices = new Vector3[vertexCount];
			return mesh;
		}

		public static MeshFilter MeshFilter(GameObject go, int vertexCount)
		{
			var filter = go.AddComponent<MeshFilter>();
			filter.mesh = Mesh(vertexCount);
			go.AddComponent<MeshRenderer>();
			return filter;
		}
	}
}
