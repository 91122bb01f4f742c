using UnityEngine;

public class TextureMovement : MonoBehaviour {
	public float moveSpeed; // So we can chnage how fast the texture moves on the y axis, down is postive, up is negative
	private Vector2 offset; // The amount of space we will move the texture on the axis
	public float moveSpeedx; // the speed it moves on the x axis , right is positive, left is negative.
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Changes add up each frame with no Time.deltaTime, so scroll speed follows frame rate.
        offset = renderer.material.GetTextureOffset ("_MainTex");
        offset.y += moveSpeed;
		offset.x += moveSpeedx;
       renderer.material.SetTextureOffset ("_MainTex", offset);
	}
} 
