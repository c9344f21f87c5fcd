using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Utility;

/// <summary>
/// Does the scene files' part: builds level 0 (the main menu), level 1 (gameplay) and the prefabs the
/// scripts load, out of the game's own classes. Clips and sprites are named blanks.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Order matters here: the builder and the saved values must be in place, and the prefabs
	/// registered, before the first level loads.
	/// </summary>
	public static void Start()
	{
		// Set before Application.LoadLevel(0) below, so the builder is in place when the first
		// level loads.
		Engine.SceneBuilder = Build;
		UserPrefs.Load();
		// Must come before any level load, because Build instantiates WolfPrefabsRagdoll/Deer
		// through Resources.Load.
		Prefabs();
		Application.LoadLevel(0);
		Engine.EndFrame();
	}

	static void Build(int level)
	{
		// Only one SoundManager is made, so a level load that finds one keeps it and its muted
		// sources.
		if (!Object.FindObjectOfType(typeof(SoundManager)))
			Sound();
		GameObject camera = Make("Main Camera", tag: "MainCamera");
		camera.AddComponent<TouchCamera>();
		GameObject player = Make("Player", tag: "Player");
		Controller lion = player.AddComponent<Controller>();
		lion.Health = 100;
		lion.Name = "Jabari";
		lion.DataKey = "Player";
		player.AddComponent<CapsuleCollider>();
		// Starts hidden; the Customization tab shows it and the other tabs hide it again.
		Make("ColorCamera", player, false);
		// Level 0 gets only the menu and the loading screen. Any other level number gets the
		// gameplay scene.
		if (level == 0)
		{
			Menu("MainMenu", true);
			MainMenu loading = Make("LoadingScreen", null, false).AddComponent<MainMenu>();
			loading.isLoadingScreen = true;
			loading.LoadingScreenText = Ui<Text>(loading.gameObject, "Tip");
			return;
		}
		// These effects exist only in gameplay. A boss kill disables the overlay and returns
		// RotationY from 30 to 0.
		camera.AddComponent<ScreenOverlay>();
		camera.AddComponent<SmoothFollow>().RotationY = 30;

		UIReferenceManager ui = Make("UIReferenceManager").AddComponent<UIReferenceManager>();
		GameObject hud = Make("HUD", tag: "HUD");
		hud.AddComponent<CanvasGroup>();
		GameObject inGameHud = Make("InGameHud", tag: "InGameHud");
		inGameHud.AddComponent<CanvasGroup>();
		// A button is active unless its name ends in "Attack". TouchPanel, Grab and Eat start on;
		// PowerAttack and ElectricAttack stay off until bought.
		ui.HudButtons = new[] { "TouchPanel", "Grab", "Eat", "PowerAttack", "ElectricAttack" }
			.Select(name => Make(name, inGameHud, !name.EndsWith("Attack"))).ToArray();
		ui.Quest = Make("Quest", hud);
		// Hidden until the Hungry pop-up's HungryYes button shows it.
		ui.FoodContainer = Make("FoodContainer", hud, false);
		MainMenu menu = Menu("InGameMenu", false);
		ui.MainMenuReferance = menu.gameObject;
		// Pride sits on the in-game menu's Clan screen, and both of its panels are children of
		// that screen.
		Pride pride = menu.Clan.AddComponent<Pride>();
		pride.Clan = Make("ClanPanel", menu.Clan);
		pride.Kids = Make("KidsPanel", menu.Clan);
		pride.ClanButton = Ui<Image>(menu.Clan, "ClanButton").gameObject;
		pride.KidsButton = Ui<Image>(menu.Clan, "KidsButton").gameObject;
		// Sprites are named blanks; only their names are compared.
		pride.ClanSelected = new Sprite { name = "ClanSelected" };
		pride.ClanDeselected = new Sprite { name = "ClanDeselected" };
		pride.KidsSelected = new Sprite { name = "KidsSelected" };
		pride.KidsDeselected = new Sprite { name = "KidsDeselected" };
		Make("LevelManager", tag: "LevelManager").AddComponent<LevelManager>();
		Make("TutorialManager", tag: "TutorialManager").AddComponent<TutorialManager>();

		// The deer's WalkAreaName points here. A respawned deer appears at this Cube's (10, 0,
		// 10), not at the (12, 0, 10) it starts from.
		Make("Cube", Make("DeerArea")).transform.position = new Vector3(10, 0, 10);
		// Renamed so that lookups by "Deer" find it instead of a "(Clone)" name.
		Object.Instantiate(Resources.Load("WolfPrefabsRagdoll/Deer"), new Vector3(12, 0, 10), Quaternion.identity).name = "Deer";
		// Health 1 with no spare packs, so a single hit of 1 defeats the lioness. Its Controller
		// marks it female for when it joins the clan.
		Charactor lioness = Beast(Make("Lion"), 1, 0, 25);
		lioness.EnemeyAI = lioness.GetComponent<BehaviorTree>();
		lioness.gameObject.AddComponent<Controller>().isFemale = true;
		// Health 2 with one spare pack. Power hits recognise the boss by the EnemyBoss tag.
		Charactor boss = Beast(Make("WolfMaleBoss", tag: "EnemyBoss"), 2, 1, 30);
		boss.EnemeyAI = boss.GetComponent<BehaviorTree>();
		boss.gameObject.AddComponent<Controller>();

		GameObject arena = Make("BossArena");
		arena.AddComponent<Collider>();
		// 44100 * 120 samples at 44100 Hz mono make a 120-second clip.
		arena.AddComponent<AudioSource>().clip = AudioClip.Create("BossMusic", 44100 * 120, 1, 44100, false);
		arena.AddComponent<BossFightInRange>();
		Make("RainSound").AddComponent<AudioSource>().volume = 0.6f;

		GameObject pack = Make("WolfPack");
		Behaviour wolves = pack.AddComponent<Behaviour>();
		// Each trailing number adds one BehaviorTree with that Group. The leader gets groups 0 and
		// 1, the second leader 0 and 2, and Wolf1 and Wolf2 only group 0.
		wolves.leader = Wolf(pack, "WolfLeader", 0, 1);
		wolves.secondaryLeader = Wolf(pack, "WolfSecond", 0, 2);
		wolves.agentGroup = pack;
		Wolf(pack, "Wolf1", 0);
		Wolf(pack, "Wolf2", 0);
	}

	static void Prefabs()
	{
		// Each prefab is registered under the resource path the scripts load it by.
		GameObject bar = Engine.Prefab("UIPrefabs/EnemyHealthBar", new GameObject("EnemyHealthBar"));
		Ui<Image>(bar, "Bar").gameObject.AddComponent<HealthSystem>();
		Engine.Prefab("Effects/bloodSpread", new GameObject("bloodSpread"));
		// The prefab deer has health 1, one spare pack and 10 damage, so ten attacks take the
		// player from 100 to 0.
		Beast(Engine.Prefab("WolfPrefabsRagdoll/Deer", new GameObject("Deer")), 1, 1, 10).WalkAreaName = "DeerArea";
		foreach (string sex in new[] { "Male", "Female" })
		{
			// The path ends in Male or Female, and isFemale follows it.
			Controller partner = Engine.Prefab("Prefabs/UltimateTiger_Player_Partner" + sex, new GameObject("Partner")).AddComponent<Controller>();
			partner.Health = 100;
			partner.isFemale = sex == "Female";
		}
		Pop("Quit");
		Pop("RateUs");
		Pop("Unlocked Successfully");
		Pop("OutOfGems");
		// Each flag picks which behaviour a PopUp script runs.
		Pop("Revive").revive = true;
		Pop("BuyPowerAttack").BuyPowerAttack = true;
		Pop("BuyElectricAttack").BuyElectricAttack = true;
		PopUp questComplete = Pop("QuestComplete");
		questComplete.Value = Constants.XpKillAnimal;
		questComplete.CurrentLevel = Ui<Text>(questComplete.gameObject, "Level");
		PopUp hungry = Pop("Hungry");
		// Hungry gets no Xp text, though Pop has already made the Xp child.
		hungry.Xp = null;
		hungry.popupText.text = "You are hungry! Find something to eat.";
	}

	static PopUp Pop(string name)
	{
		// Every pop-up carries the PopUp tag, which is how open pop-ups are counted.
		GameObject prefab = Engine.Prefab("UI/" + name, new GameObject(name) { tag = "PopUp" });
		PopUp popUp = prefab.AddComponent<PopUp>();
		popUp.Xp = Ui<Text>(prefab, "Xp");
		popUp.popupText = Ui<Text>(prefab, "Message");
		popUp.Gem = Make("Gem", prefab, false);
		return popUp;
	}

	static void Sound()
	{
		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		// Every public AudioClip field gets a blank clip named after it: 22050 samples at 44100
		// Hz, half a second.
		foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(sound, AudioClip.Create(field.Name, 22050, 1, 44100, false));
		// Must follow the loop, or the loop would overwrite this 120-second clip with a
		// half-second one.
		sound.menuBGSound = AudioClip.Create("menuBGSound", 44100 * 120, 1, 44100, false);
		sound.gamePlayEffectsSource = Make("GamePlayEffects", sound.gameObject).AddComponent<AudioSource>();
		sound.EffectsSource = Make("Effects", sound.gameObject).AddComponent<AudioSource>();
		sound.RunAudioSource = Make("Run", sound.gameObject).AddComponent<AudioSource>();
		sound.BackgroundSoundSource = Make("BackgroundMusic", sound.gameObject).AddComponent<AudioSource>();
	}

	/// <summary>
	/// One of the eight-tab menus; its screens start hidden.
	/// </summary>
	static MainMenu Menu(string name, bool active)
	{
		MainMenu menu = Make(name, null, active).AddComponent<MainMenu>();
		GameObject root = menu.gameObject;
		menu.Evolove = Make("Evolve", root, false);
		menu.Evolove.AddComponent<Text>();
		menu.Evolove.AddComponent<Evolve>();
		menu.Map = Make("Map", root, false);
		menu.Setting = Make("Settings", root, false);
		menu.Customization = Make("Customization", root, false);
		menu.Info = Make("Info", root, false);
		menu.Clan = Make("Clan", root, false);
		menu.Store = Make("Store", root, false);
		menu.Storage = Make("Storage", root, false);
		// MenuButtons, UnSelected and Selected are all built from this one array, so index i
		// refers to the same tab in each. The Clan screen's button is named "PrideButton".
		string[] tabs = { "Evolve", "Map", "Settings", "Customization", "Info", "Pride", "Store", "Storage" };
		menu.MenuButtons = tabs.Select(tab => Ui<Button>(root, tab + "Button")).ToArray();
		// Gives each button an Image, so a sprite swap has a target.
		foreach (Button button in menu.MenuButtons)
			button.gameObject.AddComponent<Image>();
		menu.UnSelected = tabs.Select(tab => new Sprite { name = tab + "ButtonOff" }).ToArray();
		menu.Selected = tabs.Select(tab => new Sprite { name = tab + "On" }).ToArray();
		menu.playerStamina = Ui<Image>(root, "Stamina");
		menu.playerHunger = Ui<Image>(root, "Hunger");
		menu.playerEnergy = Ui<Image>(root, "Energy");
		menu.StaminaPercentage = Ui<Text>(root, "StaminaPercentage");
		menu.HungerPercentage = Ui<Text>(root, "HungerPercentage");
		menu.EnergyPercentage = Ui<Text>(root, "EnergyPercentage");
		menu.clanSize = Ui<Text>(root, "ClanSize");
		menu.playerLevel = Ui<Text>(root, "PlayerLevel");
		menu.GemCount = Ui<Text>(root, "GemCount");
		menu.CurrentLevelText = Ui<Text>(root, "CurrentLevel");
		// The three stars start empty; each fills by a share of the level's progress.
		menu.Stars = new[] { "Star1", "Star2", "Star3" }.Select(star => Ui<Image>(root, star)).ToArray();
		foreach (Image star in menu.Stars)
			star.fillAmount = 0;
		return menu;
	}

	/// <summary>
	/// A wild animal as its prefab holds it: health, spare packs, the damage it deals, its tree,
	/// animator, agent, collider and rigidbody.
	/// </summary>
	static Charactor Beast(GameObject animal, float health, int healthPacks, int damage)
	{
		animal.AddComponent<BehaviorTree>();
		Charactor charactor = animal.AddComponent<Charactor>();
		charactor.Health = health;
		charactor.HealthPack = healthPacks;
		charactor.damge = damage;
		// Every corpse can be eaten twice before it goes.
		charactor.DeadPack = 2;
		animal.AddComponent<Animator>();
		animal.AddComponent<NavMeshAgent>();
		animal.AddComponent<CapsuleCollider>();
		animal.AddComponent<Rigidbody>();
		return charactor;
	}

	static GameObject Wolf(GameObject pack, string name, params int[] groups)
	{
		GameObject wolf = Make(name, pack);
		// Each group number adds one tree; a wolf given no numbers gets no tree.
		foreach (int group in groups)
			wolf.AddComponent<BehaviorTree>().Group = group;
		return wolf;
	}

	static T Ui<T>(GameObject parent, string name) where T : Component => Make(name, parent).AddComponent<T>();

	/// <summary>
	/// A new object placed under its parent, switched off and tagged before it gets components, as a
	/// scene file would hold it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// The tag is set before parenting and deactivation. A null or destroyed parent leaves the
		// object at the root.
		GameObject go = new GameObject(name) { tag = tag };
		if (parent)
			go.transform.parent = parent.transform;
		if (!active)
			go.SetActive(false);
		return go;
	}
}
