using System.Reflection;
using UnityEngine;

// The game's scenes, built as the Inspector would hold them. Cameras are orthographic with
// orthographicSize 6 on an 800x600 screen: 50 pixels a world unit, the screen's centre at (400, 300).
public static class Scenes {

	public static void Register () {
		Host.Register("TitleScene", Title);
		Host.Register("StageSelectScene", StageSelect);
		Host.Register("StaffRollScene", StaffRoll);
		for (int i = 1; i <= 3; i++) Host.Register("Stage" + i + "Scene", Stage);
		Host.Register("Rezalt_Stage", Rezalt);
	}

	static void Title () {
		Common("Title", new Vector3(0, 0, -10), Quaternion.identity);
		Title title = new GameObject("Title").AddComponent<Title>();
		Set(title, "ADDITION", 2f, "WAIT", 1f, "DECREASE", 9f, "INTERVAL", 0.5f);
		foreach (string name in new[] { "TeamLogo", "BackPic", "TitleLogo" }) Sprite(name, 0, 1, 8, 3).transform.parent = title.transform;
		Button("PressStart", 0, -3, 4, 1).transform.parent = title.transform;
	}

	static void StageSelect () {
		Common("StageSelect", new Vector3(0, 0, -10), Quaternion.identity);
		Set(new GameObject("StageSelect").AddComponent<StageSelect>(), "MINPAGE", 0f, "MAXPAGE", 2f, "MOVESPEED", 30f);
		Sprite("LeftArrow", -7, 0, 1.5f, 2);
		Sprite("RightArrow", 7, 0, 1.5f, 2);
		for (int page = 0; page < 3; page++) {
			// Here a child does not follow the camera, so the arrows' colliders stand on every page.
			Make("LeftCollider", new Vector3(page * 15 - 7, 0, 0), new Vector3(1.5f, 2, 1)).AddComponent<Collider2D>();
			Make("RightCollider", new Vector3(page * 15 + 7, 0, 0), new Vector3(1.5f, 2, 1)).AddComponent<Collider2D>();
			Button("Stage" + (page + 1), page * 15, 1, 4, 2).AddComponent<StageSelecter>().Stage = page + 1;
		}
		Button("StaffRoll", 0, -4, 4, 1);
	}

	static void StaffRoll () {
		Common("StaffRoll", new Vector3(0, 0, -10), Quaternion.identity);
		new GameObject("StaffRoll").AddComponent<StaffRoll>();
	}

	// Seen from above: screen x is world x, screen y is world z.
	static void Stage () {
		Common("Stage", new Vector3(0, 20, 0), Quaternion.Euler(new Vector3(90, 0, 0)));
		Box("Floor", new Vector3(0, -0.05f, 0), new Vector3(16, 0.1f, 12));
		GameObject gauge = Make("LifeGauge", new Vector3(0, 1, 5.5f), new Vector3(6, 0.1f, 0.3f));
		LifeGauge life = gauge.AddComponent<LifeGauge>();
		life.icon_danger = Make("IconDanger", new Vector3(-3.5f, 1, 5.5f), new Vector3(0.5f, 0.1f, 0.5f));
		life.icon_dead = Make("IconDead", new Vector3(-3.5f, 1, 5.5f), new Vector3(0.5f, 0.1f, 0.5f));

		GameObject scythe = Box("Scythe", Vector3.zero, new Vector3(0.3f, 0.1f, 0.3f));
		scythe.AddComponent<Scythe>().movSpd = 4;
		scythe.AddComponent<Rigidbody>();
		new GameObject("Model").transform.parent = scythe.transform;
		scythe.SetActive(false);

		GameObject player = Box("Player", new Vector3(-6, 0.1f, -4), new Vector3(0.5f, 0.1f, 0.5f));
		Set(player.AddComponent<Character_Move>(), "SPEED", 3f);
		player.AddComponent<PrayerPosition>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<ScytheShoot>().ScytheObj = scythe;
		Box("Block", new Vector3(-3, 0.5f, -4), new Vector3(0.5f, 1, 2)).tag = "Block";
		Box("Human", new Vector3(6, 0.5f, 4), Vector3.one).tag = "Human";

		Lamp<LightOrLamp>("Lamp", -2, 2, 0, gauge).LightRadius = 1.5f;
		GameObject lampSwitch = Box("Switch", new Vector3(-4, 0.5f, 2), Vector3.one);
		lampSwitch.AddComponent<Renderer>();
		lampSwitch.AddComponent<LightSwicth>();
		LightTimerSwitch timer = Lamp<LightTimerSwitch>("TimerLight", 2, -4, 1, gauge);
		timer.timerMode = LightTimerSwitch.TimerMode.LOOP;
		timer.Interval = 100;
		Lamp<LightPatrol>("PatrolLight", 3, 0, 2, gauge).Route = new LightPatrol.PatrolRoute { point = new[] { new Vector2(3, 0), new Vector2(3, -3), new Vector2(6, -3) } };
		Lamp<LightHoming>("HomingLight", 7, -5, 3, gauge).movSpd = 0.5f;
	}

