// What the scene files would hold: each builder makes a scene's objects, components, inspector values,
// prefabs and blank placeholder textures.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Engine.Load looks scene names up in this table, so Register must run before it. A name
		// missing here is only logged by Load.
		Engine.Scenes["startScene"] = StartScene;
		Engine.Scenes["gameScene"] = GameScene;
		Engine.Scenes["lines"] = Lines;
		Engine.Scenes["snooker"] = Snooker;
		Engine.Scenes["chamboultou"] = Chamboultou;
		Engine.Scenes["car"] = Car;
	}

	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null)
	{
		// The parent is set before the position, so x, y and z are taken in the parent's space:
		// RoueAv at (0, -1.4, 2) under the plane at (1000, 2, 100) lands at world (1000, 0.6,
		// 102).
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool isTrigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = isTrigger;
		return box;
	}

	static Rigidbody Body(GameObject go, float mass = 1)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		// Gravity is off, so a body keeps whatever velocity it is given; each frame's step only
		// adds velocity times deltaTime to its position.
		body.useGravity = false;
		body.mass = mass;
		return body;
	}

	// A GUI script with a blank texture, named after its field, in each texture field and a plain style in each style field.
	static T Gui<T>(GameObject go) where T : Component, new()
	{
		T gui = go.AddComponent<T>();
		// GetFields without flags sees public fields only. The texture names later show up in
		// "show" output, since a drawn texture is recorded by its name.
		foreach (System.Reflection.FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D))
				f.SetValue(gui, new Texture2D(1, 1) { name = f.Name });
			else if (f.FieldType == typeof(GUIStyle))
				f.SetValue(gui, new GUIStyle());
		return gui;
	}

	static void StartScene()
	{
		GameObject briefing = Obj("briefing", 0, 0, 0);
		Gui<userDatas>(briefing);
		Gui<StartScene_GUIStart>(briefing);
		Obj("demo", 0, 50, 0).AddComponent<tmp>();
	}

	static void GameScene()
	{
		GameObject ground = Obj("Terrain", 0, 0, 0);
		Terrain terrain = ground.AddComponent<Terrain>();
		// Resolution 33 makes a 33 by 33 heightmap of zeros. The box under it is 10 high with its
		// centre at (1000, -5, 1000), so it spans x and z from 0 to 2000 and y from -10 to 0, and
		// the ground's top is at height 0.
		terrain.terrainData = new TerrainData { size = new Vector3(2000, 600, 2000), heightmapResolution = 33 };
		Box(ground, 2000, 10, 2000).center = new Vector3(1000, -5, 1000);

		GameObject plane = Obj("plane", 1000, 2, 100);
		moveairplane flight = plane.AddComponent<moveairplane>();
		Body(plane);
		plane.AddComponent<AudioSource>();
		// The tag goes on the child "body" object rather than on plane, because a collider's tag
		// setter writes its own GameObject's tag.
		Box(Obj("body", 0, 0, 0, plane), 4, 1, 6).tag = "Airplane";
		GameObject front = Obj("RoueAv", 0, -1.4f, 2, plane), rear = Obj("RoueAr", 0, -1.4f, -2, plane);
		front.AddComponent<groundtriggerAv>();
		rear.AddComponent<groundtriggerAr>();
		// The wheel triggers have no Rigidbody of their own, so their contacts also reach the
		// plane's scripts through the plane's Rigidbody. Their overlap with the plane's body box
		// is skipped, because both share that Rigidbody.
		Box(front, 0.4f, 1.4f, 0.4f, true);
		Box(rear, 0.4f, 1.4f, 0.4f, true);
		GameObject camera = Obj("camera", 0, 3, -12, plane);
		camera.AddComponent<AudioSource>();
		GameObject direction = Obj("direction", 0, -1, 4, camera);
		direction.AddComponent<AudioSource>();
		DirectionLookAtTarget arrow = direction.AddComponent<DirectionLookAtTarget>();

		GameObject targets = Obj("targets", 0, 0, 0);
		for (int i = 1; i <= 3; i++)
		{
			// This places three targets at x 1000, height 30, and z 600, 900 and 1200, each with
			// its Target pointed at the direction object.
			GameObject target = Obj("target" + i, 1000, 30, 300 + 300 * i, targets);
			target.AddComponent<Target>().nav = direction;
			target.AddComponent<Renderer>();
			target.AddComponent<AudioSource>();
			Box(target, 20, 20, 20, true);
		}
		arrow.targets = targets;
		arrow.plane = plane.transform;

		GameObject path = Obj("AI_path", 1000, 0, 1000);
		path.AddComponent<AI_tagets>().plane = plane.transform;
		foreach (Vector3 p in new[] { new Vector3(0, 0, 500), new Vector3(400, 0, 0), new Vector3(-400, 0, 0) })
			Obj("waypoint", p.x, p.y, p.z, path).AddComponent<Renderer>();

		// Prefabs leave the running set, so they get no Update, are not found by name and never
		// collide. The missile prefab is handed the explosion prefab, and Game is handed the
		// missile.
		GameObject explosion = Engine.Prefab(Obj("explosion", 0, 0, 0));
		GameObject missile = Engine.Prefab(Obj("missile", 0, 0, 0));
		missile.AddComponent<Missile>().SlipPrefab = explosion;
		Box(missile, 0.5f, 0.5f, 2, true);
		Game game = Obj("game", 0, 0, 0).AddComponent<Game>();
		game.plane = plane.transform;
		game.SlipPrefab = missile;

		GameObject pont = Obj("Pont", 1000, 0, 400);
		// The deck box sits two levels below Pont and counts as part of it through Pont's
		// Rigidbody. It is centred at world (1000, 8.5, 400) and spans heights 0.5 to 16.5.
		Body(pont, 10000);
		Box(Obj("deck", 0, 8.5f, 0, Obj("span", 0, 0, 0, pont)), 60, 16, 10).tag = "Pont";

		GameObject gui = Obj("gui", 0, 0, 0);
		Gui<GUIStart>(gui);
		Gui<GUIEnd>(gui);
		Gui<GUI_Interface>(gui).aiguille = Obj("needle", 0, 0, 0, gui).transform;
		Obj("shadow", 0, 0, 0).AddComponent<blobshadowfacedownairplane>();

		flight.terrain = terrain;
		flight.RoueAv = front.transform;
		flight.RoueAr = rear.transform;
		flight.Exploder = Engine.Prefab(Obj("exploder", 0, 0, 0)).transform;
		flight.Gfx_Rotor = Obj("Gfx_Rotor", 0, 0, 3, plane).transform;
		flight.Gfx_DirectH = Obj("Gfx_DirectH", 0, 0, -3, plane).transform;
		flight.Gfx_DirectV = Obj("Gfx_DirectV", 0, 0.5f, -3, plane).transform;
		flight.trainG = Obj("trainG", -1, -1, 1, plane).transform;
		flight.trainD = Obj("trainD", 1, -1, 1, plane).transform;
		flight.GUI_Rotate = gui.transform;
		// The Camera component goes on the camera object made earlier, which rides 3 up and 12
		// behind the plane as its child.
		flight.cam = camera.AddComponent<Camera>();
	}

	static void Lines()
	{
		GameObject ball = Obj("ball", 0, 3, 0);
		ball.AddComponent<Ball>().degreesPerSegment = 10;
		ball.AddComponent<LineRenderer>();
		Box(ball, 1, 1, 1);
		// The ball moves down at a constant 3 per second, with no gravity. It first meets the
		// ground box, whose top is at 0, when its centre reaches 0.5: after about 0.83 seconds, or
		// 50 frames.
		Body(ball).velocity = new Vector3(1, -3, 0);
		Box(Obj("ground", 0, -0.5f, 0), 100, 1, 100);
		GameObject circle = Obj("circle", 0, 0, 0);
		test drawing = circle.AddComponent<test>();
		drawing.degreesPerSegment = 10;
		drawing.radialScale = 5;
		circle.AddComponent<LineRenderer>();
	}

	static void Snooker()
	{
		GameObject cue = Obj("cue", 0, 1, -32);
		cue.AddComponent<snookerCanne>();
		// The cue's trigger box spans z from -37 to -27 and the ball's box spans -26 to -25. The
		// two start one unit apart, so no trigger fires until one of them moves.
		Box(cue, 0.5f, 0.5f, 10, true);
		GameObject ball = Obj("Sphere", 0, 1, -25.5f);
		ball.AddComponent<snookerBall>();
		Body(ball);
		Box(ball, 1, 1, 1);
	}

	static void Chamboultou()
	{
		GameObject sling = Obj("lancepierre", 0, 1, 0);
		GameObject elastic = Obj("elastic", 0, 0, 0, sling);
		Body(elastic);
		GameObject ball = Obj("ball", 0, 1, 0.6f);
		ChamboultouBall throwing = ball.AddComponent<ChamboultouBall>();
		throwing.lancepierre = sling;
		throwing.lancepierreElastic = elastic;
		Body(ball);
		// Only the ball has a box collider in this scene, so it gets no contact messages unless
		// something else with a box appears.
		Box(ball, 1, 1, 1);
	}

	static void Car()
	{
		GameObject car = Obj("car", 0, 1, 0);
		car.AddComponent<CarControl>();
		WheelCollider front = Wheel("front", 1.5f, car), rear = Wheel("rear", -1.5f, car);
		// These values stay as set, since wheel colliders are not simulated; the steering object
		// reads the front collider.
		front.steerAngle = 20;
		front.rpm = 10;
		Obj("steering", 0, 0.5f, 0.8f, car).AddComponent<VolanAlignement>().CorrespondingCollider = front;
		Box(Obj("ground", 0, 0, 1.5f), 4, 1, 2);
	}

	static WheelCollider Wheel(string name, float z, GameObject car)
	{
		// The collider and its visible wheel are sibling children at the same spot, the front pair
		// at z 1.5 and the rear pair at -1.5. Each call makes its own slip prefab.
		WheelCollider collider = Obj(name + "Collider", 0, 0, z, car).AddComponent<WheelCollider>();
		collider.radius = 0.4f;
		collider.suspensionDistance = 0.3f;
		WheelAlignment wheel = Obj(name + "Wheel", 0, 0, z, car).AddComponent<WheelAlignment>();
		wheel.CorrespondingCollider = collider;
		wheel.SlipPrefab = Engine.Prefab(Obj("slip", 0, 0, 0));
		return collider;
	}
}
