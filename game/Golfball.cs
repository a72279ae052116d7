using UnityEngine;

/// <summary>
/// The ball the character throws. A new ball starts unshot; once shot, the shot is over when the
/// ball touches the ground or leaves the level, which uses up one of the shots.
/// </summary>
[System.Serializable]
public class Golfball : MonoBehaviour
{
	public static int shotsRemaining = 5;
	public static bool isShot;

	public virtual void Start ()
	{
		isShot = false;
	}

	public virtual void Update ()
	{
		// The level's edges, as GameLogicController keeps them in maxRight, maxLeft and maxDown.
		if (isShot && (transform.position.x > 7.0f || transform.position.x < -7.0f || transform.position.y < -4.1f))
			ShotOver();
	}

	public virtual void OnCollisionEnter (Collision other)
	{
		if (isShot && other.gameObject.tag == "ground")
			ShotOver();
	}

	void ShotOver ()
	{
		shotsRemaining--;
		isShot = false;
		Destroy(gameObject);
	}
}
