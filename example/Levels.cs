// The game's two levels, built in code as Unity would load them from the scene files that the
// project does not have: every script placed and its public fields set as the Inspector would, and
// the art as blank named placeholders.
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// The order of the list gives each level its index for Application.LoadLevel: Menu is 0 and
	/// Level1 is 1. Clearing first keeps a second call from adding the two levels again.
	/// </summary>
	public static void Register()
	{
		Engine.levels.Clear();
		Engine.levels.Add(("Menu", Menu));
		Engine.levels.Add(("Level1", Level1));
	}

	static void Menu()
	{
		EnemiesMeniAnim enemies = Add<EnemiesMeniAnim>("EnemiesMeniAnim");
		enemies.animate = true;
		enemies.startPos = new Vector3(0, 0, 6);
		enemies.endPos = Vector3.zero;
		// For i = 1 and 2, the local x of i * 2 - 3 places the two menu enemies at -1 and 1 under
		// the EnemiesMeniAnim object.
		for (int i = 1; i <= 2; i++)
		{
			EnemyMeni enemy = Add<EnemyMeni>("EnemyMeni" + i, enemies.transform);
			enemy.transform.localPosition = new Vector3(i * 2 - 3, 0, 0);
			// Each enemy gets a child named Enemy2DFP that carries both an Animator and a
			// SpriteRenderer.
			Add<Animator>("Enemy2DFP", enemy.transform).gameObject.AddComponent<SpriteRenderer>();
		}

		SpriteRenderer logo = Add<SpriteRenderer>("Logo");
		logo.transform.position = new Vector3(0, 2, 0);
		logo.sortingLayerName = "Logo";
		logo.sortingOrder = 3;
		logo.gameObject.AddComponent<Sort>();
		Add<SpriteRenderer>("LogoFish", logo.transform);
		Add<SpriteRenderer>("LogoBubbles", logo.transform);
		enemies.Logo = new SpriteRenderer[] { logo };
		enemies.text = Add<UILabel>("tap");
		// The tap label starts disabled. Its field is set here so that EnemiesMeniAnim gets the
		// label itself.
		enemies.text.enabled = false;

		Add<SpriteRenderer>("Background").gameObject.AddComponent<ScaleRelativeToScreenSize>();
		Add<UILabel>("Title").gameObject.AddComponent<SetFontSize>().size = 24;
		// AddComponent returns the Rotator, and its transform is the Bubble object's transform, so
		// this line moves the Bubble.
		Add<SpriteRenderer>("Bubble").gameObject.AddComponent<Rotator>().transform.position = new Vector3(2, 1, 3);
		FPS();
	}

	static void Level1()
	{
		Add<Camera>("Camera").transform.position = new Vector3(0, 10, -2);
		Add<LevelRenderSettings>("LevelRenderSettings").fogColor = new Color(0.1f, 0.3f, 0.5f, 1);

		Fish fish = Add<Fish>("Fish");
		// Fish uses the Player tag, and formation piranhas use Enemy.
		fish.gameObject.tag = "Player";
		fish.transform.position = new Vector3(0, 0, -3);
		fish.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		// The collider size is multiplied by the fish's scale of 0.8. That makes a box 0.4 wide
		// and 0.64 deep, reaching 0.2 to each side in x and 0.32 in z.
		Box(fish.gameObject, 0.5f, 0.8f);
		fish.gameObject.AddComponent<Animator>();
		fish.topPos = 2.5f;
		// Both effects are prefabs that leave the running level. They come back only as clones
		// made by Instantiate.
		fish.blood = Effect("Blood", 1.5f);
		fish.bubblesPrefab = Effect("Bubbles", 0.75f);
		fish.txtScore = Add<UILabel>("txtScore");
		fish.piranhaSnd = Clip("piranha");
		fish.pointSnd = Clip("point");
		fish.dieSnd = Clip("die");
		fish.bigSplashs = new AudioClip[] { Clip("bigSplash") };
		fish.smallSplashs = new AudioClip[] { Clip("smallSplash") };

		GameManager manager = Add<GameManager>("GameManager");
		manager.player = fish.transform;
		manager.txtStartCounter = Add<UILabel>("txtStartCounter");
		// A bare GameObject has no script of its own. The GameObject constructor still adds it to
		// Engine.objects.
		manager.Instruction = new GameObject("Instruction");
		TapIconsBlink icons = manager.Instruction.AddComponent<TapIconsBlink>();
		// TapIcon puts each sprite under the Instruction object through the TapIconsBlink
		// transform.
		icons.sprites = new UISprite[] { TapIcon("TapLeft", icons), TapIcon("TapRight", icons) };
		icons.color1 = Color.white;
		icons.color2 = new Color(1, 1, 1, 0.2f);
		Blink blink = Add<UILabel>("Blink", manager.Instruction.transform).gameObject.AddComponent<Blink>();
		blink.color1 = Color.white;
		blink.color2 = new Color(1, 1, 1, 0);
		manager.tensionSnds = new AudioClip[] { Clip("tension1"), Clip("tension2") };
		manager.goldLabel1 = Add<UILabel>("goldLabel1");
		manager.goldLabel2 = Add<UILabel>("goldLabel2");
		manager.price_5 = Add<UILabel>("price_5");
		manager.price_15 = Add<UILabel>("price_15");
		manager.price_50 = Add<UILabel>("price_50");
		manager.price_150 = Add<UILabel>("price_150");
		manager.price_500 = Add<UILabel>("price_500");

		EnemyManager enemies = Add<EnemyManager>("EnemyManager");
		// With gap -1.75 and width 1.5, the slots at -2.1 and -1.4 are skipped, which leaves 5
		// piranhas. The right formation mirrors this. The centre formation, with gap 0 and width
		// 2, skips -0.7, 0 and 0.7, which leaves 4.
		enemies.formationsLeft = new GameObject[] { Formation("FormationLeft", -1.75f, 1.5f) };
		enemies.formationsReight = new GameObject[] { Formation("FormationRight", 1.75f, 1.5f) };
		enemies.formationsCenter = new GameObject[] { Formation("FormationCenter", 0, 2) };
		enemies.InstatiatePosition = new Vector3(0, 0, 12);
		enemies.InstatiatePosition1 = new Vector3(0, 0, 13);
		enemies.enemySnds = new AudioClip[] { Clip("enemy1"), Clip("enemy2") };

		ConsumableManager consumables = Add<ConsumableManager>("ConsumableManager");
		// The foods go in two rows of five. The term i % 5 - 2 runs from -2 to 2, so x runs from
		// -1.6 to 1.6, and z runs from 10 to 19. For example, i = 7 gives (0, 0, 17).
		for (int i = 0; i < 10; i++)
			Consumable("Food" + (i + 1), "Food", consumables.transform).transform.position = new Vector3((i % 5 - 2) * 0.8f, 0, 10 + i);
		// A null parent makes the tablet a top-level object. It is not turned into a prefab, so it
		// stays live in the level.
		consumables.burnFatTablet = Consumable("TabletBurnFat", "TabletBurnFat", null).gameObject;
		consumables.burnFatTablet.transform.position = new Vector3(1, 0, 12);
		consumables.gold = Add<Gold>("Gold").gameObject;
		consumables.gold.tag = "Gold";
		consumables.gold.transform.position = new Vector3(-1, 0, 15);
		Box(consumables.gold, 0.4f, 0.4f);

		Terrain terrain = Add<Terrain>("Terrain");
		terrain.mats = new Material[] { Art("rocks1"), Art("rocks2"), Art("sand1"), Art("sand2") };
		// The three pieces sit at z -7.5, 0 and 7.5. The first gets mats[0], and the other two get
		// mats[2].
		for (int i = 0; i < 3; i++)
		{
			Renderer piece = Add<Renderer>("TerrainPiece" + (i + 1), terrain.transform);
			piece.transform.position = new Vector3(0, -1, i * 7.5f - 7.5f);
			piece.transform.localEulerAngles = new Vector3(0, 270, 0);
			piece.material = terrain.mats[i == 0 ? 0 : 2];
		}
		Add<Animator>("Anemona").gameObject.AddComponent<Anemona>().transform.position = new Vector3(2.2f, -0.5f, 7.5f);
		// The fish is passed in so that Menus can link it to the SaveMe it builds.
		Menus(fish);
		FPS();
	}

	/// <summary>
	/// The results panel, the second-chance offer and the shop.
	/// </summary>
	static void Menus(Fish fish)
	{
		Panel panel = Add<Panel>("Panel");
		// Only the out position is set here. The panel itself stays at the origin, where Add
		// placed it.
		panel.outPosition = new Vector3(0, 10, 0);
		panel.txtScr = Add<UILabel>("txtScr", panel.transform);
		panel.txtBest = Add<UILabel>("txtBest", panel.transform);
		panel.VideoPanel = Add<UISprite>("VideoPanel", panel.transform).gameObject;
		panel.VideoPanel.AddComponent<VideoFramesPlay>();
		// The SocialPanel is made bare and then parented. The parent setter keeps its world
		// origin, so its local position is also zero.
		panel.SocialPanel = new GameObject("SocialPanel");
		panel.SocialPanel.transform.parent = panel.transform;
		Transform social = panel.SocialPanel.transform;
		Add<Tweet>("Tweet", social);
		Add<TwitterSite>("TwitterSite", social);
		Add<FacebookSite>("FacebookSite", social);
		Add<GooglePlay>("GooglePlay", social);
		Add<Leaderboards>("Leaderboards", social);
		Add<Play>("Play", social);
		Add<ToMenu>("ToMenu", social);
		panel.lblNew = Add<UISprite>("lblNew", panel.transform).gameObject;
		panel.lblNew.SetActive(false);
		panel.sound = Clip("results");

		SaveMe saveMe = Add<SaveMe>("SaveMe");
		fish.saveMe = saveMe;
		// The chained assignment gives the out position and the start position the same value, so
		// SaveMe starts at its out position.
		saveMe.outPosition = saveMe.transform.position = new Vector3(0, -10, 0);
		saveMe.slider = Add<UISlider>("Slider", saveMe.transform);
		// The gold label sits under a GoldWidget, which is under SaveMe, so the label's UIRect
		// parent is that widget.
		saveMe.txtGold = Add<UILabel>("txtGold", Add<UIWidget>("GoldWidget", saveMe.transform).transform);
		saveMe.panel = panel;
		saveMe.sound = Clip("saveMe");

		Shop shop = Add<Shop>("Shop");
		saveMe.shop = shop;
		// SaveMe and Shop hold references to each other, and both must be set before either is
		// used.
		shop.saveme = saveMe;
		shop.outPosition = shop.transform.position = new Vector3(10, 0, 0);
		shop.sound = Clip("shop");
		// One BuyButton is made for each GoldPack value, named after that value, in the order of
		// the enum.
		foreach (BuyButton.GoldPack pack in System.Enum.GetValues(typeof(BuyButton.GoldPack)))
		{
			BuyButton button = Add<BuyButton>(pack.ToString(), shop.transform);
			button.shop = shop;
			button.packType = pack;
		}

		// Close lives under SaveMe and is given the shop, the panel and saveMe.
		Close close = Add<Close>("Close", saveMe.transform);
		close.shop = shop;
		close.panel = panel;
		close.saveme = saveMe;
	}

	/// <summary>
	/// The parent is set before the local position is zeroed, so the new object sits exactly at its
	/// parent's position, or at the origin when there is no parent. AddComponent also gives the
	/// component the object's name.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Every box is 1 high. Only the width (x) and the depth (z) vary.
	/// </summary>
	static void Box(GameObject go, float width, float depth)
	{
		go.AddComponent<BoxCollider>().size = new Vector3(width, 1, depth);
	}

	static AudioClip Clip(string name)
	{
		// The clip carries only its name, which PlayClipAtPoint prints.
		return new AudioClip { name = name };
	}

	static Material Art(string name)
	{
		return new Material { name = name };
	}

	/// <summary>
	/// The FPS label sits on the same object as the FPSDisplay.
	/// </summary>
	static void FPS()
	{
		FPSDisplay fps = Add<FPSDisplay>("FPSDisplay");
		fps.label = fps.gameObject.AddComponent<UILabel>();
	}

	static UISprite TapIcon(string name, TapIconsBlink icons)
	{
		UISprite sprite = Add<UISprite>(name, icons.transform);
		sprite.gameObject.AddComponent<TapIcon>().frameNames = new string[] { "tap_1", "tap_2", "tap_3" };
		return sprite;
	}

	/// <summary>
	/// A prefab that destroys itself after its time.
	/// </summary>
	static GameObject Effect(string name, float time)
	{
		SelfDestroy effect = Add<SelfDestroy>(name);
		effect.gameObject.AddComponent<SpriteRenderer>();
		effect.time = time;
		// Taking the object out of Engine.objects keeps its Awake and Update from running in the
		// level.
		Engine.Prefab(effect.gameObject);
		return effect.gameObject;
	}

	/// <summary>
	/// A formation prefab: a root with Enemy and a collider across its row, and a row of piranhas
	/// with a gap of the given width.
	/// </summary>
	static GameObject Formation(string name, float gap, float width)
	{
		// The root collider is 6 wide. It spans the whole row, including the slots in the gap.
		Enemy formation = Add<Enemy>(name);
		Box(formation.gameObject, 6, 0.3f);
		for (int i = -3; i <= 3; i++)
		{
			// A slot at x = i * 0.7 is skipped when it lies less than half the width from the gap
			// centre.
			if (Mathf.Abs(i * 0.7f - gap) < width / 2)
				continue;
			Animator piranha = Add<Animator>("Piranha", formation.transform);
			piranha.gameObject.tag = "Enemy";
			piranha.transform.localPosition = new Vector3(i * 0.7f, 0, 0);
			Box(piranha.gameObject, 0.5f, 0.5f);
		}
		Engine.Prefab(formation.gameObject);
		return formation.gameObject;
	}

	/// <summary>
	/// All consumables share a speed range of 1.5 to 2.5 and a 0.4 by 0.4 box. The tag is the only
	/// thing that tells food from a tablet.
	/// </summary>
	static Consumable Consumable(string name, string tag, Transform parent)
	{
		Consumable consumable = Add<Consumable>(name, parent);
		consumable.gameObject.tag = tag;
		consumable.minSpeed = 1.5f;
		consumable.maxSpeed = 2.5f;
		Box(consumable.gameObject, 0.4f, 0.4f);
		return consumable;
	}
}
