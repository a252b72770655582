/*
 * Runs a car-selection screen. Each frame the camera's rotation eases toward one of six preset
 * transforms chosen by cam_pos. A left click is raycast from the UICamera, and the name of the
 * object hit picks the action. The Lock, select_s and unlock_num sprites are then rewritten to
 * show whether the current car can be chosen, which depends on saves.lvl_num. Cars 1 and 2 are
 * open, and cars 3 to 6 need lvl_num above 4, 8, 12 and 16. navigate_cars keeps cam_pos cycling
 * through 1 to 6, and select_fun stores the choice in saves before loading the level selection
 * scene.
 */
using UnityEngine;

public class Cam_script : MonoBehaviour {

	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	public Transform pos6;
	public Save_score saves;
	GameObject UI_target; 
	public UISprite yourSprite;
	/// <summary>
	/// Starts at 1 and stays in 1..6 through navigate_cars; any other value gives no rotation
	/// target and leaves the lock sprite showing.
	/// </summary>
	public int cam_pos = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed factor of 0.05 closes 5% of the remaining angle every frame, so the turn slows
		// as it nears the target and its speed depends on frame rate.
		if (cam_pos == 1) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos1.transform.rotation, 0.05f);
		}
		if (cam_pos == 2) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos2.transform.rotation, 0.05f);
		}
		if (cam_pos == 3) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos3.transform.rotation, 0.05f);
		}
		if (cam_pos == 4) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos4.transform.rotation, 0.05f);
		}
		if (cam_pos == 5) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos5.transform.rotation, 0.05f);
		}
		if (cam_pos == 6) {
			transform.rotation = Quaternion.Slerp(transform.rotation, pos6.transform.rotation, 0.05f);
		}

		// The UI camera is found by name every frame; buttons are told apart only by the name of
		// the collider the ray hits.
		Camera myUICamera = GameObject.Find("UICamera").camera;
		Ray myRay = myUICamera.ScreenPointToRay(Input.mousePosition);	
		RaycastHit myHit;
		// The ray is built every frame but is only cast on the frame the left button goes down.
		if(Input.GetMouseButtonDown(0)){
			if (Physics.Raycast(myRay, out myHit))
			{
				if(myHit.transform.name == "sound_btn"){
					saves.sound_fun();
				}
				if(myHit.transform.name == "menu_btn"){
					Application.LoadLevel("menu");
				}
				
				// Next and previous step cam_pos by one and wrap around the six cars.
				if(myHit.transform.name == "next_btn"){
					navigate_cars(1);
				}
				if(myHit.transform.name == "prev_btn"){
					navigate_cars(-1);
				}
				if(myHit.transform.name == "select_btn"){
					select_fun();
				}
			}
		}

		// All three sprites are reset to the locked look before the cam_pos branches below
		// overwrite them. This order means each frame ends in one consistent state, and moving to
		// another car clears the previous car's hint.
		UI_target = GameObject.Find("Lock");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";

		UI_target = GameObject.Find("select_s");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";

		UI_target = GameObject.Find("unlock_num");
		yourSprite = UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "NONE";

		if (cam_pos == 1) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("select_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "select_btn";
		}
		if (cam_pos == 2) {
			UI_target = GameObject.Find("Lock");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";

			UI_target = GameObject.Find("select_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "select_btn";
		}
		// With lvl_num 5 the car shows as unlocked; with lvl_num 4 the lock stays and the lvl4
		// hint appears.
		if (cam_pos == 3) {
			if (saves.lvl_num > 4) {
					UI_target = GameObject.Find("Lock");
					yourSprite = UI_target.GetComponent<UISprite>();
					yourSprite.spriteName = "NONE";
				
					UI_target = GameObject.Find("select_s");
					yourSprite = UI_target.GetComponent<UISprite>();
					yourSprite.spriteName = "select_btn";
			}else{
					UI_target = GameObject.Find("unlock_num");
					yourSprite = UI_target.GetComponent<UISprite>();
					yourSprite.spriteName = "lvl4";
			}
		}
		if (cam_pos == 4) {
			if(saves.lvl_num > 8){
				UI_target = GameObject.Find("Lock");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_btn";
			}else{
				UI_target = GameObject.Find("unlock_num");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "lvl8";
			}
		}
		if (cam_pos == 5) {
			if(saves.lvl_num > 12){
				UI_target = GameObject.Find("Lock");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_btn";
			}else{
				UI_target = GameObject.Find("unlock_num");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "lvl12";
			}
		}
		if (cam_pos == 6) {
			if(saves.lvl_num > 16){
				UI_target = GameObject.Find("Lock");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_btn";
			}else{
				UI_target = GameObject.Find("unlock_num");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "lvl16";
			}
		}
	}

	void navigate_cars(int num){
		// Only steps of one are handled: 6 plus 1 gives 7 and becomes 1, and 1 minus 1 gives 0 and
		// becomes 6.
		cam_pos = cam_pos + num;

		if (cam_pos == 7) {
			cam_pos = 1;		
		}
		if (cam_pos == 0) {
			cam_pos = 6;
		}
	}
	
	/// <summary>
	/// Uses the same thresholds as Update, so a click on a car shown as locked changes nothing and
	/// loads no scene.
	/// </summary>
	void select_fun(){
		if (cam_pos == 1) {
			saves.selected_car = 1;
			Application.LoadLevel("level_selection");
		}
		if (cam_pos == 2) {
			saves.selected_car = 2;
			Application.LoadLevel("level_selection");
		}
		if (cam_pos == 3 && saves.lvl_num > 4) {
			saves.selected_car = 3;
			Application.LoadLevel("level_selection");
		}
		if (cam_pos == 4 && saves.lvl_num > 8) {
			saves.selected_car = 4;
			Application.LoadLevel("level_selection");
		}
		if (cam_pos == 5 && saves.lvl_num > 12) {
			saves.selected_car = 5;
			Application.LoadLevel("level_selection");
		}
		if (cam_pos == 6 && saves.lvl_num > 16) {
			saves.selected_car = 6;
			Application.LoadLevel("level_selection");
		}
	}
}
