// Builds the game's two scenes in code, as the engine's scene files would: every object, name and
// reference that the scripts look up or are wired to. Art is blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameHost
{
	/// <summary>
	/// Every builder makes its objects fresh under a scene name, and the scripts later find many of
	/// them by the names given here or by the references assigned here.
	/// </summary>
	public static class Scenes
	{
		/// <summary>This game's name in the ad feed: its own entry gets no slot and no promotion.</summary>
		public const string ProductName = "This Game";
		/// <summary>
		/// The GUI, more-games and nag roots sit at these points 1000 units apart on x, and each
		/// one's orthographic camera is placed at the same point, so it frames that root's
		/// children.
		/// </summary>
		public static readonly Vector3 GuiOrigin = new Vector3(1000, 0, 0);
		public static readonly Vector3 MoreGamesOrigin = new Vector3(2000, 0, 0);
		public static readonly Vector3 NagOrigin = new Vector3(3000, 0, 0);
		/// <summary>Where the real hoop's ring sits (its centre at the rim's height).</summary>
		public static readonly Vector3 RimCenter = new Vector3(0, 4.2f, 3.2f);
		/// <summary>
		/// The collider size for menu buttons, and for blanks that Blank takes to be buttons.
		/// </summary>
		static readonly Vector3 ButtonSize = new Vector3(3, 0.8f, 0.5f);

		/// <summary>
		/// This must run before Engine.LoadLevel, which finds each builder by these exact names;
		/// Session.Start calls it just before loading Splash.
		/// </summary>
		public static void Register()
		{
			Engine.RegisterScene("Splash", BuildSplash);
			Engine.RegisterScene("Gameplay", BuildGameplay);
		}

		// Helpers

		static GameObject Make(string name, Transform parent, Vector3 local)
		{
			GameObject go = new GameObject(name);
			// The parent is set before the local position, so the position is taken relative to
			// the parent; with no parent it is a world position.
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = local;
			return go;
		}

		/// <summary>
		/// Look lists only objects with both an enabled renderer and an enabled non-trigger
		/// collider, and Tap needs a BoxCollider, so a button gets both.
		/// </summary>
		static GameObject Button(string name, Transform parent, Vector3 local, Vector3 size)
		{
			GameObject go = Make(name, parent, local);
			go.AddComponent<Renderer>();
			go.AddComponent<BoxCollider>().size = size;
			return go;
		}

		/// <summary>
		/// Commit follows the text assignment because the tk2d text mesh applies a changed text on
		/// commit.
		/// </summary>
		static tk2dTextMesh Text(string name, Transform parent, Vector3 local, string text)
		{
			GameObject go = Make(name, parent, local);
			go.AddComponent<Renderer>();
			tk2dTextMesh t = go.AddComponent<tk2dTextMesh>();
			t.text = text;
			t.Commit();
			return t;
		}

		/// <summary>
		/// Depth orders the cameras: Session.Cameras tries the highest depth first when it looks
		/// for where an object is on screen.
		/// </summary>
		static Camera MakeCamera(string name, Vector3 position, bool orthographic, float depth)
		{
			Camera cam = Make(name, null, position).AddComponent<Camera>();
			cam.orthographic = orthographic;
			cam.depth = depth;
			return cam;
		}

		/// <summary>
		/// Every slide made here is switched on and eases in and out cubically; the caller gives
		/// the target, the duration and the delay.
		/// </summary>
		static Movement Move(Vector3 to, float time, float delay)
		{
			return new Movement { use = true, to = to, time = time, delay = delay, ease = iTween.EaseType.easeInOutCubic };
		}

		/// <summary>A panel that Show slides to its shown place and Hide slides back out.</summary>
		static MenuMovementMoreGames Panel(GameObject go, Vector3 shown, Vector3 hidden)
		{
			// The object is put at its hidden place first, so it starts out of view until a Show
			// slides it in.
			go.transform.localPosition = hidden;
			MenuMovementMoreGames m = go.AddComponent<MenuMovementMoreGames>();
			// Both slides take 0.3 s with no delay; the scale movements are left as new, empty
			// Movements.
			m.MoveShow = Move(shown, 0.3f, 0);
			m.MoveHide = Move(hidden, 0.3f, 0);
			m.ScaleShow = new Movement();
			m.ScaleHide = new Movement();
			return m;
		}

		/// <summary>
		/// The sprite names follow the object name. For "bNagClose" they are "bNagClose-up" and
		/// "bNagClose-down", and a press sends message to target through cam.
		/// </summary>
		static ButtonTK2D TkButton(string name, Transform parent, Vector3 local, Camera cam, GameObject target, string message)
		{
			GameObject go = Button(name, parent, local, new Vector3(2, 0.8f, 0.5f));
			go.AddComponent<tk2dSprite>().spriteNames = new List<string> { name + "-up", name + "-down" };
			ButtonTK2D b = go.AddComponent<ButtonTK2D>();
			b.ButtonUp = name + "-up";
			b.ButtonDown = name + "-down";
			b.cam = cam;
			b.target = target;
			b.message = message;
			return b;
		}

		/// <summary>
		/// Gives every public reference of the component that is still unset a blank object named
		/// after the field, under the given parent. Buttons (names b + capital) get a collider.
		/// </summary>
		static void Wire(Component owner, Transform parent)
		{
			// Only public instance fields are looked at, so private references stay as the
			// component leaves them.
			foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = f.GetValue(owner);
				Type t = f.FieldType;
				// Fields that are already set are skipped, so references assigned before Wire are
				// kept. Arrays are always left for the caller to fill.
				if (t.IsArray || value != null) continue;
				// Non-engine fields get a new instance only if they are classes with a
				// parameterless constructor; strings and value types are left alone.
				if (!typeof(Object).IsAssignableFrom(t))
				{
					if (t.IsClass && t != typeof(string) && t.GetConstructor(Type.EmptyTypes) != null) f.SetValue(owner, Activator.CreateInstance(t));
					continue;
				}
				// Engine types missing from Blanks, such as other scripts, stay null.
				if (Array.IndexOf(Blanks, t) >= 0) f.SetValue(owner, Blank(f.Name, t, parent));
			}
		}

		/// <summary>
		/// The last four are assets and are made outside the scene; all the others become scene
		/// objects under the parent.
		/// </summary>
		static readonly Type[] Blanks = { typeof(GameObject), typeof(Transform), typeof(Renderer), typeof(Collider), typeof(Camera), typeof(AudioSource),
			typeof(ParticleSystem), typeof(ParticleEmitter), typeof(Animation), typeof(tk2dTextMesh), typeof(tk2dSprite),
			typeof(Material), typeof(Texture), typeof(AudioClip), typeof(GUISkin) };

		static Object Blank(string name, Type t, Transform parent)
		{
			// Assets are created directly and only named after the field; they have no position
			// and no parent.
			if (t == typeof(Material) || t == typeof(Texture) || t == typeof(AudioClip) || t == typeof(GUISkin))
			{
				Object asset = (Object)Activator.CreateInstance(t);
				asset.name = name;
				return asset;
			}
			// Scene blanks are placed at local z 10 under the parent, the depth that many GUI
			// pieces here also use.
			GameObject go = Make(name, parent, new Vector3(0, 0, 10));
			// For example "bPause" counts as a button, but "board" (lower-case second letter) and
			// "b0.99" do not.
			bool isButton = name.Length > 1 && name[0] == 'b' && char.IsUpper(name[1]);
			// A GameObject field is returned bare, so even a button-named one gets no collider.
			if (t == typeof(GameObject)) return go;
			// Visible kinds get a renderer first, so a text or sprite blank has one under it, and
			// a Renderer field is filled by this same component.
			if (t == typeof(Transform) || t == typeof(tk2dTextMesh) || t == typeof(tk2dSprite) || t == typeof(Renderer)) go.AddComponent<Renderer>();
			if (isButton) go.AddComponent<BoxCollider>().size = ButtonSize;
			if (t == typeof(Transform)) return go.transform;
			// GetComponent is tried first so a renderer or button collider added above is reused.
			// Collider cannot be added as itself, so a BoxCollider is added instead.
			return go.GetComponent(t) ?? go.AddComponent(t == typeof(Collider) ? typeof(BoxCollider) : t);
		}

		/// <summary>
		/// Element i comes from make(i); a count of zero gives an empty array.
		/// </summary>
		static T[] Many<T>(int count, Func<int, T> make)
		{
			T[] items = new T[count];
			for (int i = 0; i < count; i++) items[i] = make(i);
			return items;
		}

		// The splash scene

		static void BuildSplash()
		{
			// The splash camera is orthographic at the origin with depth 0.
			MakeCamera("SplashCamera", Vector3.zero, true, 0);
			SplashScreenControl splash = Make("SplashScreenControl", null, Vector3.zero).AddComponent<SplashScreenControl>();
			splash.delay = 2;
			splash.menu = new MenuMovementMoreGames[2];
			string[] titles = { "Basketball", "Shoot the hoop!" };
			for (int i = 0; i < 2; i++)
			{
				// Both panels start at y 20; they are given their shown places at y 1 - 2i, so y 1
				// for the title and y -1 for the tagline.
				GameObject panel = Text("SplashPanel" + (i + 1), null, new Vector3(0, 20, 10), titles[i]).gameObject;
				MenuMovementMoreGames m = Panel(panel, new Vector3(0, 1 - 2 * i, 10), new Vector3(0, 20, 10));
				// The shown place is given as the start position and the show slide is switched
				// off; the hide slide waits 1.5 s before going back to y 20.
				m.useStartPos = true;
				m.PosBeforeMoveShow = m.MoveShow.to;
				m.MoveShow.use = false;
				m.MoveHide.delay = 1.5f;
				splash.menu[i] = m;
			}
			// The nag screen is built inside the Splash scene.
			BuildNagScreen();
		}

		/// <summary>The promotion screen: kept across scene loads, shown and hidden by its scale.</summary>
		static void BuildNagScreen()
		{
			GameObject root = Make("NagScreenManager", null, NagOrigin);
			// GameAds sits on the same object as NagScreenManager and the movement component.
			root.AddComponent<GameAds>();
			MenuMovementMoreGames m = root.AddComponent<MenuMovementMoreGames>();
			m.MoveShow = new Movement();
			m.MoveHide = new Movement();
			// Showing scales the root up to 1 with an overshoot ease; hiding scales it to 0.
			m.ScaleShow = new Movement { use = true, to = Vector3.one, time = 0.3f, ease = iTween.EaseType.easeOutBack };
			m.ScaleHide = new Movement { use = true, to = Vector3.zero, time = 0.3f, ease = iTween.EaseType.easeInCubic };
			NagScreenManager nag = root.AddComponent<NagScreenManager>();
			nag.gamename = ProductName;
			nag.cameraName = "NagScreenCamera";
			// At depth 5 this camera has the highest depth of all the cameras built here (0, 0, 1,
			// 2 and 5), so taps try it first.
			Camera cam = Make("NagScreenCamera", root.transform, new Vector3(0, 0, -10)).AddComponent<Camera>();
			cam.orthographic = true;
			cam.depth = 5;
			nag.nagScreenPic = Make("NagScreenPic", root.transform, new Vector3(0, 0.8f, 0));
			nag.nagScreenPic.AddComponent<Renderer>();
			// Both buttons send their message to the root, where the nag manager and its movement
			// component receive it.
			ButtonTK2D getIt = TkButton("bNagGetIt", root.transform, new Vector3(-1.5f, -3, 0), cam, root, "Getit");
			ButtonTK2D close = TkButton("bNagClose", root.transform, new Vector3(1.5f, -3, 0), cam, root, "Close");
			// The array order is get-it first, then close.
			nag.button = new[] { getIt.gameObject.AddComponent<tk2dButton>(), close.gameObject.AddComponent<tk2dButton>() };
			Text("NagScreenTitle", root.transform, new Vector3(0, 3.5f, 0), "Try our other game!");
			// At scale 0 every button collider collapses to a point, so ScreenPoint finds no area
			// and nothing on the nag screen can be tapped until it is shown.
			root.transform.localScale = Vector3.zero;
		}

		// The gameplay scene

		static void BuildGameplay()
		{
			Camera mainCam = MakeCamera("MainCamera", new Vector3(0, 3, -6), false, 0);
			// The tag lets Camera.main find this camera.
			mainCam.gameObject.tag = "MainCamera";
			// A negative x rotation pitches the camera 8 degrees upward.
			mainCam.transform.rotation = Quaternion.Euler(-8, 0, 0);
			// The GUI camera (depth 1) and the more-games camera (depth 2) draw over the main
			// camera and are tried before it by taps.
			Camera guiCam = MakeCamera("CameraGUI", GuiOrigin, true, 1);
			Camera slotCam = MakeCamera("Camera_MoreGamesSlot", MoreGamesOrigin, true, 2);
			Make("FingerGestures", null, Vector3.zero).AddComponent<FingerGestures>();
			Make("ScriptShowFPS", null, Vector3.zero).AddComponent<ScriptShowFPS>().textStyle = new GUIStyle();
			ScriptEnvolopmentManager env = Make("EnvolopmentManager", null, Vector3.zero).AddComponent<ScriptEnvolopmentManager>();
			// Every unset public reference of the environment manager becomes a blank under it.
			Wire(env, env.transform);
			Make("NagScreenTrigger", null, Vector3.zero).AddComponent<NagScreenTrigger>();

			ScriptSoundManager smg = Make("SoundManeger", null, Vector3.zero).AddComponent<ScriptSoundManager>();
			// There are four ball sources, two hoop sources, two loop sources and four ball clips,
			// and the sources are children of the sound manager. Wire runs after these because it
			// never fills arrays.
			smg.asBall = Many(4, i => Make("asBall" + i, smg.transform, Vector3.zero).AddComponent<AudioSource>());
			smg.asHoop = Many(2, i => Make("asHoop" + i, smg.transform, Vector3.zero).AddComponent<AudioSource>());
			smg.asLoop = Many(2, i => Make("asLoop" + i, smg.transform, Vector3.zero).AddComponent<AudioSource>());
			smg.sBall = Many(4, i => new AudioClip { name = "sBall" + i });
			Wire(smg, smg.transform);

			// The world is built first because the control and the GUI take references to its
			// hoop, board and animator.
			World world = BuildWorld(mainCam);
			ScriptControl control = mainCam.gameObject.AddComponent<ScriptControl>();
			ScriptGUIControl gui = BuildGui(guiCam, control, world, smg);
			control.gui = gui;
			control.camGUI = guiCam;
			control.hoop = world.hoop;
			control.hoopAnimateInOut = world.aniControl;
			control.boardControl = world.board;
			// An empty root at the origin, given to the control for its spawned objects.
			control.InstantGroup = Make("InstantGroup", null, Vector3.zero).transform;
			control.ball = BallPrefab();
			control.bulletTrail = BulletPrefab();
			// Two fire points, at x -0.5 and 0.5, just below and ahead of the main camera; as its
			// children they move with it.
			control.initBulletFire = Many(2, i => Make("initBulletFire" + i, mainCam.transform, new Vector3(i == 0 ? -0.5f : 0.5f, -0.5f, 1)).transform);
			Transform guiRoot = gui.transform;
			// These texts start at local x -10 under the GUI root. Those with empty text are left
			// out of Look until some text is set.
			control.powerGage = Make("powerGage", guiRoot, new Vector3(0, -4.6f, 10)).transform;
			control.tReady = Text("tReady", guiRoot, new Vector3(-10, 1, 10), "Ready").transform;
			control.tGO = Text("tGO", guiRoot, new Vector3(-10, 1, 10), "GO!").transform;
			control.tShow1 = Text("tShow1", guiRoot, new Vector3(-10, 2, 10), "");
			control.tShow2 = Text("tShow2", guiRoot, new Vector3(-10, 1.4f, 10), "");
			control.tShow3 = Text("tShow3", guiRoot, new Vector3(-10, 0.8f, 10), "");
			control.tShowShot = Text("tShowShot", guiRoot, new Vector3(-10, 2.6f, 10), "");
			control.rateSystem = BuildRatingPanel(guiCam, guiRoot);
			// The back references are set only now because the control did not exist when the
			// world was built.
			world.board.mainControl = control;
			world.hoop.mainControl = control;
			// This comes last because it parents the list switch under gui.bMoreGame and the input
			// blocker under the GUI root, and both exist only after BuildGui.
			BuildMoreGames(slotCam, gui);
		}

		/// <summary>
		/// Carries the world pieces that BuildGameplay and BuildStyle need from BuildWorld.
		/// </summary>
		class World
		{
			public ScriptHoop hoop;
			public ScriptAniHoopControl aniControl;
			public ScriptBoard board;
			/// <summary>
			/// There are 21 renderers in each array; BuildStyle hands them on, together with the
			/// colliders, to the style manager.
			/// </summary>
			public Renderer[] hoopModel, hoopModelAnimate;
			public Collider[] hoopCollider;
		}

		/// <summary>
		/// A solid has a box collider but no renderer, so Look never lists it as a button.
		/// </summary>
		static GameObject Solid(string name, Transform parent, Vector3 local, Vector3 size, bool trigger)
		{
			GameObject go = Make(name, parent, local);
			BoxCollider c = go.AddComponent<BoxCollider>();
			c.size = size;
			c.isTrigger = trigger;
			return go;
		}

		/// <summary>The court: ground, walls, sky, the aiming plane, the hoop, the board and the ships.</summary>
		static World BuildWorld(Camera mainCam)
		{
			World w = new World();
			// The ground is 1 unit thick and centred at y -0.5, so its top is at y 0.
			Solid("Ground", null, new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40), false);
			foreach (Vector3 p in new[] { new Vector3(0, 4, 12), new Vector3(-8, 4, 0), new Vector3(8, 4, 0) })
				Solid("Wall", null, p, p.x == 0 ? new Vector3(16, 8, 1) : new Vector3(1, 8, 24), false).tag = "Wall";
			Solid("SKY", null, new Vector3(0, 60, 150), new Vector3(400, 1, 400), false);
			// A thin plane 12 wide at z 1 that spans y 0 to 6.7, from 3.35 - 3.35 up to 3.35 +
			// 3.35.
			Solid("DestinationBallPoint", null, new Vector3(0, 3.35f, 1), new Vector3(12, 6.7f, 0.1f), false);

			// The real hoop: the ring (LOOP) holds the rim colliders, the score checks and the net.
			GameObject main = Make("MainHoop", null, new Vector3(0, RimCenter.y, RimCenter.z + 0.5f));
			// The hoop root sits at z 3.7 (RimCenter.z + 0.5) and y 4.2.
			ScriptHoop hoop = main.AddComponent<ScriptHoop>();
			GameObject render = Make("HoopRenderAll", main.transform, Vector3.zero);
			Animation anim = render.AddComponent<Animation>();
			// There are 24 clips, Animation1 to Animation24, each 4 s long.
			for (int i = 1; i <= 24; i++) anim.AddClip("Animation" + i, 4);
			GameObject collisionAll = Make("HoopCollisionAll", render.transform, new Vector3(0, 0.6f, 0.1f));
			// There are 21 colliders and 21 models, one of each per index.
			w.hoopCollider = Many(21, i => (Collider)Solid("hoopCollider" + i, collisionAll.transform, Vector3.zero, new Vector3(1.8f, 1.2f, 0.1f), false).GetComponent<BoxCollider>());
			w.hoopModel = Many(21, i => Make("hoopModel" + i, render.transform, Vector3.zero).AddComponent<Renderer>());
			// LOOP's local z of -0.5 cancels the root's +0.5, so the ring's centre lands exactly
			// on RimCenter (0, 4.2, 3.2).
			GameObject loop = Make("LOOP", render.transform, new Vector3(0, 0, -0.5f));
			loop.AddComponent<ScriptLoop>();
			// The opening is 2 × 0.35 = 0.7 across. Each bar is 0.04 thick and sits just outside
			// it, centred 0.35 + 0.02 = 0.37 from the middle.
			const float inner = 0.35f, bar = 0.04f;
			// The front and back bars are 0.78 long so that they also cover the corners. The side
			// bars below are 0.7 long and fit between them.
			Solid("LoopCollision", loop.transform, new Vector3(0, 0, -inner - bar / 2), new Vector3(2 * inner + 2 * bar, bar, bar), false);
			Solid("LoopCollision", loop.transform, new Vector3(0, 0, inner + bar / 2), new Vector3(2 * inner + 2 * bar, bar, bar), false);
			Solid("LoopCollision", loop.transform, new Vector3(-inner - bar / 2, 0, 0), new Vector3(bar, bar, 2 * inner), false);
			Solid("LoopCollision", loop.transform, new Vector3(inner + bar / 2, 0, 0), new Vector3(bar, bar, 2 * inner), false);
			// There are three thin triggers the size of the opening, at y 0, -0.3 and -0.6,
			// stacked down through the ring. Being triggers, they do not stop the ball.
			Solid("CheckScore1", loop.transform, new Vector3(0, 0, 0), new Vector3(2 * inner, 0.05f, 2 * inner), true);
			Solid("CheckScore2", loop.transform, new Vector3(0, -0.3f, 0), new Vector3(2 * inner, 0.05f, 2 * inner), true);
			Solid("CheckScore3", loop.transform, new Vector3(0, -0.6f, 0), new Vector3(2 * inner, 0.05f, 2 * inner), true);
			GameObject net = Make("NET", loop.transform, new Vector3(0, -0.3f, 0));
			// The net has a "play" clip 0.5 s long.
			net.AddComponent<Animation>().AddClip("play", 0.5f);
			net.AddComponent<ScriptNet>();
			hoop.hoopAnimation = anim;
			hoop.loop = loop.transform;
			// The two arms sit at x -1 and 1, 0.8 below the root.
			hoop.arm = Many(2, i => Make("arm" + i, main.transform, new Vector3(i == 0 ? -1 : 1, -0.8f, 0.2f)).transform);
			// Wire runs after the hand-set fields so that it only fills in the rest.
			Wire(hoop, main.transform);
			w.hoop = hoop;

			// The hoop that animates in and out of the court at a round's start and end.
			GameObject ani = Make("AniHoop", null, main.transform.position);
			// The animated hoop is placed at the real hoop's world position, read after that hoop
			// was placed, and has a 1 s "Start" clip.
			ani.AddComponent<Animation>().AddClip("Start", 1);
			w.hoopModelAnimate = Many(21, i => Make("hoopModelAnimate" + i, ani.transform, Vector3.zero).AddComponent<Renderer>());
			ScriptAniHoopControl aniControl = Make("AniHoopControl", null, Vector3.zero).AddComponent<ScriptAniHoopControl>();
			aniControl.aniHoop = ani.transform;
			aniControl.finalHoop = main.transform;
			aniControl.net = net.transform;
			w.aniControl = aniControl;

			// The board above the hoop: one panel of counters for each kind of mode.
			ScriptBoard board = Make("Board", null, new Vector3(0, 5.4f, RimCenter.z + 1)).AddComponent<ScriptBoard>();
			// Wire has to come first: it creates the board's text meshes, with renderers, that
			// BoardPanel lays out below.
			Wire(board, board.transform);
			// Each text is placed at local x -1.5 + 1.5i, so a four-text panel uses x -1.5, 0, 1.5
			// and 3. All of them start hidden, and the returned renderers are what the board later
			// switches on.
			Renderer[] BoardPanel(params tk2dTextMesh[] texts)
			{
				Renderer[] rs = Many(texts.Length, i => texts[i].renderer);
				for (int i = 0; i < texts.Length; i++) { texts[i].transform.localPosition = new Vector3(-1.5f + 1.5f * i, 0, 0); rs[i].enabled = false; }
				return rs;
			}
			board.trainingAll = BoardPanel(board.trainingAcc, board.trainingScore, board.trainingBall);
			board.arcadeOneShotAll = BoardPanel(board.arcadeOneShotLive, board.arcadeOneShotHigh, board.arcadeOneShotPlayer);
			board.arcadeTimeAttackAll = BoardPanel(board.arcadeTimeAttackTime, board.arcadeTimeAttackHigh, board.arcadeTimeAttackPlayer, board.arcadeTimeAttackNext);
			board.challengeBallAll = BoardPanel(board.challengeBallLive, board.challengeBallHigh, board.challengeBallPlayer);
			board.challengeTimeAll = BoardPanel(board.challengeTimeTime, board.challengeTimeHigh, board.challengeTimePlayer);
			w.board = board;

			// The bonus round's mother ship and the small ships it launches.
			GameObject mother = ShipObject("StarShipMother", new Vector3(16, 4, 16));
			ScriptStarShip ship = mother.AddComponent<ScriptStarShip>();
			// Small ships spawn 2 below and 6 in front of the mother ship.
			ship.spawnPointSmallShip = Make("spawnPointSmallShip", mother.transform, new Vector3(0, -2, -6)).transform;
			GameObject small = ShipObject("StarShipSmall", new Vector3(3, 1, 3));
			Wire(small.AddComponent<ScriptStarShipSmall>(), small.transform);
			// The small ship is wired before it becomes a prefab, so copies of it carry the filled
			// references.
			Engine.MakePrefab(small);
			ship.ship = new[] { small };
			Wire(ship, mother.transform);
			return w;
		}

		/// <summary>
		/// Ships have no gravity, are tagged "StarShip" and are put on layer 2.
		/// </summary>
		static GameObject ShipObject(string name, Vector3 size)
		{
			GameObject go = Solid(name, null, Vector3.zero, size, false);
			go.tag = "StarShip";
			go.layer = 2;
			go.AddComponent<Renderer>();
			go.AddComponent<Rigidbody>().useGravity = false;
			return go;
		}

		static GameObject BallPrefab()
		{
			// The ball is a 0.24 box with a renderer and a rigidbody that keeps the default
			// gravity.
			GameObject ball = Solid("Ball", null, Vector3.zero, new Vector3(0.24f, 0.24f, 0.24f), false);
			ball.AddComponent<Renderer>();
			ball.AddComponent<Rigidbody>();
			ScriptBall sb = ball.AddComponent<ScriptBall>();
			Wire(sb, ball.transform);
			Engine.MakePrefab(ball);
			return ball;
		}

		/// <summary>The bullet: a missile whose trigger reaches far ahead of it, like a tracer.</summary>
		static GameObject BulletPrefab()
		{
			GameObject bullet = Solid("Bullet", null, Vector3.zero, new Vector3(1, 1, 80), true);
			// The 80-long box, centred 40 ahead, reaches from the bullet's origin to 80 units in
			// front of it.
			bullet.GetComponent<BoxCollider>().center = new Vector3(0, 0, 40);
			// The trail starts disabled, and the bullet has no gravity.
			bullet.AddComponent<TrailRenderer>().enabled = false;
			bullet.AddComponent<Rigidbody>().useGravity = false;
			ScriptBullet sb = bullet.AddComponent<ScriptBullet>();
			Wire(sb, bullet.transform);
			Engine.MakePrefab(bullet);
			return bullet;
		}

		// The menus, round controls, result panel, shop and boost panel: all seen by the GUI camera.

		static ScriptGUIControl BuildGui(Camera guiCam, ScriptControl control, World world, ScriptSoundManager smg)
		{
			// The root sits at GuiOrigin, where the GUI camera is, so the camera frames its
			// children.
			GameObject root = Make("GUI", null, GuiOrigin);
			// SocialShare shares the root with ScriptGUIControl; the bFacebook button at the end
			// sends its message to this root.
			root.AddComponent<SocialShare>();
			ScriptGUIControl gui = root.AddComponent<ScriptGUIControl>();
			Transform r = root.transform;
			gui.mainControl = control;
			gui.camGui = guiCam;
			gui.smg = smg;
			gui.hoopScript = world.hoop;
			// The style manager is built here because it takes gui, and the control gets it
			// through gui.style.
			gui.style = BuildStyle(gui, world);

			// Panels whose children move with them.
			gui.pauseAll = Make("pauseAll", r, new Vector3(0, 30, 9)).transform;
			// The resume, retry and exit buttons are stacked at y 1, 0 and -1 inside pauseAll,
			// which sits at y 30, so all three move with it.
			gui.bPauseResume = Button("bPauseResume", gui.pauseAll, new Vector3(0, 1, 0), ButtonSize).transform;
			gui.bPauseRetry = Button("bPauseRetry", gui.pauseAll, new Vector3(0, 0, 0), ButtonSize).transform;
			gui.bPauseExit = Button("bPauseExit", gui.pauseAll, new Vector3(0, -1, 0), ButtonSize).transform;
			gui.bSkillRoot = Make("bSkillRoot", r, new Vector3(0, 10, 10)).transform;
			// The three skill buttons form a column at y -1, -2 and -3, each with a 1 × 0.9
			// collider.
			Transform[] skills = Many(3, i => Button("bSkill" + (i + 1), gui.bSkillRoot, new Vector3(0.7f, -1 - i, 0), new Vector3(1, 0.9f, 0.5f)).transform);
			gui.bSkill1 = skills[0]; gui.bSkill2 = skills[1]; gui.bSkill3 = skills[2];
			// The icon and line sprites are made children of each skill button so they move with
			// it.
			tk2dSprite Sprite(string name, Transform parent)
			{
				GameObject go = Make(name, parent, Vector3.zero);
				go.AddComponent<Renderer>();
				return go.AddComponent<tk2dSprite>();
			}
			gui.iconSkill1 = Sprite("iconSkill1", skills[0]); gui.lineSkill1 = Sprite("lineSkill1", skills[0]);
			gui.iconSkill2 = Sprite("iconSkill2", skills[1]); gui.lineSkill2 = Sprite("lineSkill2", skills[1]);
			gui.iconSkill3 = Sprite("iconSkill3", skills[2]); gui.lineSkill3 = Sprite("lineSkill3", skills[2]);
			gui.cashAll = Make("cashAll", r, new Vector3(0, -50, 5)).transform;
			string[] packs = { "b0.99", "b2.99", "b4.99", "b9.99" };
			// The four pack buttons, named by their price labels, are stacked from y 2 down to -1;
			// no field holds them.
			for (int i = 0; i < 4; i++) Button(packs[i], gui.cashAll, new Vector3(0, 2 - i, 0), ButtonSize);
			Button("bCashBack", gui.cashAll, new Vector3(0, -2.5f, 0), ButtonSize);
			gui.quitAll = Make("quitAll", r, new Vector3(0, -100, 5)).transform;
			Text("tQuit", gui.quitAll, new Vector3(0, 1, 0), "Quit the game?");
			Button("bQuitYes", gui.quitAll, new Vector3(-1.7f, -1, 0), ButtonSize);
			Button("bQuitNo", gui.quitAll, new Vector3(1.7f, -1, 0), ButtonSize);
			gui.bgBoost = Make("bgBoost", r, new Vector3(0, 30, 9.5f)).transform;
			gui.boostAll = Make("boostAll", r, new Vector3(20, 0, 8)).transform;
			Button("BT-boost", gui.boostAll, new Vector3(-2.75f, 0, 0), new Vector3(0.6f, 1.6f, 0.5f));
			gui.renBoostMenu = new Renderer[3];
			gui.textBoostMenuPrice = new tk2dTextMesh[3];
			for (int i = 0; i < 3; i++)
			{
				// The three buy buttons are at y 1.2, 0 and -1.2, and each one's renderer is
				// stored. The price text is their child at local z -0.1, in front of the button.
				gui.renBoostMenu[i] = Button("BT-buyBoost" + (i + 1), gui.boostAll, new Vector3(0, 1.2f - 1.2f * i, 0), ButtonSize).renderer;
				gui.textBoostMenuPrice[i] = Text("textBoostMenuPrice" + (i + 1), gui.renBoostMenu[i].transform, new Vector3(0, 0, -0.1f), "");
			}
			Button("BT-boostNotNow", gui.boostAll, new Vector3(0, -2.4f, 0), ButtonSize);
			// The more-games button is wider than the usual size.
			gui.bMoreGame = Button("bMoreGame", r, new Vector3(-5.8f, 10, 10), new Vector3(2.4f, 0.8f, 0.5f)).transform;

			// Every reference of gui still unset after the hand-made panels gets a blank under the
			// GUI root. Everything below that uses such fields relies on this.
			Wire(gui, r);
			// The play label becomes a child of the play button, just in front of it, so it moves
			// with the button.
			gui.tChallengePlay.transform.parent = gui.bChallengePlay;
			gui.tChallengePlay.transform.localPosition = new Vector3(0, 0, -0.1f);
			gui.tCollectionTabUpgradeDetail.transform.parent = gui.tabCollectionUpgradeDetail;
			// Resizing works only because Blank gave this button-named field a BoxCollider; the
			// pause button gets a smaller square one.
			gui.bPause.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.5f);
			foreach (Transform arrow in new[] { gui.bChallengePrevious, gui.bChallengeNext, gui.bCollectionPrevious, gui.bCollectionNext })
				arrow.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.5f);
			// Rows of the pieces whose height no script sets.
			void Y(Component c, float y) { c.transform.localPosition = new Vector3(c.transform.localPosition.x, y, c.transform.localPosition.z); }
			// The start button is put at y -10.
			Y(gui.bPressStart, -10);
			Y(gui.bChallengePrevious, 1); Y(gui.bChallengeNext, 1); Y(gui.tChallengeChoid, 1); Y(gui.tChallengeUnlockMessage, -0.8f);
			Y(gui.bCollectionWall, 3); Y(gui.bCollectionHoop, 2); Y(gui.bCollectionBall, 1); Y(gui.bCollectionUpgrade, 0);
			Y(gui.bCollectionBack, 4.2f); Y(gui.tabCollectionUpgradeDetail, 1.5f);
			Y(gui.tCollectionSelectionName, -2); Y(gui.bCollectionPrevious, -2); Y(gui.bCollectionNext, -2);
			Y(gui.bCollectionBuyG, -3.3f); Y(gui.bCollectionBuyCash, -3.3f);
			Y(gui.bResultRetry, -4.2f); Y(gui.bResultExit, -4.2f);
			gui.bResultRetry.GetComponent<BoxCollider>().size = new Vector3(1.4f, 0.8f, 0.5f);
			gui.bResultExit.GetComponent<BoxCollider>().size = new Vector3(1.4f, 0.8f, 0.5f);
			// Field names and the texts to show alternate here: pair i is labels[2i] and labels[2i
			// + 1], and it goes to rows[i]. For example, i = 2 puts "Shots" on tsResultBallShooted
			// at y 1.2.
			string[] labels = { "tsResultGameMode", "Mode", "tsResultAccuracy", "Result", "tsResultBallShooted", "Shots", "tsResultBallPoint", "Baskets",
				"tsResultBallPointWall", "Wall baskets", "tsResultHightScore", "High score", "tsResultYouScore", "Your score", "tsResultMoney", "Coins" };
			float[] rows = { 3.2f, 2.2f, 1.2f, 0.6f, 0, -0.8f, -1.4f, -2 };
			for (int i = 0; i < 8; i++)
			{
				// The label is found by its field name through reflection, on a field that Wire
				// created.
				tk2dTextMesh label = (tk2dTextMesh)typeof(ScriptGUIControl).GetField(labels[2 * i]).GetValue(gui);
				label.text = labels[2 * i + 1];
				label.Commit();
				Y(label, rows[i]);
			}
			// The value texts share their labels' rows; for example, tvResultBallShooted sits at
			// 1.2, beside "Shots".
			Y(gui.tvResultGameMode, 2.7f); Y(gui.tvResultGameModeType, 2.7f); Y(gui.tvResultBallShooted, 1.2f); Y(gui.tvResultBallPoint, 0.6f);
			Y(gui.tvResultBallPointWall, 0); Y(gui.tvResultHightScore, -0.8f); Y(gui.tvResultYouScore, -1.4f); Y(gui.tvResultMoneyGot, -2); Y(gui.tvResultMoneyAll, -2.6f);
			// The button is made under resultWindowAll, which Wire created. Its message goes to
			// the GUI root.
			TkButton("bFacebook", gui.resultWindowAll, new Vector3(0, -3.3f, 0), guiCam, root, "activeFacebookButton");
			return gui;
		}

		/// <summary>The style arrays: 7 walls, 21 hoops and 51 balls of placeholder textures.</summary>
		static ScriptChangeStyle BuildStyle(ScriptGUIControl gui, World world)
		{
			ScriptChangeStyle style = Make("StyleManager", null, Vector3.zero).AddComponent<ScriptChangeStyle>();
			style.gui = gui;
			// There is one texture per entry in GlobalVar's name arrays, named after that entry,
			// so each array is as long as its list of names.
			style.tScene = Many(GlobalVar.wallName.Length, i => new Texture { name = GlobalVar.wallName[i] });
			style.tHoop = Many(GlobalVar.hoopName.Length, i => new Texture { name = GlobalVar.hoopName[i] });
			style.tBall = Many(GlobalVar.ballName.Length, i => new Texture { name = GlobalVar.ballName[i] });
			// The same array objects built for the world are shared here, not copied.
			style.hoopModel = world.hoopModel;
			style.hoopModelAnimate = world.hoopModelAnimate;
			style.hoopCollider = world.hoopCollider;
			Wire(style, style.transform);
			return style;
		}

		/// <summary>The rating panel: shown on exit from a round, closed by its Later button.</summary>
		static CheckRating BuildRatingPanel(Camera guiCam, Transform guiRoot)
		{
			GameObject panel = Make("RatingPanel", guiRoot, Vector3.zero);
			// The rating panel is shown at (0, 0, 6) under the GUI root and starts hidden at y 20.
			Panel(panel, new Vector3(0, 0, 6), new Vector3(0, 20, 6));
			Text("tRate", panel.transform, new Vector3(0, 1, 0), "Enjoying the game? Rate it!");
			// Later sends "Hide" to the panel, where the movement component added by Panel
			// receives it.
			TkButton("bRateLater", panel.transform, new Vector3(0, -1, 0), guiCam, panel, "Hide");
			return panel.AddComponent<CheckRating>();
		}

		/// <summary>The more-games list, seen by its own camera, and its slot prefab.</summary>
		static void BuildMoreGames(Camera slotCam, ScriptGUIControl gui)
		{
			GameObject region = Make("MoreGames", null, MoreGamesOrigin);
			GameObject managerObject = Make("EVDAZAMoreGamesManager", region.transform, Vector3.zero);
			managerObject.AddComponent<GameAds>();
			EVDAZAMoreGamesManager manager = managerObject.AddComponent<EVDAZAMoreGamesManager>();
			// The same product name is given to the nag manager in Splash.
			manager._ProductName = ProductName;
			manager.cam = slotCam;
			// This reads ItemGap from the new manager: a gap of g gives a step of (0, -g, 0)
			// between slots.
			manager.distanceBetweenSlot = new Vector3(0, -manager.ItemGap, 0);
			manager.moregameAlpha = Make("moregameAlpha", region.transform, Vector3.zero);
			// The alpha layer (z 12) and the background (z 11) both start hidden at y 30 and slide
			// to y 0.
			Panel(manager.moregameAlpha, new Vector3(0, 0, 12), new Vector3(0, 30, 12));
			manager.moregameBG = Make("moregameBG", region.transform, Vector3.zero);
			Panel(manager.moregameBG, new Vector3(0, 0, 11), new Vector3(0, 30, 11));
			manager.DiscribtionText = Text("DiscribtionText", manager.moregameBG.transform, new Vector3(0, 0, -0.5f), "");
			// The description text starts inactive.
			manager.DiscribtionText.gameObject.active = false;
			GameObject close = Button("bMoreGamesClose", manager.moregameBG.transform, new Vector3(6, 4, -0.5f), new Vector3(1, 0.8f, 0.5f));
			close.AddComponent<tk2dSprite>().spriteNames = new List<string> { "close" };
			// The close button presses through the slot camera and sends "Hide" to the manager's
			// object.
			DragButtonTK2D drag = close.AddComponent<DragButtonTK2D>();
			drag.ButtonUp = "close";
			drag.cam = slotCam;
			drag.target = managerObject;
			drag.message = "Hide";
			// In front of colliderBlockInput, so that it can also hide the list it showed.
			GameObject toggle = Button("bMoreGamesSwitch", gui.bMoreGame, new Vector3(2.1f, 0, -9.5f), new Vector3(1.2f, 0.8f, 0.2f));
			// The switch is a child of bMoreGame at local z -9.5. It uses the GUI camera and sends
			// "Show" or "Hide" to the manager's object, depending on its state.
			toggle.AddComponent<tk2dSprite>().spriteNames = new List<string> { "list-off", "list-on" };
			SwitchTK2D sw = toggle.AddComponent<SwitchTK2D>();
			sw.ButtonOff = "list-off";
			sw.ButtonOn = "list-on";
			sw.cam = gui.camGui;
			sw.targetOn = sw.targetOff = managerObject;
			sw.messageOn = "Show";
			sw.messageOff = "Hide";
			manager.objectMainSlot = Make("objectMainSlot", region.transform, Vector3.zero);
			Panel(manager.objectMainSlot, new Vector3(-5, 0.5f, 10), new Vector3(-5, 30, 10));
			// The first slot's transform is the main slot panel itself.
			manager.tranformFirstSlot = manager.objectMainSlot.transform;
			manager.scrollUp = Make("scrollUp", region.transform, new Vector3(-6, -3.5f, 10)).transform;
			manager.scrollDown = Make("scrollDown", region.transform, new Vector3(6, -4.2f, 10)).transform;
			// The blocker covers 20 × 12 under the GUI root and starts disabled, so until it is
			// switched on, Tap and Look ignore it.
			BoxCollider block = Make("colliderBlockInput", gui.transform, new Vector3(0, 0, 1)).AddComponent<BoxCollider>();
			block.size = new Vector3(20, 12, 0.5f);
			block.enabled = false;
			manager.colliderBlockInput = block;
			manager.skin = new GUISkin();
			manager.moreGamesSlotPrefab = SlotPrefab(slotCam);
		}

		/// <summary>One slot, laid out to read upright once the list turns it a quarter turn.</summary>
		static MoreGameObject SlotPrefab(Camera slotCam)
		{
			GameObject slot = Make("MoreGameSlot", null, Vector3.zero);
			MoreGameObject m = slot.AddComponent<MoreGameObject>();
			// The texts are laid out along x (name 2.2, two descriptions 1.4 and 0.9, price 0.2),
			// with the icon at 3.2.
			m.GameName = Text("GameName", slot.transform, new Vector3(2.2f, 0, 0), "");
			m.GameDiscribe1 = Text("GameDiscribe1", slot.transform, new Vector3(1.4f, 0, 0), "");
			m.GameDiscribe2 = Text("GameDiscribe2", slot.transform, new Vector3(0.9f, 0, 0), "");
			m.priceText = Text("priceText", slot.transform, new Vector3(0.2f, 0, 0), "");
			m.GameICon = Make("GameICon", slot.transform, new Vector3(3.2f, 0, 0));
			m.GameICon.AddComponent<Renderer>();
			// The get-it button's collider is 0.8 by 2, long along y. It sends "OpenLinkLoadGame"
			// to the slot through the slot camera.
			ButtonTK2D getIt = TkButton("bGetIt", slot.transform, new Vector3(-1.2f, 0, 0), slotCam, slot, "OpenLinkLoadGame");
			getIt.GetComponent<BoxCollider>().size = new Vector3(0.8f, 2, 0.5f);
			getIt.gameObject.AddComponent<tk2dButton>();
			getIt.gameObject.AddComponent<getItBtnMoreGame>();
			Engine.MakePrefab(slot);
			return m;
		}
	}
}
