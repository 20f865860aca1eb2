/*
 * Camera rig that orbits and follows a target. Update turns drags that start outside three screen
 * rectangles into a yaw offset and a clamped height offset, using mouse input in the OSX editor
 * and single-finger touches elsewhere. LateUpdate then eases the camera's yaw and height toward
 * the target's values plus those offsets, places it distance behind the target and aims it at the
 * target. Start builds the rectangles by scaling an 800x480 layout to the current screen.
 */
using UnityEngine;
[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollowOld : MonoBehaviour
{
	
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	public GameObject tempObj;
	
	float wantedRotationAngle;
	float wantedHeight;
	Quaternion currentRotation;
	float currentRotationAngle;
	float currentHeight;
	
	private float angle_offsetX = 0;
	/// <summary>
	/// Stays 0 until SetTarget copies height into it; LateUpdate adds it to the target's y.
	/// </summary>
	private float height_offsetY= 0; 
	Vector3 touch1;
	Vector3 touch2;
	public int platform;
	
	public Rect rect1;
	public Rect rect2;
	public Rect rect3;
	public SmoothFollowOld()
	{
		distance = 10;
		height = 5;
		heightDamping = 2;
		rotationDamping = 3;
	}
	
	// Use this for initialization
	public virtual void  Start()
	{
		platform =(int)Application.platform;
		// Unlike the other values, the width 260 is in raw pixels and is not scaled.
		rect2 = new Rect(this.getX(570f),this.getY(340f),260,this.getY(140));
		rect3 = new Rect(this.getX(680f),this.getY(200f),this.getX(120),this.getY(160f));
		rect1 = new Rect(this.getX(0f), this.getY(200),this.getX(800f),this.getY(480));	
	}
	
	
	public virtual void  SetTarget(Transform obj)
	{
		this.target = obj;
		this.angle_offsetX = 0;
		height_offsetY = height;
	}
	
	
	public virtual void  Update()
	{
		int previousX;
		int currentX;
		
		int previousY;
		int currentY;
		if (platform == (int)RuntimePlatform.OSXEditor)
		{
			// The y value is flipped because these rectangles use a top-left origin, while
			// Input.mousePosition starts at the bottom-left; the nested checks let a drag act only
			// outside all three rectangles.
			if (!rect1.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
     		if (!rect2.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
     		if (!rect3.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				if (Input.GetMouseButtonDown(0))
				{
					this.touch1 = Input.mousePosition;
					this.touch2 = Input.mousePosition;
				}
				if (Input.GetMouseButton(0))
				{
					previousX = (int)this.touch1.x;
					currentX = (int)Input.mousePosition.x;
					previousY = (int)this.touch2.y;
					currentY = (int)Input.mousePosition.y;
					// Integer division truncates, so a 5-pixel move adds 2 degrees.
					this.angle_offsetX += (currentX - previousX) / 2;
					
					// Dragging up lowers the height: a 40-pixel upward move subtracts 2, and the
					// result is clamped to 2..4.5.
					this.height_offsetY -= (currentY-previousY)/20f;
					if(height_offsetY<2){
						height_offsetY = 2;
					}
					if(height_offsetY>4.5f){
						height_offsetY = 4.5f;
					}
					
					// Nothing here lowers the damping again, so easing stays faster after the
					// first drag.
					rotationDamping = 6;
					heightDamping = 6;
					this.touch1 = Input.mousePosition;
					this.touch2 = Input.mousePosition;
				}
			}
		}
		else
		{
			
			int n = 0;
			
			
			// The loop body runs only while exactly one finger is down.
			while (n < Input.touchCount && Input.touchCount == 1)
			{
				Touch t = Input.GetTouch(n);
				if(!rect1.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
     			if(!rect2.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
     			if(!rect3.Contains(new Vector2(t.position.x, Screen.height - t.position.y)))
				{
					if (t.phase == TouchPhase.Began)
					{
						this.touch1 = t.position;
						this.touch2 = t.position;
					}
					
					if (t.phase == TouchPhase.Moved)
					{
						previousX = (int)this.touch1.x;
						currentX = (int)Input.mousePosition.x;
						previousY = (int)this.touch2.y;
						currentY = (int)Input.mousePosition.y;
						this.angle_offsetX += (currentX - previousX) / 2;
						// Here the sign is opposite to the editor branch, and the lower clamp is
						// 3.
						this.height_offsetY += (currentY-previousY)/20f;
						
						if(height_offsetY<3){
							height_offsetY = 3;
						}
						if(height_offsetY>4.5f){
							height_offsetY = 4.5f;
						}
						this.touch1 = t.position;
						this.touch2 = t.position;
						rotationDamping = 6;
						heightDamping = 6;
					}
				}
				n++;
			}
			
		}
	}
	
	
	
	// Update is called once per frame
	public virtual void  LateUpdate()
	{
		if (!this.target)
			return;
		
		// This runs in LateUpdate so the camera uses the target's pose after this frame's
		// movement.
		this.wantedRotationAngle = this.target.eulerAngles.y + angle_offsetX;
		this.wantedHeight = this.target.position.y + height_offsetY;
		
		this.currentRotationAngle = this.transform.eulerAngles.y;
		this.currentHeight = this.transform.position.y;
		
		// The blend factor is damping times frame time; with 6 at 60 fps it is about 0.1, closing
		// about a tenth of the gap each frame.
		this.currentRotationAngle = Mathf.LerpAngle(this.currentRotationAngle, this.wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		this.currentHeight = Mathf.Lerp(this.currentHeight, this.wantedHeight, this.heightDamping * Time.deltaTime);
		this.currentRotation = Quaternion.Euler(0f, this.currentRotationAngle, 0f);
		this.transform.position = this.target.position;
		// Steps back distance units along the eased yaw, and the next line replaces y with the
		// eased height.
		this.transform.position -= this.currentRotation * Vector3.forward * this.distance;
		this.transform.position = new Vector3(this.transform.position.x, this.currentHeight, this.transform.position.z);
		this.transform.LookAt(this.target);
	}
	public virtual void  OnGUI()
	{
		
	}
	
	
	//用于屏幕适配的X坐标
	public virtual float getX(float valX)
	{
		// A design x of 400 on a 1600-pixel-wide screen gives 50 percent, which maps to 800.
		float a = valX / 800 * 100;
		return (a / 100 * Screen.width);
	}
	
	//用于屏幕适配的Y坐标
	public virtual float getY(float valY)
	{
		// Same mapping for y against a 480-unit design height.
		float a = valY / 480 * 100;
		return (a / 100 * Screen.height);
	}
	
	
	public virtual void  Main()
	{
	}
}
