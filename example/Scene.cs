// The scene the scripts expect, built in code where the engine would load it from its scene file:
// every object a script reaches through an instance or a field, the prefabs and textures that
// Resources.Load names, and ShootHandler's ball prefabs. Every sprite is a blank placeholder.
// Sizes: a camera 10 units tall on a 1080 x 1920 screen, the character in the middle.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build must run once, before Program's first frame, because Item, Child and the scripts all rely
/// on the objects it makes; each call makes a whole new set.
/// </summary>
public static class Scene
{
	/// <summary>
	/// This one sprite goes on every renderer that SpriteOn fills, and it is null until Build sets
	/// it.
	/// </summary>
	static Sprite blank;

	public static void Build()
	{
		// This comes first because every SpriteOn call below hands out this shared sprite.
		blank = Placeholder();
		foreach (string texture in new[] { "chupaMobileBall", "ball", "giant_ball", "tiny_ball" })
			Resources.Register(texture, new Texture2D(64, 64));
		// Each name must be a component class of the Game assembly with a public spriteRenderer
		// field, because NewBonus finds the class and the field by reflection.
		foreach (string bonus in new[] { "LevelUpBonus", "BombBonus", "CoinBonus", "DoubleShootBonus", "LaserBonus", "TimeBonus" })
			Resources.Register(bonus, NewBonus(bonus));
		Resources.Register("Brick", NewBrick("Brick", 0.5f));
		// The half brick is half as tall, and NewBrick shifts its box down so that it covers the
		// lower half of a whole brick's 0.5 units.
		Resources.Register("HalfBrick", NewBrick("HalfBrick", 0.25f));
		GameObject particle = Make("hitParticle");
		HitParticle hitParticle = particle.AddComponent<HitParticle>();
		hitParticle.time = 0.5f;
		hitParticle.audioSource = particle.AddComponent<AudioSource>();
		Resources.Register("hitParticle", particle);
		GameObject bombEffect = Make("BombGraphicEffect");
		bombEffect.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		bombEffect.AddComponent<BombGraphicEffect>();
		SpriteOn(bombEffect);
		Resources.Register("BombGraphicEffect", bombEffect);
		GameObject coinText = Make("CoinPlus1FadeText");
		coinText.AddComponent<TextMesh>().text = "+1";
		coinText.AddComponent<MeshRenderer>();
		coinText.AddComponent<CoinPlus1>().destroyTime = 1;
		Resources.Register("CoinPlus1FadeText", coinText);

		// The camera keeps its default orthographicSize of 5, so the view is 10 units tall on 1920
		// pixels, which is 192 pixels a unit; the world point (1, 0) lands at screen x = 1 × 192 +
		// 540 = 732.
		GameObject camera = Make("Main Camera");
		// Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();

		GameObject managers = Make("GameManager");
		managers.AddComponent<GameManager>();
		managers.AddComponent<BonusHandler>();
		ColorsManager colors = managers.AddComponent<ColorsManager>();
		colors.brickColorOnMaxLife = new Color(1, 0.2f, 0.2f);
		colors.brickColorOnMinLife = new Color(1, 0.9f, 0.3f);
		colors.maxBrickColorOnMaxLifeExceeded = new Color(0.6f, 0.1f, 0.9f);
		colors.minBrickColorOnMaxLifeExceeded = new Color(0.3f, 0.5f, 1);
		managers.AddComponent<Effects>();
		SoundsManager sounds = managers.AddComponent<SoundsManager>();
		// Each public AudioSource field of SoundsManager gets its own AudioSource on the managers
		// object, so a field added there is filled without a change here.
		foreach (var field in typeof(SoundsManager).GetFields())
			if (field.FieldType == typeof(AudioSource))
				field.SetValue(sounds, managers.AddComponent<AudioSource>());
		managers.AddComponent<RateManager>().androidAppStoreUrl = "market://details?id=com.example.game";
		Make("CallAndroid").AddComponent<CallAndroid>();

		GameObject character = Make("Character");
		Character characterScript = character.AddComponent<Character>();
		characterScript.characterSpriteRenderer = SpriteOn(Make("Sprite", character));
		characterScript.characterLaserBonusSprite = Placeholder();
		NewBall("MainBall", character).AddComponent<MainBall>();
		GameObject aim = Make("RedControllerContainer", character);
		aim.AddComponent<RedControllerContainer>();
		// The red controller sits 1.7 units to the right of its container, and the container sits
		// on the character.
		SpriteOn(Make("RedController", aim, 1.7f)).gameObject.AddComponent<RedController>();
		Make("Shooter", character).AddComponent<Shooter>();
		GameObject backShooter = Make("BackShooter", character);
		SpriteOn(backShooter);
		backShooter.AddComponent<BackShooter>();
		// This is a 1 × 1 trigger box centred on the character.
		BoxOn(Make("GameOverBound", character), 1, 1, true).gameObject.AddComponent<GameOverBound>();
		GameObject laser = Make("LaserGraphicalEffect", character);
		LaserGraphicalEffect laserEffect = laser.AddComponent<LaserGraphicalEffect>();
		laserEffect.spriteRenderer = SpriteOn(laser);
		laserEffect.firstSprite = Placeholder();
		laserEffect.secondSprite = Placeholder();
		// The level text sits 1.2 units above the character, and the bonus timer below sits 1.2
		// units under it.
		GameObject levelText = Make("LevelText", character, 0, 1.2f);
		levelText.AddComponent<TextMesh>().text = "Level ";
		levelText.AddComponent<LevelText>();
		GameObject timer = Make("BonusTimer", character, 0, -1.2f);
		timer.AddComponent<MeshRenderer>();
		timer.AddComponent<TextMesh>();
		timer.AddComponent<BonusTimer>();

		ShootHandler shootHandler = Make("ShootHandler").AddComponent<ShootHandler>();
		// The ball prefabs have no parent, and Prefab also registers them under their names (Ball,
		// ChupaBall and so on) for Resources.Load.
		shootHandler.ballGo = Prefab(NewBall("Ball", null));
		shootHandler.chupaGo = Prefab(NewBall("ChupaBall", null));
		shootHandler.giantGo = Prefab(NewBall("GiantBall", null));
		shootHandler.tinyGo = Prefab(NewBall("TinyBall", null));
		shootHandler.backBallGo = Prefab(NewBall("BackBall", null));
		Make("BallsContainer").AddComponent<BallsContainer>();
		Make("BricksGenerator").AddComponent<BricksGenerator>();
		Make("BonusGenerator").AddComponent<BonusGenerator>();
		Make("GraphicEffectsContainer").AddComponent<GraphicEffectsContainer>();
		Make("LaserHandler").AddComponent<LaserHandler>();
		// Bricks come in near the screen's edge; balls past DestroyBound are gone.
		BoxOn(Make("SpawnBound"), 5, 9, true).gameObject.AddComponent<SpawnBound>();
		// The view is 10 units tall and 10 × 1080 / 1920 = 5.625 wide, so the 5 × 9 spawn box and
		// this 4 × 7 box lie inside it, while the 8 × 12 DestroyBound reaches past every edge.
		BoxOn(Make("BonusSpawnBound"), 4, 7, true).gameObject.AddComponent<BonusSpawnBound>();
		BoxOn(Make("DestroyBound"), 8, 12, true).gameObject.AddComponent<DestroyBound>();

		// The shop's items sit 8 units below the centre, outside the view's −5 to 5.
		GameObject shop = Make("ShopBallsContainer", null, 0, -8);
		shop.AddComponent<ShopBallsContainer>();
		// The example's buy command must match these names exactly, spaces included; Simple Ball
		// costs nothing and is the only item unlocked by default.
		ShopItem simpleBall = NewShopItem(shop, "Simple Ball", 0);
		simpleBall.unlockedByDefault = true;
		NewShopItem(shop, "ChupaBall", 10);
		NewShopItem(shop, "Giant Ball", 20);
		NewShopItem(shop, "Tiny Ball", 15);

		GameObject canvas = MakeUI("Canvas");
		// ScoreHandler's Start writes to both texts, so they are assigned here in Build, which
		// Program calls before it runs a frame.
		ScoreHandler score = managers.AddComponent<ScoreHandler>();
		score.scoreText = MakeUI("ScoreText", canvas).AddComponent<Text>();
		score.specialPointsText = MakeUI("CoinsText", canvas).AddComponent<Text>();
		managers.AddComponent<ShopHandler>().shopItemToUse = simpleBall;
		GUIManager gui = managers.AddComponent<GUIManager>();
		// The panels start hidden, and only GUIManager's Show methods and the tutorial's first
		// showing turn them on.
		gui.oneMoreChanceGUI = Panel("OneMoreChance", canvas);
		ShakingEffect shaking = MakeUI("Title", gui.oneMoreChanceGUI).AddComponent<ShakingEffect>();
		shaking.shakingPower = 5;
		shaking.shakingVelocity = 0.05f;
		gui.gameOverGUI = Panel("GameOver", canvas);
		GameObject tapText = MakeUI("TapToContinue", gui.gameOverGUI);
		tapText.AddComponent<CanvasRenderer>();
		IntermittentVisibility blinking = tapText.AddComponent<IntermittentVisibility>();
		blinking.visibleDuration = 0.5f;
		blinking.hiddenDuration = 0.3f;
		// TutorialGUI sits on the hidden panel itself, so ShowIfNeverAppeared turns on the panel
		// that its own script is on.
		gui.tutorialGUI = Panel("Tutorial", canvas).AddComponent<TutorialGUI>();
	}

