using UnityEngine;

public class line : MonoBehaviour
{
	
	public float exampleSize = 2f;
	
	public float startWidth = .25f;
	public float endWidth = .25f;
	
	public Material aMaterial; //keep this public so you can assign it in the editor for this component
	
	private LineRenderer lineRenderer;
	
	/// <summary>
	/// Five points with the last equal to the first close a 3-by-3 square at height .25.
	/// </summary>
	private Vector3 point01 = new Vector3(-1.5f, .25f, -1.5f);
	private Vector3 point02 = new Vector3(1.5f, .25f, -1.5f);
	private Vector3 point03 = new Vector3(1.5f, .25f, 1.5f);
	private Vector3 point04 = new Vector3(-1.5f, .25f, 1.5f);
	private Vector3 point05 = new Vector3(-1.5f, .25f, -1.5f);
	
	
	// Use this for initialization
	public virtual  void  Start ()
	{	
		
		lineRenderer = (LineRenderer)gameObject.AddComponent(typeof(LineRenderer));
		
		lineRenderer.SetWidth(startWidth,endWidth);
		
		// Vertex count must match the five SetPosition calls in Update.
		lineRenderer.SetVertexCount(5);
		
		lineRenderer.material = aMaterial;
			lineRenderer.renderer.enabled = true;
	}
	
	// Update is called once per frame
public virtual 	void  Update ()
	{			
		lineRenderer.SetPosition(0, point01);
		lineRenderer.SetPosition(1, point02);
		lineRenderer.SetPosition(2, point03);
		lineRenderer.SetPosition(3, point04);
		lineRenderer.SetPosition(4, point05);
	}
}
