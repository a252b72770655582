/*
 * Runs the end-of-level overlay. On each left click it casts a ray from the UICamera through the
 * mouse and reacts to the name of the object hit. Quit works in any state; more, select and next
 * work only while saves.level_comp is true, and reset only while it is false. After input
 * handling, every frame it sets the sprite names of five overlay objects from level_comp and
 * current_lvl.
 */
using UnityEngine;

public class level_complete : MonoBehaviour {
	public Save_score saves;

	GameObject UI_target;
	public UISprite yourSprite;

	// Use this for initialization
	void Start () {
		// Clearing the shared flag at scene start keeps the overlay blank and the completion
		// buttons inactive until other code sets it.
		saves.level_comp = false;
	}
	
	// Update is called once per frame
	void Update () {
		Camera cam = GameObject.Find("UICamera").camera;
		RaycastHit hit;
		
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		
		
		if(Input.GetMouseButtonDown(0)){
			if (Physics.Raycast(ray, out hit)) {
				if(hit.transform.name == "quit_btn"){
					Application.LoadLevel(0);
				}
				if(saves.level_comp) {
					if(hit.transform.name == "more_btn"){
						saves.more_games_fun();
						
					}
					if(hit.transform.name == "select_btn"){
						// timeScale is global and persists across scene loads, so it is restored
						// to 1 before leaving.
						Time.timeScale = 1f;
						saves.level_comp = false;
						
						Application.LoadLevel("level_selection");
					}
					// The next button has no effect once current_lvl reaches 20. For example, at
					// level 5, current_lvl becomes 6 and build index 8 loads.
					if(hit.transform.name == "next_btn" && saves.current_lvl < 20){

						Time.timeScale = 1f;
						saves.level_comp = false;
						saves.current_lvl++;
						
						Application.LoadLevel(saves.current_lvl + 2);
					}
				}
				else {
					if(hit.transform.name == "reset_btn"){
						// Reloads the current scene by name.
						Application.LoadLevelAsync(Application.loadedLevelName);
					}
				}
			}
		}

		if(saves.level_comp) {
			// On the last level, the next button is blanked and the title shows game_complete.
			if(saves.current_lvl == 20){
				UI_target = GameObject.Find("more_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "more_btn";
				UI_target = GameObject.Find("next_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "NONE";
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_level_btn";
				UI_target = GameObject.Find("level_comp");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "game_complete";
				UI_target = GameObject.Find("back_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "back";
			}
			else{
				UI_target = GameObject.Find("more_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "more_btn";
				UI_target = GameObject.Find("next_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "next_btn";
				UI_target = GameObject.Find("select_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "select_level_btn";
				UI_target = GameObject.Find("level_comp");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "level_complete";
				UI_target = GameObject.Find("back_s");
				yourSprite = UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "back";
			}
		}
		else{
			// While the level is not complete, all five overlay sprites are set to NONE on every
			// frame.
			UI_target = GameObject.Find("more_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			UI_target = GameObject.Find("next_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			UI_target = GameObject.Find("select_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			UI_target = GameObject.Find("level_comp");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			UI_target = GameObject.Find("back_s");
			yourSprite = UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}

	}
}