	static void Rezalt () {
		Common("Rezalt", new Vector3(0, 0, -10), Quaternion.identity);
		new GameObject("RezaText").AddComponent<Reza_Text>();
		GameObject clear = Sprite("Clear", 0, 2, 6, 2), failed = Sprite("Failed", 0, 2, 6, 2);
		string[] names = { "Retry", "Back" };
		for (int num = 0; num < 2; num++) {
			RezaltSelect select = Button(names[num], num * 8 - 4, -3, 4, 1).AddComponent<RezaltSelect>();
			Set(select, "num", num);
			select.clear = clear;
			select.failed = failed;
		}
	}

	// Every scene: a camera, the fade and the sound managers, and its own BGM.
	static void Common (string track, Vector3 cameraAt, Quaternion cameraRotation) {
		Camera camera = Make("Main Camera", cameraAt, Vector3.one).AddComponent<Camera>();
		camera.orthographicSize = 6;
		camera.transform.rotation = cameraRotation;
		GameObject manager = new GameObject("Manager");
		manager.AddComponent<FadeManager>();
		manager.AddComponent<AudioSource>();
		Set(manager.AddComponent<AudioManager>(), "BGMList", Clips("Title", "StageSelect", "StaffRoll", "Stage", "Rezalt"), "SEList", Clips("Select", "HitHuman"));
		Set(new GameObject("BGM").AddComponent<BGM>(), "BGMName", track);
	}

	// Placeholder clips: a name each.
	static AudioClip[] Clips (params string[] names) {
		return System.Array.ConvertAll(names, name => new AudioClip(name));
	}

	static T Lamp<T> (string name, float x, float z, int id, GameObject gauge) where T : LightOrLamp, new() {
		GameObject g = Make(name, new Vector3(x, 2, z), Vector3.one);
		g.AddComponent<Light>();
		T lamp = g.AddComponent<T>();
		lamp.LightingID = id;
		lamp.HP = gauge;
		return lamp;
	}

	static GameObject Make (string name, Vector3 position, Vector3 scale) {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		g.transform.localScale = scale;
		return g;
	}

	static GameObject Box (string name, Vector3 position, Vector3 scale) {
		GameObject g = Make(name, position, scale);
		g.AddComponent<BoxCollider>();
		return g;
	}

	static GameObject Sprite (string name, float x, float y, float width, float height) {
		GameObject g = Make(name, new Vector3(x, y, 0), new Vector3(width, height, 1));
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static GameObject Button (string name, float x, float y, float width, float height) {
		GameObject g = Sprite(name, x, y, width, height);
		g.AddComponent<Collider2D>();
		return g;
	}

	// Private [SerializeField] fields, set as Unity's serializer does: name, value, name, value...
	static void Set (object script, params object[] fields) {
		for (int i = 0; i < fields.Length; i += 2)
			script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
	}
}
