using UnityEngine;

[System.Serializable]
public class AnimationOnce : MonoBehaviour 
{
	public int uvAnimationTileX = 4;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	private float t=0;
	public int index;
	
	private bool commenceRippleAnimation;

	// Use this for initialization
	public virtual void  Start ()
	{
		commenceRippleAnimation=false;
	}

	// Update is called once per frame
	public virtual void  Update ()
	{

		if(commenceRippleAnimation)
		{
			t	+=	Time.deltaTime;


		
			index	=	(int)(t*framesPerSecond);


			// Once every frame has shown, the renderer is hidden. 4 frames at 10 fps end after 0.4
			// seconds.
			if(index>=uvAnimationTileX*uvAnimationTileY)
			{
				renderer.enabled = false;
			}
			else
			{

			
				//creates a new vector
				Vector2 uvscale	=	new Vector2(1.0f/uvAnimationTileX, 1.0f/uvAnimationTileY);

				int u 			= 	index % uvAnimationTileX;
				int v			=	index	/ uvAnimationTileX;
				//.x is x value of Vector2 currently stored in that variable
				Vector2 uvoffset	=	new Vector2(u * uvscale.x, 1.0f - uvscale.y - v * uvscale.y);
				//offsets location of texture and then shifts the textures instead of UVs since in spirite is where it is storied
				renderer.material.SetTextureOffset("_MainTex", uvoffset);
				renderer.material.SetTextureScale("_MainTex", uvscale);
			}
		}
	}

	/// <summary>
	/// Resets time and frame so each call replays from the first frame. The renderer is shown even
	/// when temp is false.
	/// </summary>
	public virtual void CommenceRippleEffect(bool temp)
	{
		//renders the ripple effect
		renderer.enabled = true;
		//animation starts from the beginning when its initialzies
		index=0;
		t=0;
		commenceRippleAnimation=temp;
	}
}
