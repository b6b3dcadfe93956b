/*
 * Scrolls the main and bump textures diagonally by an offset that ping-pongs between 0 and 15 at
 * speed, and sets waveScale as their tiling every frame.
 */
using UnityEngine;

[System.Serializable]
public class WaterMovement : MonoBehaviour
{
	public float speed = 0.7f;

	public float waveScale = 3.0f;
	
	
	public void  Update (){
		float 	t	= Time.time;
		
		float 	offset	= Mathf.PingPong(t * speed, 100.0f) * 0.15f;
		
		
		gameObject.renderer.material.mainTextureOffset	= new Vector2(offset, offset);
		gameObject.renderer.material.SetTextureOffset("_BumpMap", new Vector2(offset, offset));
		
		gameObject.renderer.material.mainTextureScale	= new Vector2(waveScale, waveScale);
	}
}
