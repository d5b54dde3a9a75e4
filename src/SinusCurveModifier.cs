// Modifies a mesh in a sinus curve along y.

using UnityEngine;

public class SinusCurveModifier : MonoBehaviour 
{
		
	public float scale = 10F;
	public float speed = 1F;
	
	/// <summary>
	/// Original vertices, copied on the first Update. Every frame offsets y from these, so the wave
	/// never accumulates.
	/// </summary>
	private Vector3[] baseHeight;

	public virtual  void Update () {
		
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		if (baseHeight == null)
			baseHeight = mesh.vertices;
		
		Vector3[] vertices = new Vector3[baseHeight.Length];

		for (int v=0; v<vertices.Length; v++)
		{
			Vector3 vertex = baseHeight[v];
			// The phase adds time to the sum of the vertex's base coordinates, so vertices with
			// different sums sit at different points on the wave. Amplitude is scale.
			vertex.y += Mathf.Sin (Time.time * speed+baseHeight[v].x + baseHeight[v].y + baseHeight[v].z)*scale;
			vertices[v] = vertex;
		}
		
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
	}
	
}
