/*
 * Spins the object about its local z axis every frame, adding rotationSpeed degrees for clkWise
 * and subtracting it otherwise. The step is not scaled by time, so the turn rate follows the frame
 * rate.
 */
using UnityEngine;

[System.Serializable]
public class Rotate : MonoBehaviour{

	public float rotationSpeed;
	public RotationAngle rotationAngle;

	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
	
		if(rotationAngle == RotationAngle.clkWise)
		{
			float newAngle = transform.localEulerAngles.z + rotationSpeed;
			var angles = transform.localEulerAngles;
			angles.z = newAngle;
			transform.localEulerAngles = angles;
		}
		else
		{
			float newAngle = transform.localEulerAngles.z - rotationSpeed;
			var angles = transform.localEulerAngles;
			angles.z = newAngle;
			transform.localEulerAngles = angles;
		}
	}
}
