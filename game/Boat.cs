using UnityEngine;

[System.Serializable]
public class Boat : MonoBehaviour 
{
	public float speed=5f;
	public float maxDist=15;
	public bool changeAxis;
	private Vector3 startPos;
	private bool reachedStartPos=true;

	private bool isMaxDistReached=false;

	// Use this for initialization
	public virtual void Start() 
	{
		startPos=transform.position;
	}
	
	public virtual void FixedUpdate () 
	{
		if(!changeAxis)
		{
			if(!isMaxDistReached)
			{
				transform.Translate(Vector3.right * speed * Time.deltaTime);
			}
			else
			{
				transform.Translate(Vector3.left * speed * Time.deltaTime);
			}
		}
		else
		{
			if(!isMaxDistReached)
			{
				transform.Translate(Vector3.left * speed * Time.deltaTime);
			}
			else
			{
				transform.Translate(Vector3.right * speed * Time.deltaTime);
			}
		}
	// Bounds are checked on world x from the start position: one leg ends at startPos.x + maxDist,
	// the other at startPos.x. Speed 5 and maxDist 15 give 3 seconds per leg.
	if(!(transform.position.x<(startPos.x+ maxDist)))
	isMaxDistReached=true;
	 
	if(!(transform.position.x>startPos.x))
	isMaxDistReached=false;
	 
	}
	
}
