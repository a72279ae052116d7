/*
 * Moves the car along its local x axis on every physics step, in a way chosen by mode.
 * Move_PingPong starts at once and sweeps back and forth between the start x and start x plus
 * maxDist. The other modes wait until a ball hits the car, then stop when it touches an object
 * tagged target or remotecontrolstop. Move_Right and Move_Left move a fixed 0.05 per step, not
 * scaled by time.
 */
using UnityEngine;

[System.Serializable]
public class RemoteCarMove : MonoBehaviour{

	public Mode mode;
	private bool moveCar = false;
	public float speed = 5f;
	public float maxDist =15;
	public bool changeAxis;
	private Vector3 startPos;
	private bool reachedStartPos = true;
	/// <summary>
	/// Set true once the world x reaches startPos.x + maxDist and false again at or below
	/// startPos.x, this flag picks CarPingPong's direction.
	/// </summary>
	private bool isMaxDistReached = false;
		
	// Use this for initialization
	public void Start () {
	
		moveCar=false;
		startPos = transform.position;
		if (mode == Mode.Move_PingPong)
			moveCar = true;
	
	}

	public void FixedUpdate () {
	
		CheckCurrentMode();
	
	}
	
	public void OnCollisionEnter(Collision collision) {
	
		if(mode != Mode.Move_PingPong)
		{
			if(collision.gameObject.tag =="ball")
				moveCar = true;
			
			else if(collision.gameObject.tag =="target" || collision.gameObject.tag == "remotecontrolstop")
				moveCar = false;
		}
	}
	
	public void CheckCurrentMode () {
	
		if(mode == Mode.Move_PingPong && moveCar)
		{
			CarPingPong();
		}
		
		else if(mode == Mode.Move_Right && moveCar)
			transform.Translate(0.05f,0,0);
			
		else if(mode == Mode.Move_Left && moveCar)
			transform.Translate(-0.05f,0,0);
	}
	
	public void CarPingPong () {
		
		if(!changeAxis)
		{
			if(!isMaxDistReached)
				transform.Translate(Vector3.right *speed * Time.deltaTime);
			else
				transform.Translate(Vector3.left *speed * Time.deltaTime);
		}
		
		else
		{
			if(!isMaxDistReached)
				transform.Translate(Vector3.left *speed * Time.deltaTime);
			else
				transform.Translate(Vector3.right * speed * Time.deltaTime);
		}
		
		// For example, with start x 0 and maxDist 15, the car turns back once x is 15 or more and
		// heads out again once x is 0 or less.
		if((transform.position.x - (startPos.x + maxDist)) >= 0f)
		{
			isMaxDistReached = true;
		}
		if((transform.position.x - startPos.x) <= 0f)
		{
			isMaxDistReached = false;
		}
	}
}
