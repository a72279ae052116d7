using UnityEngine;

[System.Serializable]
public class RotateAround : MonoBehaviour{

	public Rotation rotation;
	public int speed  = 140;

	
	// Use this for initialization
	public void Start () {
	
		// Any value other than ClkWise reverses the direction.
		if(rotation == Rotation.ClkWise)
			direction = 1;
		else
			direction = -1;
	}
	
	private int direction;
	// Update is called once per frame
	public void Update () {
	
		// Orbits the world origin around z at speed degrees per second.
		transform.RotateAround(Vector3.zero, Vector3.forward, direction * speed * Time.deltaTime);
	}
}
