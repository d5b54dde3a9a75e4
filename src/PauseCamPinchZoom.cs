/*
 * Moves the camera by touch: one finger pans it in x and y, and two fingers step its z whenever
 * the pinch distance changes enough. Start captures the starting position that the limits are
 * based on, Update applies the input, and LateUpdate, which runs after every Update, pulls the
 * position back against those limits.
 */
using UnityEngine;

[System.Serializable]
public class PauseCamPinchZoom : MonoBehaviour {

	private float storedPinchSpread; 
	private Vector3 storedCamPosition;
	private float storedMoveSize; 
	public float smooth = 10; 
	public float zoomAmount; 
	public float scrnWidth; 
	public float posAdjust; 
	public float zoomAdjust; 
	
	public void Start() {
		zoomAdjust = -30;
		storedCamPosition = this.transform.position;
		// Pan limit from the starting depth, e.g. z = -4 gives -2 + 5 = 3.
		storedMoveSize = storedCamPosition.z*0.5f + 5;
		scrnWidth = Screen.width;
		// Pan per pixel of finger movement; a 1080-pixel-wide screen gives 0.054.
		posAdjust = scrnWidth / 20000; 
	}
	
	public void Update () {
		float pinchSpread = 0; 
		
		//Zoom using pinch touch

		if (Input.touchCount == 1) {	
			Vector2 touchDeltaPosition = Input.GetTouch (0).deltaPosition; 
			// Multiplied by z / zoomAdjust, so at z = -15 the factor is 0.5.
			this.transform.position = transform.position - (Vector3)((touchDeltaPosition * posAdjust) * (transform.position.z / zoomAdjust)); 
			
		} else if (Input.touchCount >= 2){ 
			Vector2 touch1 = Input.GetTouch(0).position; 
			Vector2 touch2 = Input.GetTouch(1).position; 
			pinchSpread = (touch2 - touch1).sqrMagnitude; 
		} 
		
		
		// Steps z only when the spread moves more than 5000 from the last recorded value; with
		// fewer than two touches the spread is 0, so ending a wide pinch steps back once and
		// resets the record.
		if(!(pinchSpread <= storedPinchSpread + 5000)){ 
			var tempPosition = transform.position;
			tempPosition.z += zoomAmount; 
			transform.position = tempPosition; 
			storedPinchSpread = pinchSpread; 
		}else if (!(pinchSpread >= storedPinchSpread - 5000)){ 
			var tempPosition = transform.position;
			tempPosition.z -= zoomAmount; 
			transform.position = tempPosition; 
			storedPinchSpread = pinchSpread; 
		} 
		
		
	}

	public void LateUpdate(){ 
		 // Raises z to the starting depth if it is below it, otherwise caps it at -20.
		 if (!(transform.position.z >= storedCamPosition.z)){ 
			var tempPosition = transform.position;
			tempPosition.z = storedCamPosition.z; 
			transform.position = tempPosition;
		}else if (!(transform.position.z <= -20)){
			var tempPosition = transform.position;
			tempPosition.z = -20; 
			transform.position = tempPosition;
		} 
		
		if (!(transform.position.x >= storedCamPosition.x + storedMoveSize)){ 
			var tempPosition = transform.position;
			tempPosition.x = storedCamPosition.x + storedMoveSize; 
			transform.position = tempPosition;
		} 
		
		if (!(transform.position.x <= storedCamPosition.x - storedMoveSize)){ 
			var tempPosition = transform.position;
			tempPosition.x = storedCamPosition.x - storedMoveSize; 
			transform.position = tempPosition;
		} 
		
		if (!(transform.position.y >= storedCamPosition.y + storedMoveSize)){ 
			var tempPosition = transform.position;
			tempPosition.y = storedCamPosition.y + storedMoveSize; 
			transform.position = tempPosition;
		} 
		
		if (!(transform.position.y <= storedCamPosition.y - storedMoveSize)){ 
			var tempPosition = transform.position;
			tempPosition.y = storedCamPosition.y - storedMoveSize; 
			transform.position = tempPosition;
		} 
	}
} 
