// The host's part: builds each scene's objects as the Unity scenes would, with blank placeholder textures, skins and clips.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Each builder runs inside Engine.Load while Engine.building is true, so AddComponent
		// holds back Awake until the whole scene exists, and fields set here, such as logo, are
		// already in place when Awake runs.
		Engine.AddScene(0, "Splash1", () => new GameObject("Splash").AddComponent<SplashScene1Script>().logo = Blank("logo1"));
		Engine.AddScene(1, "Splash2", () => new GameObject("Splash").AddComponent<SplashScene2Script>().logo = Blank("logo2"));
		Engine.AddScene(2, "Menu", Menu);
		Engine.AddScene(3, "Game", Game);
		// The store's contents are not part of these sources
		Engine.AddScene(4, "Store", () => { });
	}

	static Texture2D Blank(string name)
	{
		// The name is what GUI.DrawTexture records, so the screen shows e.g. "texture ... logo1"
		// instead of "none".
		return new Texture2D { name = name };
	}

	static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		GameObject o = new GameObject(name);
		// The parent is set first, so the position given is local to the parent.
		o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static Collider Box(GameObject o, float width, float height, float length, bool isTrigger)
	{
		// The size goes into localScale; the Transform stub does not pass a parent's scale to
		// children, so children keep their unscaled local positions.
		o.transform.localScale = new Vector3(width, height, length);
		Collider box = o.AddComponent<Collider>();
		box.isTrigger = isTrigger;
		return box;
	}

	static void Menu()
	{
		GameObject manager = new GameObject("MenuManager");
		MenuManagerScript menu = manager.AddComponent<MenuManagerScript>();
		manager.AddComponent<AudioSource>();
		GameObject data = new GameObject("PlayerDataManager");
		// The data manager and the menu get separate arrays of 32 scores, one per map slot.
		data.AddComponent<PlayerDataManagerScript>().mapScores = new float[32];
		menu.playerDataManager = data;
		menu.mapScores = new float[32];
		menu.myGUI = new GUISkin();
		menu.myGUI2 = new GUISkin();
		menu.panel1 = Blank("panel1");
		menu.hoverarrowleft = Blank("hoverarrowleft");
		menu.hoverarrowright = Blank("hoverarrowright");
		menu.storeButton = Blank("storeButton");
		menu.backgroundTex = Blank("background");
	}

	static void Game()
	{
		GameObject manager = new GameObject("GameManager");
		GameManagerScript game = manager.AddComponent<GameManagerScript>();
		manager.AddComponent<AudioSource>();
		game.mapPoint = new GameObject("MapPoint").transform;
		// Map() is called once, so all 32 entries hold the same prefab object.
		game.maps = Enumerable.Repeat(Map(), 32).ToArray();
		game.panel1 = Blank("panel1");
		game.panel2 = Blank("panel2");
		game.panel3 = Blank("panel3");
		game.myGUI = new GUISkin();

		// GUITexture positions are fractions of the screen: the pedals are centred at 0.9 and 0.75
		// of the width and 0.15 of the height.
		PedalButton("GasButton", 0.9f);
		PedalButton("BrakeButton", 0.75f);

		GameObject car = new GameObject("Car");
		// GameObject.FindWithTag("Player") returns this car while it is active.
		car.tag = "Player";
		car.transform.position = new Vector3(0, 1, 0);
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		// The car's box is 3 by 1 by 5; the wheels below keep their unscaled local offsets of ±1
		// on x and ±1.5 on z.
		Box(car, 3, 1, 5, false);
		CarControlScript control = car.AddComponent<CarControlScript>();
		control.wheelTexture = Blank("wheel");
		// Each call fills two fields: the return value gives the wheel's mesh transform and the
		// out argument its WheelCollider.
		control.FL = Wheel(car, "FL", -1, 1.5f, out control.FLC);
		control.FR = Wheel(car, "FR", 1, 1.5f, out control.FRC);
		control.RL = Wheel(car, "RL", -1, -1.5f, out control.RLC);
		control.RR = Wheel(car, "RR", 1, -1.5f, out control.RRC);

		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<CameraScript>();
	}

	static void PedalButton(string name, float x)
	{
		GameObject button = new GameObject(name);
		button.transform.position = new Vector3(x, 0.15f, 0);
		button.AddComponent<GUITexture>();
		button.AddComponent<GUIAlignScript>();
	}

	// The wheel's mesh, turned by its WheelCollider, which sits on a child of its own
	static Transform Wheel(GameObject car, string name, float x, float z, out WheelCollider wheel)
	{
		// Collider and mesh are siblings under the car at the same local point, e.g. FL at (-1,
		// -0.3, 1.5); the mesh's WheelRotateScript holds the collider.
		wheel = Child(car, name + "C", x, -0.3f, z).AddComponent<WheelCollider>();
		wheel.radius = 0.5f;
		wheel.suspensionDistance = 0.3f;
		GameObject mesh = Child(car, name, x, -0.3f, z);
		mesh.AddComponent<WheelRotateScript>().myCollider = wheel;
		return mesh.transform;
	}

	// One layout serves all 32 maps
	static GameObject Map()
	{
		GameObject map = new GameObject("Map");
		// A 1000 by 1000 slab, one unit thick, centred at y -0.5 and tagged "Terrain".
		Box(Child(map, "Terrain", 0, -0.5f, 0), 1000, 1, 1000, false).gameObject.tag = "Terrain";

		GameObject finish = Child(map, "FinishPoint", 0, 1, 300);
		// A trigger box 300 units ahead along z.
		Box(finish, 20, 10, 5, true);
		finish.AddComponent<FinishPointScript>();
		finish.AddComponent<AudioSource>();

		string[] fruit = { "Watermelon", "Melon", "Coconut", "Tomato", "Orange" };
		for (int i = 0; i < fruit.Length; i++)
		{
			// x = i * 0.5 - 1 puts the five fruit in a row at -1, -0.5, 0, 0.5 and 1, at height 2.
			GameObject f = Child(map, fruit[i], i * 0.5f - 1, 2, 0);
			Box(f, 0.4f, 0.4f, 0.4f, false);
			f.AddComponent<Rigidbody>();
			f.AddComponent<AudioSource>();
			f.AddComponent<FruitScript>();
		}

		GameObject explosive = Child(map, "Explosive", 10, 1, 60);
		Box(explosive, 2, 2, 2, true);
		explosive.AddComponent<Renderer>();
		explosive.AddComponent<AudioSource>();
		// Engine.Prefab takes the Explosion object out of the scene, so it only appears in copies.
		explosive.AddComponent<ExplosiveScript>().explosionIns = Engine.Prefab(new GameObject("Explosion"));

		// A 2000 by 2000 trigger lying 30 units below the terrain.
		Box(Child(map, "Respawn", 0, -30, 0), 2000, 10, 2000, true).gameObject.AddComponent<RespawnScript>();
		// The map and all its children leave Engine.objects, so Load sends them no Awake;
		// Object.Instantiate runs Awake on each copy instead.
		return Engine.Prefab(map);
	}
}
