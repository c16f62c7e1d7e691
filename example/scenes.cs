/*
 * Builds the menu or the mission scene in code: make creates each GameObject at a given point or
 * the origin, optionally under a parent, and hidden also switches it off at once. Components are
 * added and their public fields are filled with the objects they refer to, so an object must exist
 * before any field that holds it is set. load hands one of the two builder methods to
 * scene_host.load_scene, and after the mission has loaded it sends spawn id 0 to the roamer.
 * make_soldier, make_animated and make_tower_attack hold the setup that several enemies repeat.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code as a scene file would hold them: one object for each part that a
/// job needs, wired as the editor would wire them. Prefabs wait under an inactive holder.
/// </summary>
public static class scenes
{
	/// <summary>
	/// Any name other than "menu" loads the mission, so a mistyped name still builds the mission
	/// scene.
	/// </summary>
	public static void load (string name)
	{
		if (name == "menu") {
			scene_host.load_scene (menu);
		} else {
			scene_host.load_scene (mission);
			// What the spawner of the roaming soldier sends it right after making it.
			scene_host.find ("roamer").SendMessage ("my_spawn_id", 0);
		}
	}

	/// <summary>
	/// Objects that several fields share, such as level_selection, not_enough_coins and sparks, are
	/// made first so they can be handed out further down.
	/// </summary>
	static void menu ()
	{
		make ("game_data", null).AddComponent<game_data> ();
		GameObject cam = make ("main_camera", null);
		// Camera.main finds this camera only by the MainCamera tag, and only while it is active
		// and enabled.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		GameObject coins = make ("coins", null);
		coins.AddComponent<Text> ();
		// show_values writes into the Text on its own object, so both components go on coins.
		coins.AddComponent<show_values> ();
		make ("links", null).AddComponent<links> ();
		// level_selection starts hidden, and both tutorial_main_menu and weapon_selection hold it.
		GameObject level_selection = hidden ("level_selection", null);
		level_selection.AddComponent<ScrollRect> ();
		GameObject weapon_scroll = make ("weapon_scroll", null);
		weapon_scroll.AddComponent<ScrollRect> ();
		// One not_enough_coins object is shared by weapon_selection and by every inventory button.
		GameObject not_enough_coins = hidden ("not_enough_coins", null);
		GameObject loading_panel = hidden ("loading_panel", null);
		GameObject sparks = make ("sparks", null);

		GameObject tut = make ("tutorial", null);
		tutorial_main_menu t = tut.AddComponent<tutorial_main_menu> ();
		t.level_selection_obj = level_selection;
		t.weapon_scroll = weapon_scroll;
		// Every tutorial panel is a child of tut and starts hidden.
		t.level_selection_panel = hidden ("level_selection_panel", tut);
		t.setting_panel_tut = hidden ("setting_panel_tut", tut);
		t.settings_back_tut = hidden ("settings_back_tut", tut);
		t.store_panel = hidden ("store_panel", tut);
		t.store_back_btn = hidden ("store_back_btn", tut);
		t.in_app_panel = hidden ("in_app_panel", tut);
		t.in_app_back_btn = hidden ("in_app_back_btn", tut);
		t.play_btn_tut = hidden ("play_btn_tut", tut);
		t.weapon_back_btn = hidden ("weapon_back_btn", tut);
		t.upgrade = hidden ("upgrade", tut);
		t.mission_panel = hidden ("mission_panel", tut);
		t.level_one_panel = hidden ("level_one_panel", tut);
		t.level_two_panel = hidden ("level_two_panel", tut);

		GameObject selection = make ("weapon_selection", null);
		GameObject upgrade_panel = hidden ("Weapon_Upgrade_panel", null);
		// The upgrade panel starts hidden, so its guns and their inventory buttons are inactive in
		// the hierarchy until the panel is switched on.
		weapons_upgrade upgrade = upgrade_panel.AddComponent<weapons_upgrade> ();
		upgrade.main_script_obj = tut;
		upgrade.sparks_particles = sparks;
		upgrade.weapons_selection_panel = selection;
		upgrade.guns = new GameObject[4];
		for (int n = 0; n < 4; n++) {
			upgrade.guns [n] = make ("upgrade_gun_" + n, upgrade_panel);
			// Gun 0 gets no upgrade buttons, while guns 1 to 3 each get three, one per stat, named
			// like damage_2.
			if (n > 0) {
				foreach (string stat in new string[] { "clipsize", "damage", "zoom" })
					make_inventory (stat, n, upgrade.guns [n], not_enough_coins);
			}
		}

		weapon_selection w = selection.AddComponent<weapon_selection> ();
		w.tut_obj = tut;
		w.level_sel_panel = level_selection;
		w.not_enough_coinobj = not_enough_coins;
		w.weapons_upgrade_panel = upgrade_panel;
		w.loading_panel = loading_panel;
		w.guns = new GameObject[4];
		// Each selection gun carries its own slot, 0 to 3, in this_weapon_no, together with locked
		// and unlocked children.
		for (int n = 0; n < 4; n++) {
			w.guns [n] = make ("gun_" + n, selection);
			guns look = w.guns [n].AddComponent<guns> ();
			look.this_weapon_no = n;
			look.locked_obj = make ("gun_" + n + "_locked", w.guns [n]);
			look.unlocked_obj = make ("gun_" + n + "_unlocked", w.guns [n]);
		}
		// Only guns 2 and 3 get price labels, 200 and 500, and the labels are children of the
		// selection object rather than of the guns.
		make ("price_2", selection).AddComponent<Text> ().text = "200";
		make ("price_3", selection).AddComponent<Text> ().text = "500";

		// The two can_enable objects differ only by which flag is set.
		make ("remove_ads_button", null).AddComponent<can_enable> ().is_remove_button = true;
		make ("more_games_button", null).AddComponent<can_enable> ().is_ignour_remove_ad = true;
	}

	/// <summary>
	/// Builds one upgrade button for a stat of a weapon. The button is its own only entry in
	/// buttons, and its price text and bar are children named after it, such as damage_2_price.
	/// Every stat of every weapon gets the same four prices.
	/// </summary>
	static void make_inventory (string stat, int weapon, GameObject parent, GameObject not_enough_coins)
	{
		GameObject g = make (stat + "_" + weapon, parent);
		g.AddComponent<Button> ();
		inventory i = g.AddComponent<inventory> ();
		i.inventory_name = stat;
		i.weapon_number = weapon;
		i.buttons = new GameObject[] { g };
		i.not_enough_coinobj = not_enough_coins;
		i.upgrade_prices = new int[] { 0, 100, 200, 300 };
		i.upgrade_price_text = make (g.name + "_price", g).AddComponent<Text> ();
		i.bar_image = make (g.name + "_bar", g).AddComponent<Image> ();
	}

	/// <summary>
	/// Many objects here are only tagged and are not wired into any field.
	/// </summary>
	static void mission ()
	{
		GameObject cam = make ("main_camera", null, 0, 1, 0);
		cam.tag = "MainCamera";
		Camera camera = cam.AddComponent<Camera> ();
		cam.AddComponent<Camera_Zoom> ();
		MouseLook mouse_look = cam.AddComponent<MouseLook> ();
		GameObject player = make ("player", null, 0, 1, 0);
		player.tag = "first_person";
		// The two heli points sit one unit to either side of the player, at (1, 1, 0) and (-1, 1,
		// 0).
		player.AddComponent<player_damage_controller> ().pos_to_shoot_heli = new Transform[] { make ("heli_point_1", player, 1, 1, 0).transform, make ("heli_point_2", player, -1, 1, 0).transform };
		make ("player_cam", null, 0, 1, 0).tag = "first_person_cam";
		// The heli object carries the Player tag, while the player object is tagged first_person.
		make ("heli", null, 0, 1, 0).tag = "Player";
		GameObject gui = make ("ingamegui", null);
		gui.tag = "ingamegui";
		gui.AddComponent<Text> ();
		// update_soldier_killed writes into the Text added just before.
		gui.AddComponent<InGameGUI> ();

		GameObject tut = make ("tutorial", null);
		tutorial t = tut.AddComponent<tutorial> ();
		t.main_camera = camera;
		t.mouse_look_script = mouse_look;
		t.destroy_tank = hidden ("tank", null);
		t.camera_move = hidden ("camera_move", tut);
		t.zoom_btn_tut = hidden ("zoom_btn_tut", tut);
		t.zoom_slider_tut = hidden ("zoom_slider_tut", tut);
		t.aim_to_soldier = hidden ("aim_to_soldier", tut);
		t.shoot_btn_tut = hidden ("shoot_btn_tut", tut);
		t.airstrike_tut = hidden ("airstrike_tut", tut);
		t.medic_tut = hidden ("medic_tut", tut);

		GameObject dest = make ("dest_pos", null);
		dest.tag = "dest_pos";
		dest_positions d = dest.AddComponent<dest_positions> ();
		// The two run points fill dest_pos and also form the single route in array_class_of_trans,
		// which holds that same array.
		d.dest_pos = new Transform[] { make ("run_point_1", dest, 20, 0, 45).transform, make ("run_point_2", dest, 20, 0, 50).transform };
		d.array_class_of_trans = new class_of_trans[] { new class_of_trans { trasn = d.dest_pos } };
		GameObject dest_active = make ("dest_pos_active", null);
		dest_active.tag = "dest_pos_active";
		dest_active.AddComponent<dest_positions> ().array_class_of_trans = new class_of_trans[] { new class_of_trans { trasn = new Transform[] { make ("active_point", dest_active, 10, 0, 25).transform } } };
		GameObject wandering = make ("wandering_pos", null);
		wandering.tag = "wandering_pos";
		// The only wandering route is entry 0, which matches the spawn id 0 that load sends the
		// roamer.
		wandering.AddComponent<array_class_of_trans> ().class_of_trans_array = new class_of_trans[] { new class_of_trans { trasn = new Transform[] { make ("walk_point_1", wandering, 20, 0, 70).transform, make ("walk_point_2", wandering, 25, 0, 70).transform } } };
		GameObject env = make ("env", null);
		env.tag = "env";
		env.AddComponent<array_start_pos> ();
		GameObject alarm = make ("alarm_manager", null);
		alarm.tag = "alarm_manager";
		alarm.AddComponent<enemy_alarm_manager> ();
		GameObject targets = make ("target_manager", null);
		targets.tag = "target_manager_for_enemy";
		// give_me_pos_to_shoot returns one of these two points at random.
		targets.AddComponent<target_manager> ().pos_to_shoot = new Transform[] { make ("shoot_at_1", targets, 3, 0, 5).transform, make ("shoot_at_2", targets, -3, 0, 5).transform };
		make ("identifying_bar", null).tag = "identifying_controller";

		// The holder is off, so the bullet, blood and passenger made under it are inactive in the
		// hierarchy and get no messages; scripts hold them as prefab fields.
		GameObject prefabs = hidden ("prefabs", null);
		GameObject enemy_bullet = make ("enemy_bullet", prefabs);
		enemy_bullet.AddComponent<enemy_bullet_mover> ();
		GameObject blood = make ("blood", prefabs);
		GameObject passenger = make ("passenger", prefabs);

		GameObject soldier = make_soldier ("soldier", 0, 1, 10, enemy_bullet, blood);
		soldier.AddComponent<enemy_movement2> ();
		// A sphere collider is the only kind that Physics.Raycast tests, so this plain soldier can
		// be hit, while the paratrooper has none.
		soldier.AddComponent<SphereCollider> ().radius = 1f;
		GameObject para = make_soldier ("paratrooper", 8, 1, 20, enemy_bullet, blood);
		enemy_controller p = para.GetComponent<enemy_controller> ();
		p.is_paratrooper = true;
		// The parachute hangs two units above the paratrooper, whose Rigidbody is made kinematic
		// and has gravity turned off.
		p.parachute_obj = make ("parachute", para, 8, 3, 20);
		para.GetComponent<Rigidbody> ().isKinematic = true;
		para.GetComponent<Rigidbody> ().useGravity = false;

		// The roamer has its own attack and also a tower attack, and both start disabled.
		GameObject roamer = make_animated ("roamer", 20, 0, 40);
		roamer.AddComponent<enemy_movement_tower_island> ().anim_controller = roamer.GetComponent<Animator> ();
		enemy_attacking_1 a = roamer.AddComponent<enemy_attacking_1> ();
		a.anim_controller = roamer.GetComponent<Animator> ();
		a.bullet_prefab = enemy_bullet;
		a.bullet_fire_pos = make ("roamer_fire_pos", roamer, 20, 1, 40).transform;
		a.muzzle = hidden ("roamer_muzzle", roamer).transform;
		a.enabled = false;
		make_tower_attack (roamer, enemy_bullet, a.bullet_fire_pos, a.muzzle);

		GameObject active = make_animated ("active_soldier", 10, 0, 20);
		enemy_attacking_active_sol s = active.AddComponent<enemy_attacking_active_sol> ();
		s.anim_controller = active.GetComponent<Animator> ();
		s.bullet_prefab = enemy_bullet;
		// The active soldier already holds spawn id 0 and its attack stays enabled, unlike the
		// roamer's.
		s.my_spawn_id_is = 0;

		GameObject guard = make_animated ("tower_guard", -10, 5, 30);
		enemy_movement_tower m = guard.AddComponent<enemy_movement_tower> ();
		m.anim_controller = guard.GetComponent<Animator> ();
		// The guard's two patrol points are top-level objects two units ahead of it on z.
		m.pos_to_move = new Transform[] { make ("tower_point_1", null, -10, 5, 32).transform, make ("tower_point_2", null, -12, 5, 32).transform };
		make_tower_attack (guard, enemy_bullet, make ("tower_guard_fire_pos", guard, -10, 6, 30).transform, hidden ("tower_guard_muzzle", guard).transform);

		GameObject target = make ("target", null, 0, 0, 50);
		target.AddComponent<enemy_damage> ();
		identity_shower shower = target.AddComponent<identity_shower> ();
		shower.target_is_high = true;
		// Both arrows start hidden under the target.
		shower.tex_for_high = hidden ("arrow_high", target);
		shower.tex_for_low = hidden ("arrow_low", target);

		GameObject car = make ("car", null, -30, 0, 60);
		moving_car_script c = car.AddComponent<moving_car_script> ();
		// car_stop lies ten units along x from the car; both passenger entries use the one
		// passenger prefab, one for each door.
		c.target_transform = make ("car_stop", null, -20, 0, 60).transform;
		c.gentleman_prefab = new GameObject[] { passenger, passenger };
		c.pos_to_gen_gentle_man = new Transform[] { make ("car_door_1", car, -29, 0, 61).transform, make ("car_door_2", car, -29, 0, 59).transform };
		c.spwan_gentle_man_agent_info = 2;

		GameObject bullet = make ("bullet", null, 0, -5, 2);
		bullet.tag = "Bullet";
		bullet.AddComponent<SphereCollider> ().radius = 0.1f;
		// This Damage is the int field inherited from damage_base, set to 60 for this bullet.
		bullet.AddComponent<Damage> ().Damage = 60;
	}

	/// <summary>
	/// A soldier of enemy_controller with its legacy animation clips, in the order that the
	/// script reads them: 4 death, 5 shooting, 6 explosion death, 7 the first clip.
	/// </summary>
	static GameObject make_soldier (string name, float x, float y, float z, GameObject enemy_bullet, GameObject blood)
	{
		GameObject g = make (name, null, x, y, z);
		g.tag = "enemy_soldier";
		g.AddComponent<Rigidbody> ();
		Animation anim = g.AddComponent<Animation> ();
		enemy_controller e = g.AddComponent<enemy_controller> ();
		// lengths pairs with the names by index: death and explosion_death last 1.5 s, hit and
		// shoot last 0.5 s, and the rest last 1 s.
		e.animations = new string[] { "walk", "run", "aim", "hit", "death", "shoot", "explosion_death", "idle" };
		float[] lengths = { 1f, 1f, 1f, 0.5f, 1.5f, 0.5f, 1.5f, 1f };
		for (int i = 0; i < lengths.Length; i++)
			anim.AddClip (new AnimationClip { name = e.animations [i], length = lengths [i] }, e.animations [i]);
		e.anim = anim;
		e.bullet_prefab = enemy_bullet;
		e.blood_prefab = blood;
		// The fire, blood and health points are children placed 0.5, 1 and 2 units above the
		// soldier.
		e.bullet_fire_pos = make (name + "_fire_pos", g, x, y + 0.5f, z).transform;
		e.blood_ins_pos = make (name + "_blood_pos", g, x, y + 1f, z).transform;
		e.health_dis_contrl = make (name + "_health", g, x, y + 2f, z);
		return g;
	}

	/// <summary>
	/// Animator enemies share the enemy_soldier tag with the legacy-animation soldiers, so a search
	/// by that tag finds both kinds.
	/// </summary>
	static GameObject make_animated (string name, float x, float y, float z)
	{
		GameObject g = make (name, null, x, y, z);
		g.tag = "enemy_soldier";
		g.AddComponent<Animator> ();
		return g;
	}

	/// <summary>
	/// The tower attack, switched off until a patrol hands over to it, with two cover points.
	/// </summary>
	static void make_tower_attack (GameObject g, GameObject enemy_bullet, Transform fire_pos, Transform muzzle)
	{
		enemy_attacking_tower a = g.AddComponent<enemy_attacking_tower> ();
		a.anim_controller = g.GetComponent<Animator> ();
		a.bullet_prefab = enemy_bullet;
		a.bullet_fire_pos = fire_pos;
		a.muzzle = muzzle;
		Vector3 p = g.transform.position;
		// The cover points lie two units to either side on x and have no parent: the guard at
		// (-10, 5, 30) gets (-8, 5, 30) and (-12, 5, 30).
		a.shoot_point = new Transform[] { make (g.name + "_cover_1", null, p.x + 2, p.y, p.z).transform, make (g.name + "_cover_2", null, p.x - 2, p.y, p.z).transform };
		a.enabled = false;
	}

	/// <summary>
	/// Without coordinates, an object starts at the origin.
	/// </summary>
	static GameObject make (string name, GameObject parent)
	{
		return make (name, parent, 0, 0, 0);
	}

	static GameObject make (string name, GameObject parent, float x, float y, float z)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		// With a null parent, the object stays at the top level.
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Children made under a hidden object later are inactive in the hierarchy as well.
	/// </summary>
	static GameObject hidden (string name, GameObject parent)
	{
		GameObject g = make (name, parent);
		g.SetActive (false);
		return g;
	}
}
