/*
 * Shows and records the score for one level run. While the level runs in high mode, it counts a
 * timer down at twice real time, takes the whole part as the score and draws it as four digit
 * sprites. Once Save_score reports the level complete, it writes the score into that level's slot
 * once, persists all scores and hides the digits.
 */
using UnityEngine;

public class score_counter : MonoBehaviour
{
	public Save_score saves;
	
	//sprites
	private GameObject UI_target; 
	public UISprite yourSprite;
	
	public int current_score;
	
	public int num1;
	public int num2;
	public int num3;
	public int num4;
	
	/// <summary>
	/// Subtraction happens only while the timer is positive, so it can end slightly below zero,
	/// which truncates to a score of 0.
	/// </summary>
	public float timer = 0;
	
	/// <summary>
	/// Makes the completion write happen once, so frames after completion cannot overwrite the
	/// stored score.
	/// </summary>
	bool score_submited = false;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{	
		 
		// Splits the score into decimal digits, ones first: 1234 gives num1 4, num2 3, num3 2,
		// num4 1. Integer division discards the small leftovers the subtractions leave. The digits
		// come from the value set on the previous frame, and only four places are kept, so 12345
		// shows as 2345.
		num1 = current_score % 10;
		num2 = ((current_score % 100) - num1)/10;
		num3 = ((current_score % 1000) - num1-num2)/100;
		num4 = ((current_score % 10000) - num1-num2-num3)/1000;	
		
		if(saves.level_comp == false)
		{	
			if(saves.game_mode == "high")
			{
				UI_target = GameObject.Find("num_1"); 
				yourSprite =UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "32outline_"+num1;
				
				UI_target = GameObject.Find("num_2"); 
				yourSprite =UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "32outline_"+num2;
				
				UI_target = GameObject.Find("num_3");
				yourSprite =UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "32outline_"+num3;
				
				UI_target = GameObject.Find("num_4"); 
				yourSprite =UI_target.GetComponent<UISprite>();
				yourSprite.spriteName = "32outline_"+num4;
			
				// Multiplying deltaTime by 2 drops the score by 2 points per second; from 100 it
				// reaches 0 after 50 seconds.
				if(timer>0) timer = timer - (Time.deltaTime*2);
				current_score = (int)timer;
			}
		}
		else
		{
			
			// Relax mode skips this block, so a relax run stores no score.
			if(score_submited == false && saves.game_mode == "high")
			{
				score_submited = true;
				// The score goes into the slot matching saves.current_lvl; a value outside 1 to 20
				// matches none, and save_on_android still runs.
				if(saves.current_lvl == 1)
					saves.lvl1_score = current_score;
				if(saves.current_lvl == 2)
					saves.lvl2_score = current_score;
				if(saves.current_lvl == 3)
					saves.lvl3_score = current_score;
				if(saves.current_lvl == 4)
					saves.lvl4_score = current_score;
				if(saves.current_lvl == 5)
					saves.lvl5_score = current_score;
				
				if(saves.current_lvl == 6)
					saves.lvl6_score = current_score;
				if(saves.current_lvl == 7)
					saves.lvl7_score = current_score;
				if(saves.current_lvl == 8)
					saves.lvl8_score = current_score;
				if(saves.current_lvl == 9)
					saves.lvl9_score = current_score;
				if(saves.current_lvl == 10)
					saves.lvl10_score = current_score;
				
				if(saves.current_lvl == 11)
					saves.lvl11_score = current_score;
				if(saves.current_lvl == 12)
					saves.lvl12_score = current_score;
				if(saves.current_lvl == 13)
					saves.lvl13_score = current_score;
				if(saves.current_lvl == 14)
					saves.lvl14_score = current_score;
				if(saves.current_lvl == 15)
					saves.lvl15_score = current_score;
				
				if(saves.current_lvl == 16)
					saves.lvl16_score = current_score;
				if(saves.current_lvl == 17)
					saves.lvl17_score = current_score;
				if(saves.current_lvl == 18)
					saves.lvl18_score = current_score;
				if(saves.current_lvl == 19)
					saves.lvl19_score = current_score;
				if(saves.current_lvl == 20)
					saves.lvl20_score = current_score;
				
				saves.save_on_android();
				
			}
			
			// The digit sprites are cleared every frame after completion, whatever the mode.
			UI_target = GameObject.Find("num_1"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("num_2"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("num_3"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
			
			UI_target = GameObject.Find("num_4"); 
			yourSprite =UI_target.GetComponent<UISprite>();
			yourSprite.spriteName = "NONE";
		}
	}
}