	// The shop item of that name, or null if there is none.
	public static ShopItem Item(string name) => Child(ShopBallsContainer.instance, name)?.GetComponent<ShopItem>();

	/// <summary>
	/// Only the direct children are checked, in order, and the first one whose name matches exactly
	/// is returned; a deeper child with that name is not found.
	/// </summary>
	public static Transform Child(Component parent, string name)
	{
		for (int i = 0; i < parent.transform.childCount; i++)
			if (parent.transform.GetChild(i).name == name)
				return parent.transform.GetChild(i);
		return null;
	}

	/// <summary>
	/// Each call gives a new 64 × 64 sprite with its pivot at the centre; Character and the laser
	/// effect get their own sprite this way instead of the shared one.
	/// </summary>
	static Sprite Placeholder() => Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));

	/// <summary>
	/// With no parent the object goes at the root and x, y are world coordinates; with a parent
	/// they are offsets from that parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0) =>
		Place(new GameObject(name), parent, x, y);

	static GameObject MakeUI(string name, GameObject parent = null) =>
		Place(new GameObject(name, typeof(RectTransform)), parent, 0, 0);

	/// <summary>
	/// The parent must be set before the position, because SetParent keeps the world position;
	/// setting the local position first would leave it as a different offset under the new parent.
	/// </summary>
	static GameObject Place(GameObject made, GameObject parent, float x, float y)
	{
		made.transform.SetParent(parent?.transform);
		made.transform.localPosition = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>
	/// The object is registered under its own name and handed back, so it can go straight into a
	/// ShootHandler field.
	/// </summary>
	static GameObject Prefab(GameObject prefab)
	{
		Resources.Register(prefab.name, prefab);
		return prefab;
	}

	static SpriteRenderer SpriteOn(GameObject owner)
	{
		SpriteRenderer renderer = owner.AddComponent<SpriteRenderer>();
		renderer.sprite = blank;
		return renderer;
	}

	static BoxCollider2D BoxOn(GameObject owner, float width, float height, bool trigger)
	{
		BoxCollider2D box = owner.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// This is a UI object under the canvas, hidden from the start.
	/// </summary>
	static GameObject Panel(string name, GameObject canvas)
	{
		GameObject panel = MakeUI(name, canvas);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>
	/// The item is made a child of the shop container, which is where Scene.Item looks it up by
	/// name.
	/// </summary>
	static ShopItem NewShopItem(GameObject shop, string name, int price)
	{
		GameObject item = Make(name, shop);
		SpriteOn(item);
		ShopItem shopItem = item.AddComponent<ShopItem>();
		shopItem.price = price;
		return shopItem;
	}

	// The ball's body and collider are on a child, and its sprite below that, so that a hit
	// reads the ball's tag on the collider's parent.
	static GameObject NewBall(string name, GameObject parent)
	{
		GameObject ball = Make(name, parent);
		ball.tag = "Ball";
		// At half scale, the ball and everything under it are scaled by 0.5.
		ball.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		GameObject body = Make("Collider", ball);
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<CircleCollider2D>().radius = 0.33f;
		GameObject sprite = Make("Sprite", body);
		sprite.AddComponent<BallSprite>();
		SpriteOn(sprite);
		// The back ball gets the BackBall script and no collision listener; every other ball gets
		// Ball on the top object and BallCollisionListener on the body.
		if (name == "BackBall")
		{
			ball.AddComponent<BackBall>();
			return ball;
		}
		body.AddComponent<BallCollisionListener>();
		ball.AddComponent<Ball>();
		return ball;
	}

	// Half bricks are the bottom half of a whole one, so their quarter turns show.
	static GameObject NewBrick(string name, float height)
	{
		GameObject brick = Make(name);
		brick.tag = "Brick";
		Brick brickScript = brick.AddComponent<Brick>();
		brickScript.spriteRenderer = SpriteOn(brick);
		brick.AddComponent<BrickSpawnAnimation>();
		brick.AddComponent<Rigidbody2D>().isKinematic = true;
		// A whole brick's box stays centred and a half brick's box shifts down: (0.25 − 0.5) / 2 =
		// −0.125 puts the half brick's box from −0.25 to 0, the lower half of a whole brick's
		// −0.25 to 0.25.
		Vector2 offset = new Vector2(0, (height - 0.5f) / 2);
		BoxOn(brick, 0.5f, height, false).offset = offset;
		brickScript.lifeText = Make("LifeText", brick).AddComponent<TextMesh>();
		GameObject listener = Make("MergeListener", brick);
		// The merge listener's trigger reaches 0.025 beyond each edge of the brick's box and uses
		// the same offset.
		BoxOn(listener, 0.55f, height + 0.05f, true).offset = offset;
		listener.AddComponent<MergeListener>().brick = brickScript;
		return brick;
	}

	static GameObject NewBonus(string name)
	{
		GameObject bonus = Make(name);
		// Type.GetType returns null for a name that is not a class in the Game assembly, and the
		// GetField call then throws.
		System.Type type = System.Type.GetType(name + ", Game");
		type.GetField("spriteRenderer").SetValue(bonus.AddComponent(type), SpriteOn(bonus));
		bonus.AddComponent<CircleCollider2D>().radius = 0.3f;
		Make("LifeText", bonus).AddComponent<TextMesh>();
		return bonus;
	}
}
