// Noisifies a mesh in a very crumpled way using the Perlin Noise function.

using UnityEngine;

public class CrumpleMesh : MonoBehaviour {
	
	public float scale = 1F;
	public float speed = 1F;
	public bool recalculateNormals = false;
	
	/// <summary>
	/// Copied from the mesh on the first FixedUpdate and never reassigned, so each step displaces
	/// the original shape instead of compounding the previous step's noisy result.
	/// </summary>
	private Vector3[] baseVertices;
	private Perlin noise;
	
	public virtual  void Start () 
	{
		noise = new Perlin();
	}


	public virtual  void FixedUpdate() 
	{			
		Mesh mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		if (baseVertices == null)
			baseVertices = mesh.vertices;
		
		Vector3[] vertices = new Vector3[baseVertices.Length];
		// All three axes walk through noise at the same rate. The distinct offsets give the three
		// Noise calls different arguments, so x, y and z do not get the same displacement.
		float xWalk = (Time.time * speed) + 0.1365143F;
		float yWalk = (Time.time * speed) + 1.21688F;
		float zWalk = (Time.time * speed) + 2.5564F;
		for (int v=0; v<vertices.Length; v++)
		{
			Vector3 vertex = baseVertices[v];
			// Each axis moves by one noise sample times scale.
			vertex.x += noise.Noise(xWalk + vertex.x, xWalk + vertex.y, xWalk + vertex.z) * scale;
			vertex.y += noise.Noise(yWalk + vertex.x, yWalk + vertex.y, yWalk + vertex.z) * scale;
			vertex.z += noise.Noise(zWalk + vertex.x, zWalk + vertex.y, zWalk + vertex.z) * scale;
			vertices[v] = vertex;
		}
		
		mesh.vertices = vertices;
		if (recalculateNormals)
			mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}  
}
