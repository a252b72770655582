/*
 * Runs the main menu. Each frame it turns a left click on a named collider under the UI camera
 * into a scene change or a call on the shared Save_score. It then repaints the two mode buttons
 * from saves.game_mode.
 */
using UnityEngine;

public class menu_script : MonoBehaviour 
{
	public Save_score saves;
	
	//sprites
	private GameObject UI_target; 
	public UISprite yourSprite;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

		Camera cam_2d = GameObject.Find("UICamera").camera; //find the 2d camera
		
		RaycastHit hit;
		Ray ray = cam_2d.ScreenPointToRay(Input.mousePosition);	//for mouse debugging
		
		if (Input.GetMouseButtonDown(0)) 
		{
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name == "sound_btn")
					saves.sound_fun();
				
				if(hit.transform.name == "play_btn")
					Application.LoadLevel("level_selection");
				
				if(hit.transform.name == "more_btn")
					saves.more_games_fun();
				
				// Both mode buttons toggle rather than set the mode, so clicking the button that
				// is already active switches away from it.
				if(hit.transform.name == "high_btn")
					saves.mode_switch();	
				
				if(hit.transform.name == "relax_btn")
					saves.mode_switch();	
			}
		}	
		
		
		// Repainted every frame, so the highlighted button follows game_mode even when something
		// else changes it.
		if(saves.game_mode == "high")
		{
			UI_target = GameObject.Find("high_s"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "higscore_btn2";
			
			UI_target = GameObject.Find("relax_s"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "relaxed_btn";
		}
		else
		{
			UI_target = GameObject.Find("high_s"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "higscore_btn";
			
			UI_target = GameObject.Find("relax_s"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "relaxed_btn2";
		}
	}
	
}
