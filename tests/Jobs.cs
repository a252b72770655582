// One test a job of shared/SCOPE.md, then the rules the jobs rest on, all through the example's scenes.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Jobs
{
	/// <summary>
	/// Each test deletes this file and points PLAYERPREFS at it, so every test begins with no save
	/// on disk.
	/// </summary>
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game_tests_playerprefs.txt");
	/// <summary>
	/// Collects everything printed through Console, including Debug.Log and the OpenURL lines, for
	/// the asserts to search.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one.
	/// Engine.objects, Game.saves, the environment variable and Console's writer are all shared,
	/// which is why parallel runs are off.
	/// </summary>
	public Jobs()
	{
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Console.SetOut(output);
	}

	static void play(params string[] commands)
	{
		foreach (string command in commands)
			Game.command(command);
	}

	/// <summary>
	/// Writes lvl_num into the empty prefs file before the game reads its save. start_at(3) leaves
	/// levels 1 to 3 open, as J3 checks.
	/// </summary>
	static void start_at(int lvl_num)
	{
		PlayerPrefs.SetInt("lvl_num", lvl_num);
		Game.start();
	}

	/// <summary>
	/// Joins the image names of the named objects in order. A missing or switched-off name makes
	/// Find return null, and the test fails with a NullReferenceException.
	/// </summary>
	static string sprites(params string[] names)
	{
		return string.Join(" ", Array.ConvertAll(names, name => GameObject.Find(name).GetComponent<UISprite>().spriteName));
	}

	static T script<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void J1_first_start_creates_the_save_and_a_later_start_loads_it()
	{
		// The first start finds no file, prints its creation message and writes lvl_num=1 and
		// lvl_1 to lvl_20 as 0. The second start reads the values written here, with key lvl_20
		// loading into lvl20_score.
		Game.start();
		Assert.Contains("Creating Save", output.ToString());
		Assert.Contains("lvl_num=1", File.ReadAllText(prefs));
		Assert.Contains("lvl_20=0", File.ReadAllText(prefs));
		PlayerPrefs.SetInt("lvl_num", 7);
		PlayerPrefs.SetInt("lvl_20", 321);
		Game.start();
		Assert.Contains("Save Exist", output.ToString());
		Assert.Equal(7, Game.saves.lvl_num);
		Assert.Equal(321, Game.saves.lvl20_score);
	}

	[Fact]
	public void J2_menu_switches_mode_and_sound_opens_the_store_and_the_levels()
	{
		Game.start();
		Assert.Equal("higscore_btn2 relaxed_btn", sprites("high_s", "relax_s"));
		play("click relax_btn");
		Assert.Equal("relax", Game.saves.game_mode);
		Assert.Equal("higscore_btn relaxed_btn2", sprites("high_s", "relax_s"));
		play("click high_btn");
		Assert.Equal("high", Game.saves.game_mode);
		play("click sound_btn");
		Assert.True(Game.saves.audio.mute);
		play("click sound_btn");
		Assert.False(Game.saves.audio.mute);
		play("click more_btn");
		Assert.Contains("OpenURL market://search?q=pub:JalbeRex", output.ToString());
		play("click play_btn");
		Assert.Equal("level_selection", Application.loadedLevelName);
	}

	[Fact]
	public void J3_level_selection_shows_locks_and_opens_only_unlocked_levels()
	{
		start_at(3);
		play("click play_btn");
		// With lvl_num 3, lock2 and lock3 are hidden and lock4 onward show, so btn4 leaves the
		// scene as it is.
		Assert.Equal("NONE NONE NONE lock lock", sprites("loading_s", "lock2", "lock3", "lock4", "lock20"));
		play("click btn4");
		Assert.Equal("level_selection", Application.loadedLevelName);
		play("click select_btn");
		Assert.Equal("car_selection", Application.loadedLevelName);
		play("click menu_btn", "click play_btn", "click menu_btn");
		Assert.Equal("menu", Application.loadedLevelName);
		play("click play_btn", "click btn3");
		// btn3 loads level3, build index 5, and records it as current_lvl.
		Assert.Equal("level3", Application.loadedLevelName);
		Assert.Equal(3, Game.saves.current_lvl);
	}

	[Fact]
	public void J4_car_selection_browses_round_turns_and_selects_only_open_cars()
	{
		start_at(5);
		// prev_btn from the first car wraps round to car 6, which is locked and shows lvl16 as its
		// unlock_num. select_btn on it keeps the scene.
		play("click play_btn", "click select_btn", "click prev_btn");
		Assert.Equal("lock NONE lvl16", sprites("Lock", "select_s", "unlock_num"));
		play("click select_btn");
		Assert.Equal("car_selection", Application.loadedLevelName);
		// Three next clicks from car 6 wrap round to car 3, whose marker pos3 is turned 120
		// degrees.
		play("click next_btn", "click next_btn", "click next_btn");
		Assert.Equal("NONE select_btn NONE", sprites("Lock", "select_s", "unlock_num"));
		float platform = GameObject.Find("platform").transform.rotation.yaw;
		// 200 frames of 0.02 s are 4 s of game time. The camera settles at pos3's 120 degrees, and
		// the platform ends 60 degrees further on.
		play("wait 200");
		Assert.Equal(120, GameObject.Find("camera").transform.rotation.yaw, 0.1);
		Assert.Equal(platform + 60, GameObject.Find("platform").transform.rotation.yaw, 0.1);
		play("click select_btn");
		Assert.Equal(3, Game.saves.selected_car);
		Assert.Equal("level_selection", Application.loadedLevelName);
	}

	[Fact]
	public void J5_the_level_switches_on_the_chosen_car()
	{
		Game.start();
		play("click play_btn", "click select_btn", "click next_btn", "click select_btn", "click btn1");
		Assert.NotNull(GameObject.Find("car2"));
		Assert.NotNull(GameObject.Find("cam2"));
		// Find skips inactive objects, so null here means car1 and cam1 stayed switched off.
		Assert.Null(GameObject.Find("car1"));
		Assert.Null(GameObject.Find("cam1"));
	}

	[Fact]
	public void J6_high_mode_counts_the_score_down_in_four_digits()
	{
		Game.start();
		play("click play_btn", "click btn1");
		// Set after the level's Start has run, so the 26 frames, 0.52 s of game time, count down
		// from this value.
		script<score_counter>("level").timer = 4322.5f;
		play("wait 26");
		Assert.Equal("32outline_1 32outline_2 32outline_3 32outline_4", sprites("num_1", "num_2", "num_3", "num_4"));
	}

	[Fact]
	public void J7_finishing_the_newest_level_unlocks_the_next_and_files_the_score()
	{
		Game.start();
		// Ten frames from the timer's 1000 leave the score above 990, and finishing the newest
		// level raises lvl_num from 1 to 2.
		play("click play_btn", "click btn1", "wait 10", "finish");
		Assert.Equal(2, PlayerPrefs.GetInt("lvl_num"));
		Assert.Equal(script<score_counter>("level").current_score, PlayerPrefs.GetInt("lvl_1"));
		Assert.True(PlayerPrefs.GetInt("lvl_1") > 990);
	}

	[Fact]
	public void J8_level_panel_resets_quits_and_goes_on_to_the_next_level()
	{
		start_at(16);
		// next_btn before the level is finished keeps level16, and reset reloads it with the timer
		// back at 1000 and the panel hidden.
		play("click play_btn", "click btn16", "wait 50", "click next_btn", "click reset_btn");
		Assert.Equal("level16", Application.loadedLevelName);
		Assert.Equal(1000, script<score_counter>("level").timer, 0.1);
		Assert.Equal("NONE NONE", sprites("next_s", "level_comp"));
		play("finish");
		Assert.Equal("more_btn next_btn select_level_btn level_complete back", sprites("more_s", "next_s", "select_s", "level_comp", "back_s"));
		play("click next_btn");
		Assert.Equal("level17", Application.loadedLevelName);
		Assert.Equal(17, Game.saves.current_lvl);
		play("finish", "click quit_btn");
		Assert.Equal("menu", Application.loadedLevelName);
		// Reopening level17 after quitting shows its panel hidden again.
		play("click play_btn", "click btn17");
		Assert.Equal("NONE NONE", sprites("next_s", "level_comp"));
	}

	[Fact]
	public void J9_the_wheel_turns_with_the_finger_and_back_when_lifted()
	{
		Game.start();
		// Against the wheel centre (215, 215), the touch starts at offset (85, 0) and moves to
		// (60, -60), which is 45 degrees. rotateAngle is that turn over 70.
		play("click play_btn", "click btn1", "touch began 300 215", "touch moved 275 155");
		RotatableGuiItem wheel = script<RotatableGuiItem>("wheel");
		Assert.Equal(45, GUI.drawn[0].turn, 0.1);
		Assert.Equal(45 / 70f, wheel.rotateAngle, 0.01);
		play("touch ended 275 155");
		Assert.Equal(0, GUI.drawn[0].turn, 0.1);
		Assert.Equal(0, wheel.rotateAngle);
		// Lifting the finger far outside the wheel, at (700, 600), resets the turn just as lifting
		// on it does.
		play("touch began 300 215", "touch moved 275 155", "touch ended 700 600");
		Assert.Equal(0, GUI.drawn[0].turn, 0.1);
		Assert.Equal(0, wheel.rotateAngle);
	}

	[Fact]
	public void replaying_an_older_level_unlocks_nothing()
	{
		start_at(3);
		play("click play_btn", "click btn1", "finish");
		// Finishing level 1 while lvl_num is 3 leaves lvl_num at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("lvl_num"));
	}

	[Fact]
	public void relax_mode_shows_no_score_and_files_none()
	{
		// A stored score of 500 must survive a relax run, while lvl_num still advances.
		PlayerPrefs.SetInt("lvl_1", 500);
		start_at(1);
		play("click relax_btn", "click play_btn", "click btn1", "wait 10");
		Assert.Equal("NONE NONE NONE NONE", sprites("num_1", "num_2", "num_3", "num_4"));
		play("finish");
		Assert.Equal(2, PlayerPrefs.GetInt("lvl_num"));
		Assert.Equal(500, PlayerPrefs.GetInt("lvl_1"));
	}

	[Fact]
	public void the_last_level_shows_game_complete_and_no_next_level()
	{
		start_at(20);
		play("click play_btn", "click btn20", "finish");
		Assert.Equal("NONE game_complete", sprites("next_s", "level_comp"));
		// On the last level next_btn stays on level20, and more_btn still opens the store.
		play("click next_btn", "click more_btn");
		Assert.Equal("level20", Application.loadedLevelName);
		Assert.Contains("OpenURL market://", output.ToString());
		play("click select_btn");
		Assert.Equal("level_selection", Application.loadedLevelName);
	}

	[Fact]
	public void the_wheel_ignores_a_turn_past_70_degrees_and_eases_back_when_let_go()
	{
		Game.start();
		// The last move, to offset (0, 85), is 90 degrees from the start, past 70, so the drawn
		// turn stays at 45 while SrotateAngle goes below -1.
		play("click play_btn", "click btn1", "touch began 300 215", "touch moved 275 155", "touch moved 215 300");
		RotatableGuiItem wheel = script<RotatableGuiItem>("wheel");
		Assert.Equal(45, GUI.drawn[0].turn, 0.1);
		Assert.True(wheel.SrotateAngle < -1);
		// After release, five frames bring SrotateAngle back to 0.
		play("touch ended 215 300", "wait 5");
		Assert.Equal(0, wheel.SrotateAngle);
	}
}
