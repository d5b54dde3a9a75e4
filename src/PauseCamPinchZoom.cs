using UnityEngine;

[System.Serializable]
public class PauseCamPinchZoom : MonoBehaviour {

	private float prevFrameResult; 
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
		// Pan half-width comes from the start z, e.g. z = -6 gives -6*0.5+5 = 2 units each way; a
		// start z below -10 makes it negative.
		storedMoveSize = storedCamPosition.z*0.5f + 5;
		scrnWidth = Screen.width;
		// Pan speed scales with screen width, e.g. 1080 px gives 0.054 per pixel of drag.
		posAdjust = scrnWidth / 20000; 
	}
	
	public void Update () {
		var touch1 = new Vector2(); 
		var touch2 = new Vector2(); 
		var prevFrameDelta = new float(); 
		
		//Zoom using pinch touch

		if (Input.touchCount == 1) {	
			var touchDeltaPosition =new Vector2();
			touchDeltaPosition = Input.GetTouch (0).deltaPosition; 
			// Dividing z by the negative zoomAdjust flips the sign, so the pan moves with the
			// finger and grows with distance, e.g. z = -60 doubles it against z = -30.
			this.transform.position = transform.position - (Vector3)((touchDeltaPosition * posAdjust) * (transform.position.z / zoomAdjust)); 
			
		} else if (Input.touchCount >= 2){ 
			touch1 = Input.GetTouch(0).position; 
			touch2 = Input.GetTouch(1).position; 
			var touchesPrevPos1 = new Vector2(); 
			touchesPrevPos1 = touch2 - touch1; 
			// Squared distance avoids a square root; with fewer than two touches this stays 0, so
			// releasing a pinch can read as a zoom out.
			prevFrameDelta = touchesPrevPos1.sqrMagnitude; 
		} 
		
		
		// Zoom only when the squared spread moves more than 5000 past the last stored value, so
		// small finger jitter does nothing.
		if(!(prevFrameDelta <= prevFrameResult + 5000)){ 
			var zoomup = transform.position.z + zoomAmount; 
			var tempPosition = transform.position;
			tempPosition.z = zoomup; 
			transform.position = tempPosition; 
			prevFrameResult = prevFrameDelta; 
		}else if (!(prevFrameDelta >= prevFrameResult - 5000)){ 
			var zoomdown = transform.position.z - zoomAmount; 
			var tempPosition = transform.position;
			tempPosition.z = zoomdown; 
			transform.position = tempPosition; 
			prevFrameResult = prevFrameDelta; 
		} 
		
		
	}

	public void LateUpdate(){ 
		 // z is kept between the start z and -20 and must run after Update's pan and zoom in the
		 // same frame.
		 if (!(transform.position.z >= storedCamPosition.z)){ 
			var minDistance = storedCamPosition.z; 
			var tempPosition = transform.position;
			tempPosition.z = minDistance; 
			transform.position = tempPosition;
		}else if (!(transform.position.z <= -20)){
			var maxDistance = -20; 
			var tempPosition = transform.position;
			tempPosition.z = maxDistance; 
			transform.position = tempPosition;
		} 
		
		// Each axis is kept within storedMoveSize of the start position.
		if (!(transform.position.x >= storedCamPosition.x + storedMoveSize)){ 
			var maxPosX = storedCamPosition.x + storedMoveSize; 
			var tempPosition = transform.position;
			tempPosition.x = maxPosX; 
			transform.position = tempPosition;
		} 
		
		if (!(transform.position.x <= storedCamPosition.x - storedMoveSize)){ 
			var minPosX = storedCamPosition.x - storedMoveSize; 
			var tempPosition = transform.position;
			tempPosition.x = minPosX; 
			transform.position = tempPosition;
		} 
		
		if (!(transform.position.y >= storedCamPosition.y + storedMoveSize)){ 
			var maxPosY = storedCamPosition.y + storedMoveSize; 
			var tempPosition = transform.position;
			tempPosition.y = maxPosY; 
			transform.position = tempPosition;
		} 
		
		if (!(transform.position.y <= storedCamPosition.y - storedMoveSize)){ 
			var minPosY = storedCamPosition.y - storedMoveSize; 
			var tempPosition = transform.position;
			tempPosition.y = minPosY; 
			transform.position = tempPosition;
		} 
	}
} 
