/*
 * Drives the level selection screen. On start it locks every level tile above the unlocked count
 * held in the shared Save_score object and hides the loading sprite. Each frame it turns a left
 * click into a raycast from the UI camera and acts on the name of the collider hit. Utility
 * buttons load the menu or car selection scenes, or call into Save_score. Numbered tiles start a
 * level only when saves.lvl_num has reached that number, and the chosen level is stored in
 * saves.current_lvl before the scene switches.
 */
using UnityEngine;

public class Level_selection : MonoBehaviour 
{
	/// <summary>
	/// Shared progress object: lvl_num decides which tiles respond and which lock icons stay, and
	/// current_lvl is written here before a level loads.
	/// </summary>
	public Save_score saves;
	
	//sprites
	private GameObject UI_target; 
	public UISprite yourSprite;
	
	// Use this for initialization
	void Start () {
		// Runs once per scene load, so the lock icons reflect lvl_num at that moment and are not
		// refreshed if it changes while this screen stays open.
		detect_level();
	}
	// Update is called once per frame
	void Update ()
	{
		// The camera is looked up by name every frame; if no object called UICamera exists, this
		// line throws.
		Camera cam_2d = GameObject.Find("UICamera").camera; //find the 2d camera
		
		RaycastHit hit;
		// The ray goes through the UI camera, so buttons need colliders reachable in its view, and
		// only the first collider hit is tested.
		Ray ray = cam_2d.ScreenPointToRay(Input.mousePosition);	//for mouse debugging
		
		if (Input.GetMouseButtonDown(0)) 	//FOR MOUSE DEBUGGING
		{
			
			// The name tests below all run in turn rather than as an else chain; because the names
			// differ, at most one branch fires per click.
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.transform.name == "sound_btn")
					saves.sound_fun();
				
				if(hit.transform.name == "menu_btn")
					Application.LoadLevel("menu");
				
				if(hit.transform.name == "select_btn")
					Application.LoadLevel("car_selection");
				
				if(hit.transform.name == "more_btn")
					saves.more_games_fun();
				
				// Tile N requires lvl_num >= N. With lvl_num 3, btn1 to btn3 start their levels
				// and btn4 does nothing. btn1 passes whenever lvl_num is at least its starting
				// value of 1.
				if(hit.transform.name == "btn1" && saves.lvl_num >= 1)
					level_selected(1);
				
				if(hit.transform.name == "btn2" && saves.lvl_num >= 2)
					level_selected(2);
				
				if(hit.transform.name == "btn3" && saves.lvl_num >= 3)
					level_selected(3);
				
				if(hit.transform.name == "btn4" && saves.lvl_num >= 4)
					level_selected(4);
				
				if(hit.transform.name == "btn5" && saves.lvl_num >= 5)
					level_selected(5);	
				
				if(hit.transform.name == "btn6" && saves.lvl_num >= 6)
					level_selected(6);
				
				if(hit.transform.name == "btn7" && saves.lvl_num >= 7)
					level_selected(7);
				
				if(hit.transform.name == "btn8" && saves.lvl_num >= 8)
					level_selected(8);
				
				if(hit.transform.name == "btn9" && saves.lvl_num >= 9)
					level_selected(9);
				
				if(hit.transform.name == "btn10" && saves.lvl_num >= 10)
					level_selected(10);	
				
				
				if(hit.transform.name == "btn11" && saves.lvl_num >= 11)
					level_selected(11);
				
				if(hit.transform.name == "btn12" && saves.lvl_num >= 12)
					level_selected(12);
				
				if(hit.transform.name == "btn13" && saves.lvl_num >= 13)
					level_selected(13);
				
				if(hit.transform.name == "btn14" && saves.lvl_num >= 14)
					level_selected(14);
				
				if(hit.transform.name == "btn15" && saves.lvl_num >= 15)
					level_selected(15);	
				
				if(hit.transform.name == "btn16" && saves.lvl_num >= 16)
					level_selected(16);
				
				if(hit.transform.name == "btn17" && saves.lvl_num >= 17)
					level_selected(17);
				
				if(hit.transform.name == "btn18" && saves.lvl_num >= 18)
					level_selected(18);
				
				if(hit.transform.name == "btn19" && saves.lvl_num >= 19)
					level_selected(19);
				
				if(hit.transform.name == "btn20" && saves.lvl_num >= 20)
					level_selected(20);							
				
			}
		}
	}
	
	
	/// <summary>
	/// Works in two passes. The first pass clears the loading indicator and puts a lock sprite on
	/// tiles 2 to 20. The second pass clears the lock on every tile whose number does not exceed
	/// lvl_num. Locking everything first makes the result depend only on lvl_num, not on what the
	/// sprites showed before. Level 1 has no lock object, so it is never shown locked. If any named
	/// object is missing, Find returns null and the following GetComponent line throws.
	/// </summary>
	void detect_level()
	{
		UI_target = GameObject.Find("loading_s"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		// Hides the loading indicator that level_selected turns on, so the indicator is off when
		// this screen opens.
		yourSprite.spriteName = "NONE";
		
		UI_target = GameObject.Find("lock2"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock3"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock4"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock5"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
			
		UI_target = GameObject.Find("lock6"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock7"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock8"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock9"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock10"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
			
		UI_target = GameObject.Find("lock11"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock12"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock13"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock14"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock15"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
			
		UI_target = GameObject.Find("lock16"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock17"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock18"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock19"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		UI_target = GameObject.Find("lock20"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "lock";
		
		
		
		
		// Example: lvl_num 5 clears lock2 to lock5 and leaves lock6 to lock20 showing. Any value
		// of 20 or more clears them all.
		if(saves.lvl_num >= 2) 
		{
			UI_target = GameObject.Find("lock2"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		
		if(saves.lvl_num >= 3)
		{
			UI_target = GameObject.Find("lock3"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}		
		
		if(saves.lvl_num >= 4)
		{
			UI_target = GameObject.Find("lock4"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}			
		
		if(saves.lvl_num >= 5)
		{
			UI_target = GameObject.Find("lock5"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}	
		
		if(saves.lvl_num >= 6)
		{
			UI_target = GameObject.Find("lock6"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}	
		
		if(saves.lvl_num >= 7)
		{
			UI_target = GameObject.Find("lock7"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}		
		
		if(saves.lvl_num >= 8)
		{
			UI_target = GameObject.Find("lock8"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}			
		
		if(saves.lvl_num >= 9)
		{
			UI_target = GameObject.Find("lock9"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}	
		
		if(saves.lvl_num >= 10)
		{
			UI_target = GameObject.Find("lock10"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
		
		if(saves.lvl_num >= 11)
		{
			UI_target = GameObject.Find("lock11"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}		
		
		if(saves.lvl_num >= 12)
		{
			UI_target = GameObject.Find("lock12"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}			
		
		if(saves.lvl_num >= 13)
		{
			UI_target = GameObject.Find("lock13"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}	

		if(saves.lvl_num >= 14)
		{
			UI_target = GameObject.Find("lock14"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}		
		
		if(saves.lvl_num >= 15)
		{
			UI_target = GameObject.Find("lock15"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}	
		
		if(saves.lvl_num >= 16)
		{
			UI_target = GameObject.Find("lock16"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}			
		
		if(saves.lvl_num >= 17)
		{
			UI_target = GameObject.Find("lock17"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}	
		
		if(saves.lvl_num >= 18)
		{
			UI_target = GameObject.Find("lock18"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}		

		if(saves.lvl_num >= 19)
		{
			UI_target = GameObject.Find("lock19"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}			
		
		if(saves.lvl_num >= 20)
		{
			UI_target = GameObject.Find("lock20"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}	
		
		
		
	}
	
	/// <summary>
	/// Shows the loading sprite and stores the chosen level in the persistent Save_score.
	/// score_counter and save_progress later read that field to pick the level's slot. Finally it
	/// switches scene by build index.
	/// </summary>
	void level_selected(int num)
	{
		UI_target = GameObject.Find("loading_s"); 
		yourSprite =UI_target.GetComponent<UISprite>();
		yourSprite.spriteName = "loading";
		
		saves.current_lvl = num;
		
		// The scene index is the level number plus 2, so level 1 loads build index 3 and level 20
		// loads index 22. The build list must keep the level scenes in that order.
		Application.LoadLevel(num+2); //carga el nivel
	}
	
}
