/*
 * Draws a steering wheel texture in the lower-left corner and turns it by touch. A touch that
 * begins on the wheel records the gap between the finger's angle and the wheel's angle. Later
 * moves turn the wheel by the change in finger angle, and lifting the finger snaps it back to
 * zero. rotateAngle, which is jangle divided by 70, is set only while the angle stays inside plus
 * or minus 70 degrees. When no turn is in progress, Update decays SrotateAngle toward zero.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class RotatableGuiItem : MonoBehaviour
{
	public Vector2 size = new Vector2(128,128);
	private Vector2 pos = new Vector2(0,0);
	
	public Texture2D texture;
	
	private float native_width = 1280;
	private float native_height = 800;
	
	public float jangle;
	private float angle;
	private Rect rect;
	private Vector2 pivot;
	private bool rotating;
	private float initialMouseAngle;
	private bool limit;
	public float rotateAngle;
	public float SrotateAngle;
	public float steertouch;
	public float throttouch;
	public GUITexture wheel;

	void Start()
	{
		UpdateSettings();
	}
	
	void UpdateSettings()
	{
		
		// The wheel is a square a quarter of the screen width plus 70 wide, for example 390 on a
		// 1280 screen, centred 20 pixels in from the left and bottom edges.
		size.x = Screen.width/4 + 70;
		size.y = size.x;
		
		pos = new Vector2(size.x/2+20, Screen.height - size.y/2 - 20);
		rect = new Rect(pos.x - (size.x * 0.5f), pos.y - (size.y * 0.5f), size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}
	
	void OnGUI()
	{
		if (Application.isEditor)
		{
			UpdateSettings();
		}
		
		
		foreach (Touch touch in Input.touches)
		{
			steertouch = Input.touchCount;
			Vector2 touchPos = new Vector2(touch.position.x, touch.position.y);
			// Touch positions start at the bottom-left while GUI rects start at the top-left, so y
			// is flipped before the rect test.
			touchPos.y = Screen.height - touchPos.y;
			
			if (touch.phase == TouchPhase.Began && rect.Contains(touchPos)) {
				
				if (wheel.HitTest (touch.position)) {
					Vector2 direction = touchPos - pivot;
					// The current angle is subtracted so that grabbing an already turned wheel
					// does not make it jump.
					initialMouseAngle = Mathf.Atan2 (direction.y, direction.x) - angle * Mathf.Deg2Rad;
					rotating = true;
				}
			}
			else if (touch.phase == TouchPhase.Moved && rotating)
			{
				if (wheel.HitTest (touch.position)) {
					Vector2 direction = touchPos - pivot;
					angle = (Mathf.Atan2 (direction.y, direction.x) - initialMouseAngle) * Mathf.Rad2Deg;
					SrotateAngle = angle / 70;
					// For example, an angle of 35 gives a rotateAngle of 0.5. An angle of 80 gives
					// an SrotateAngle of about 1.14, so jangle keeps its last in-range value.
					if (SrotateAngle < 1 && SrotateAngle > -1) {
						jangle = angle;
						rotateAngle = jangle / 70;
					}
				}
			}
			else if (touch.phase == TouchPhase.Ended && rotating)
			{
				rotating = false;
				angle = 0;
				jangle = 0;
				rotateAngle = 0;
			}
		}
		
		angle = Mathf.Clamp(angle, -360, 360);

		Matrix4x4 backupMatrix = GUI.matrix;
		// The rotation is applied to the GUI matrix only for this draw and then restored, so other
		// GUI is not rotated.
		GUIUtility.RotateAroundPivot(jangle, pivot);

		GUI.DrawTexture(rect, texture);

		GUI.matrix = backupMatrix;
	}
	
	void Update()
	{
		if(!rotating)
		{
			// Halves each frame until the value is within 0.2, then sets it to zero: 0.8 becomes
			// 0.4, then 0.2, then 0.
			if (SrotateAngle < -0.2) {
				SrotateAngle -= SrotateAngle/2;
			}else if(SrotateAngle>0.2){
				SrotateAngle -= SrotateAngle/2;
			}else{
				SrotateAngle = 0;
			}
		}
	}
}
