/*
 * Cycles a sprite sheet on this object's material from the first frame, because Start sets the
 * flag itself, and never stops at a last frame. CommenceAnimation can pause or resume it.
 */
using UnityEngine;

[System.Serializable]
public class AnimatedTile_NEW : MonoBehaviour 
{
	public int uvAnimationTileX = 4;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	private float t=0;
	private bool commenceAnimation;

	// Use this for initialization
	public virtual void Start()
	{
		commenceAnimation=true;
	}



	// Update is called once per frame
	public virtual void  Update ()
	{
		if(commenceAnimation)
		{
			t	+=	Time.deltaTime;
	
			int index	=	(int)(t*framesPerSecond);
			float size		=	1.0f/uvAnimationTileX;
			float size1		=	1.0f/uvAnimationTileY;
			Vector2 uvscale	=	new Vector2(1.0f/uvAnimationTileX, 1.0f/uvAnimationTileY);
			int u 			= 	index%uvAnimationTileX;
			int v			=	index/uvAnimationTileX;
			// index keeps rising, so u wraps through modulo while v grows without bound. For
			// example, 4x1 tiles at 10 fps with t = 0.5 give index 5, u 1, v 1 and offset (0.25,
			// -1).
			Vector2 uvoffset	=	new Vector2(u*size, 1.0f - uvscale.y - v*size1);
			renderer.material.SetTextureOffset("_MainTex", uvoffset);
			renderer.material.SetTextureScale("_MainTex", uvscale);
		}
	}
	
	public virtual void CommenceAnimation(bool temp)
	{
		commenceAnimation=temp;
	}
}
