// The menu scene, as a Unity scene holds it: each object built hidden, wired as the scripts' field
// names say (an unset GameObject or UILabel field gets an object of its own, named after it), then
// shown in turn, so the engine stand-in wakes it; the first frame runs the Starts.
using System.Linq;
using System.Reflection;
using UnityEngine;

public class MenuScene
{
	public MenuManager menu;
	public AudioManager audio;
	public CarsManager cars;
	public GameData data;
	public TopBarBeahviour topBar;
	public GarageMenu garage;
	public BossRaceSubMenuBehaviour boss;
	public GetCarVisuals raceCar;
	public Animation animation;

	public MenuScene()
	{
		// Clear empties the global object list, coroutine queue, pending Starts and clock, so Find
		// and tag lookups see only this scene; PlayerPrefs are kept, so saved values carry into
		// the next scene.
		EngineLoop.Clear();
		// Indexed by colour ids: 0 white, 1 red, 2 blue, 3 black.
		Color[] colours = { new Color(1, 1, 1), new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 0, 0) };
		// Tag lookups only see active objects, so this tag is found only once the activation loop
		// below shows it.
		Make<AudioSource>("RaceNowAudio").gameObject.tag = "RaceNowAudio";
		audio = Make<AudioManager>("AudioManager");
		audio.gameObject.tag = "AudioManager";
		audio.Fx = Make<AudioSource>("Fx");
		audio.Music = Make<AudioSource>("Music");
		audio.FxClips = new[] { "Click", "Back", "Popup", "RaceNow", "Unlock", "Coins" }.Select(n => new AudioClip { name = n }).ToArray();
		data = Make<GameData>("GameData");
		cars = Make<CarsManager>("CarsManager");
		cars.cars_specs = new[] { Car("Alpha", 1, 20, true, 0), Car("Beta", 1, 40, false, 1), Car("Gamma", 2, 35, true, 1) };
		cars.Cars = cars.cars_specs.Select(c => new GameObject(c.myName)).ToArray();
		// CarsManager is still hidden, so its Awake, which indexes cars_specs by the saved
		// C_CarID, runs only at activation, after cars_specs is set.
		cars.Dis_Cars();

		menu = Make<MenuManager>("MenuManager");
		topBar = Make<TopBarBeahviour>("TopBar");
		topBar.datamanager = data;
		topBar.carsmanager = cars;
		garage = Make<GarageMenu>("GarageMenu");
		garage.menumanager = menu;
		garage.carmanager = cars;
		garage.datamanager = data;
		garage.Colors = colours;
		garage.MyParent = garage.gameObject.AddComponent<MyBehaviour>();
		boss = Make<BossRaceSubMenuBehaviour>("BossRaceMenu");
		boss.menumanager = menu;
		boss.datamanager = data;
		boss.carsmanager = cars;
		boss.levelsmanager = boss.gameObject.AddComponent<OponentsManager>();
		// Level reads the cars field, so these come after it is set; the tests use entry 1 for
		// season 2.
		boss.MyLevel_Details = new[] { Level(1, 15, 32), Level(0, 30, 52) };
		boss.OponentsSpriteHandler = boss.gameObject.AddComponent<OponentLockBehaviour>();
		boss.OponentsSpriteHandler.LevelSprites = new[] { Hidden("Level1_Oponents"), Hidden("Level2_Oponents") };
		boss.OponentsSpriteHandler.Locks = new[] { Hidden("Lock1"), Hidden("Lock2") };
		menu.TopBar = topBar.gameObject;
		menu.GarageMenu = garage.gameObject;
		menu.BossRaceMenu = boss.gameObject;
		menu.RaceMenu = Make<MyBehaviour>("RaceMenu").gameObject;
		// Runs after the explicit assignments, so it fills only fields still null, such as
		// MenuManager's Menues, Rig_Cam, Menu_Cam, popups and upgrade and customize menus; it must
		// come before Menu_Cam is used below and before the loop that finds Menues and Menu_Cam by
		// name.
		new Component[] { menu, topBar, garage, boss }.ToList().ForEach(Wire);

		raceCar = Make<GetCarVisuals>("RaceCar");
		raceCar.gameObject.AddComponent<ScrollCarEnv>().CarBody = new Material();
		raceCar.gameObject.AddComponent<FF_DragCarController>().OldCarName = "Alpha";
		raceCar.colours = colours;
		raceCar.myTextures = cars.cars_specs[0].myTextures;

		AnimDelay animDelay = Make<AnimDelay>("AnimPanel");
		animation = animDelay.gameObject.AddComponent<Animation>();
		// Animation.Play returns false for a name never added, so the clip is registered under
		// Appear.
		animation.AddClip(new AnimationClip(), "Appear");
		animDelay.MyAnim = "Appear";
		animDelay.AnimAppearSpeed = 1.5f;
		animDelay.myDelay = 1;
		Make<AutoDisable>("NoticePanel").Delay = 3;
		Make<CamDisable>("CamPanel").Cam = menu.Menu_Cam;

		// Waking order: RaceNowAudio and both sources are active before AudioManager wakes, and
		// GameData and CarsManager before TopBar; objects not listed, such as the garage and boss
		// menus, stay hidden.
		foreach (GameObject go in new[] { "RaceNowAudio", "Fx", "Music", "AudioManager", "GameData", "CarsManager", "MenuManager", "TopBar", "Menues", "Menu_Cam", "RaceCar" }.Select(Find))
			go.SetActive(true);
		// Runs the Starts queued by these activations, TopBar's among them, without moving the
		// clock.
		EngineLoop.Advance(0);
	}

	public static GameObject Find(string name) => EngineLoop.Objects.FirstOrDefault(o => o.name == name);

	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Adding to a hidden object queues no Awake, so callers can set fields first.
	/// </summary>
	static T Make<T>(string name) where T : Component, new() => Hidden(name).AddComponent<T>();

	static void Wire(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.GetValue(c) == null))
		{
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Hidden(f.Name));
			if (f.FieldType == typeof(UILabel)) f.SetValue(c, new GameObject(f.Name).AddComponent<UILabel>());
		}
	}

	/// <summary>
	/// For example, Gamma at level 2 with score 35 gets engineclass Class C, power 350, weight
	/// 1035, grip 17 by integer division and turbo stage 3.
	/// </summary>
	static CarSpecs Car(string name, int level, int score, bool purchased, int vinyl) => new CarSpecs {
		myName = name, engineclass = "Class " + (char)('A' + level), CarLevel = level, C_Car_Score = score,
		StockPower_Value = score * 10, StockeWeight_Value = 1000 + score, StockGrip_Value = score / 2, StockGear_Value = 5,
		Turbo_Stage = score / 10, CurrentVinylIndex = vinyl, CarColorID = level, RewardMoney = new[] { 0, 250 }, VinylsColorID = new[] { 0, 3 },
		isPurchased = purchased, mymaterial = new Material(), myTextures = new[] { new Texture { name = "Plain" }, new Texture { name = "Flames" } } };

	MyBossSpecifications Level(int current, params int[] rides) => new MyBossSpecifications {
		CurrentOponent = current, carsmanager = cars, OponentRidelvl = rides,
		OponentsName = new[] { "Rex", "Vera" }, OponentsRideName = new[] { "Torino", "Falcon" }, OponentsProfession = new[] { "Mechanic", "Courier" },
		OponentsDriveStyle = new[] { "Calm", "Wild" }, OponentsStrenght = new[] { "Launch", "Top speed" },
		OponentsAge = new[] { 31, 27 }, RaceReward = new[] { 500, 800 }, CarsId = new[] { 1, 2 } };
}
