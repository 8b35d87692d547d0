// The host's part of Unity: the scenes and the Resources prefabs, built in code with the names, tags and
// layers the game's scripts look for. Art and sound are blank placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("MainMenu", BuildMainMenu);
		Engine.AddScene("Credits", () => Camera());
		Engine.AddScene("HighScores", BuildHighScores);
		Engine.AddScene("MainLevel1", BuildMainLevel1);

		Engine.AddPrefab("Item", () => Make("Item").AddComponent<tk2dSprite>().gameObject);
		Engine.AddPrefab("prefab", () =>
		{
			GameObject g = Make("prefab");
			g.AddComponent<tk2dSprite>();
			g.AddComponent<Rigidbody>();
			g.AddComponent<BoxCollider>();
			g.AddComponent<CollisionDetection>();
			return g;
		});
		Engine.AddPrefab("Box", () =>
		{
			GameObject g = Make("Box", 0, 0, 0, "Box", 8);
			g.AddComponent<BoxDetect>();
			g.AddComponent<BoxCollider>().isTrigger = true;
			return g;
		});
		Engine.AddPrefab("MusicManager", () =>
		{
			MusicManager m = Make("MusicManager").AddComponent<MusicManager>();
			m.mainTheme = new AudioClip("mainTheme");
			m.highScoreTheme = new AudioClip("highScoreTheme");
			m.level1Theme = new AudioClip("level1Theme");
			m.creditsTheme = new AudioClip("creditsTheme");
			return m.gameObject;
		});
		Engine.AddPrefab("SoundRandomizer", () =>
		{
			SoundRandomizer s = Make("SoundRandomizer").AddComponent<SoundRandomizer>();
			s.policeSounds = Clips("police", 4);
			s.foxSounds = Clips("fox", 12);
			return s.gameObject;
		});
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", int layer = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.tag = tag;
		g.layer = layer;
		return g;
	}

	static T Collide<T>(GameObject g, float x, float y, float z) where T : Collider
	{
		T c = g.AddComponent<T>();
		c.size = new Vector3(x, y, z);
		return c;
	}

	static AudioClip[] Clips(string name, int count)
	{
		return Enumerable.Range(1, count).Select(i => new AudioClip(name + i)).ToArray();
	}

	static tk2dUIItem Button(string name)
	{
		return Make(name).AddComponent<tk2dUIItem>();
	}

	static tk2dSprite Sprite(string name, float x, float y)
	{
		return Make(name, x, y).AddComponent<tk2dSprite>();
	}

	/// <summary>The main camera looks straight down on the field from above.</summary>
	static void Camera()
	{
		Make("Main Camera", 0, 30, 0, "MainCamera").AddComponent<Camera>();
	}

	static void BuildMainMenu()
	{
		Camera();
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		menu.playBtn = Button("Play");
		menu.creditsBtn = Button("Credits");
		menu.quitBtn = Button("Quit");
		menu.highScores = Button("HighScores");
	}

	static void BuildHighScores()
	{
		Camera();
		HighScores table = Make("HighScores").AddComponent<HighScores>();
		table.playerHighScores = Enumerable.Range(1, 10).Select(i => Make("Row" + i).AddComponent<tk2dTextMesh>()).ToArray();
		table.xPosition = -4;
		table.yPosition = 4;
		table.backBtn = Button("Back");
	}

	/// <summary>
	/// A 40 by 40 field centred on the origin; Jamnu and the walkers stand at its centre height, at the
	/// west side, ALKO at the east, the obstacle between them.
	/// </summary>
	static void BuildMainLevel1()
	{
		Camera();
		GameGUI gui = Make("tk2dCamera").AddComponent<GameGUI>();
		gui.xPosition = 2;
		gui.yPosition = 10;
		gui.clock = Sprite("Clock", 8, 10);
		gui.hourPointer = Sprite("HourPointer", 8, 11);
		gui.minutePointer = Sprite("MinutePointer", 8, 12);
		gui.score = Make("Score", 0, 12).AddComponent<tk2dTextMesh>();

		GameObject holder = Make("Holder");
		Move move = holder.AddComponent<Move>();
		holder.AddComponent<tk2dSprite>();
		holder.AddComponent<Rigidbody>();
		holder.AddComponent<AudioSource>();
		move.bearRoar = new AudioClip("bearRoar");
		move.bottle = new AudioClip("bottle");
		move.box = new AudioClip("box");
		move.superball = new AudioClip("superball");
		move.cat = new AudioClip("cat");
		move.beartrap = new AudioClip("beartrap");
		move.morkoaani = new AudioClip("morkoaani");

		GameObject jamnu = Make("Jamnu", -16, 0, 4, "Jammu");
		jamnu.AddComponent<Jammu>().jammuSounds = Clips("jammu", 3);
		jamnu.AddComponent<NavMeshAgent>();
		jamnu.AddComponent<Rigidbody>();
		jamnu.AddComponent<AudioSource>();
		Collide<BoxCollider>(jamnu, 1, 4, 1);
		Make("ALKO", 16, 0, 8);

		GameObject field = Make("Field", 0, 0, 0, "Plane", 12);
		Collide<MeshCollider>(field, 40, 2, 40);
		field.AddComponent<GenerateOctree>();
		GameObject obstacle = Make("Obstacle", 0, 0, 0, "Object", 9);
		Collide<BoxCollider>(obstacle, 10, 6, 10);
		obstacle.AddComponent<ObjectCalc>();

		GameObject amis = Make("AmisStar walker", -16, 0, -2);
		amis.AddComponent<AmisStar>();
		amis.AddComponent<NavMeshAgent>();
		Make("AI walker", 2, 0, -14).AddComponent<AI>();
		GameObject planB = Make("PlanBAI walker", -16, 0, -8);
		planB.AddComponent<PlanBAI>();
		planB.AddComponent<NavMeshAgent>();

		// On the Ignore Raycast layer, so that the ray from the mouse passes it to reach the field.
		GameObject ball = Make("Ball", 0, 1.7f, -10, "Untagged", 2);
		ball.AddComponent<JumppaPallo>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<BoxCollider>();
		Make("Sign", 0, 0, 18).AddComponent<Rotation>().rotationSpeed = 20;
	}
}
