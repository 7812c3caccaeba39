/*
 * Drives the game scenes frame by frame through Engine and checks what each feature does, using
 * the game objects' state and the lines the host prints into output. Each test class derives from
 * GameTest, so every test starts from cleared prefs, a time scale of 1 and unpaid billing. Scene 0
 * is the title and scene 1 is Level1. Assertions that use Matches with (?s) read output as a log,
 * so they check the order in which the lines were printed as well as their presence.
 */
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void TitleSlidesInFreezesAndLoadsLevel1OnClick()
	{
		// Half a second in, the title animation's z must still lie between 0.1 and 5. By two
		// seconds the title has frozen time and shown its text and a fully opaque logo.
		Load(0);
		Engine.Run(0.5f);
		Assert.InRange(GameObject.Find("EnemiesMeniAnim").transform.position.z, 0.1f, 5f);
		Engine.Run(1.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find<EnemiesMeniAnim>("EnemiesMeniAnim").text.enabled);
		Assert.Equal(1, Find<SpriteRenderer>("Logo").color.a);
		Engine.Click(100);
		Assert.Contains("Loading level 1 Level1", output.ToString());
		Assert.NotNull(GameObject.Find("Fish"));
		// A second route into the game: reload the title and press Return instead of clicking.
		Load(0);
		Engine.Press(KeyCode.Return);
		Assert.NotNull(GameObject.Find("Fish"));
	}

	[Fact]
	public void RoundStartCountsDownThenFishSteersAndFormationComes()
	{
		Load(1);
		Engine.Press(KeyCode.Return);
		Engine.Run(2.1f);
		Assert.False(Find<GameManager>("GameManager").Instruction.activeSelf);
		// The 2.1 s run covers the whole countdown, so 2, 1 and GO must all have been printed, in
		// that order.
		Assert.Matches("(?s)txtStartCounter: 2.*txtStartCounter: 1.*txtStartCounter: GO", output.ToString());
		Assert.Contains("Sound: tension", output.ToString());
		Engine.Press(KeyCode.LeftArrow);
		Engine.Run(1.2f);
		Assert.True(GameObject.Find("Fish").transform.position.x < -0.5f);
		Assert.NotEmpty(Formations());
	}
}

public class PlayTests : GameTest
{
	/// <summary>
	/// Calls Begin every time, so each call plays a fresh round from the same start. It presses the
	/// keys gap seconds apart, lets the fish settle for one more second and returns its x, which
	/// lets callers compare timings.
	/// </summary>
	float Steer(float gap, params KeyCode[] keys)
	{
		Begin();
		foreach (KeyCode key in keys)
		{
			Engine.Press(key);
			Engine.Run(gap);
		}
		Engine.Run(1);
		return Fish.Instance.transform.position.x;
	}

	[Fact]
	public void SteeringDashesBrakesStaysInBoundsAndScrollsTheTerrain()
	{
		Assert.True(Steer(0.1f, KeyCode.LeftArrow) < -0.5f);
		// Two lefts 0.1 s apart must end more than 0.1 further left than the same two keys 0.3 s
		// apart.
		Assert.True(Steer(0.1f, KeyCode.LeftArrow, KeyCode.LeftArrow) < Steer(0.3f, KeyCode.LeftArrow, KeyCode.LeftArrow) - 0.1f);
		// A right pressed 0.1 s after a left leaves the fish more than 0.2 further left than when
		// the right comes 0.3 s later.
		Assert.True(Steer(0.1f, KeyCode.LeftArrow, KeyCode.RightArrow) < Steer(0.3f, KeyCode.LeftArrow, KeyCode.RightArrow) - 0.2f);
		Begin();
		// Click(700) steers the fish right, to x > 0.5 within half a second.
		Engine.Click(700);
		Engine.Run(0.5f);
		Assert.True(Fish.Instance.transform.position.x > 0.5f);
		// Taken before the loop so the same piece can be checked once the terrain has scrolled.
		Transform piece = GameObject.Find("TerrainPiece1").transform;
		for (int i = 0; i < 8; i++)
		{
			Engine.Press(KeyCode.A);
			Engine.Run(0.3f);
			Assert.InRange(Fish.Instance.transform.position.x, -1.85f, 1.85f);
			Assert.InRange(Fish.Instance.transform.position.z, -3f, 2.5f);
		}
		// Eight A presses run the fish into its left bound and pin it at -1.85; the loop checks
		// the bounds after every step.
		Assert.Equal(-1.85f, Fish.Instance.transform.position.x, 0.01f);
		Assert.True(piece.position.z > 0 && piece.localScale.y < 1);
	}

	[Fact]
	public void FormationsComeScoreWhenPassedAndGoBehind()
	{
		Begin();
		Engine.Run(0.8f);
		// No formation exists 0.8 s after the countdown, and one does by 1.2 s.
		Assert.Empty(Formations());
		Engine.Run(0.4f);
		GameObject first = Formations()[0];
		// Picks the gap from the formation's name. A name containing Left gives x = -1.6, Right
		// gives 1.6, and anything else gives the middle (0). z = -3 puts the fish in the
		// formation's path.
		Vector3 gap = new Vector3(first.name.Contains("Left") ? -1.6f : first.name.Contains("Right") ? 1.6f : 0, 0, -3);
		Fish.Instance.transform.position = gap;
		Engine.Run(6);
		Assert.Contains("txtScore: 1", output.ToString());
		// Unity's bool conversion is false for a destroyed object, so this checks that the passed
		// formation was removed.
		Assert.False(first);
		Assert.NotEqual(first.name, Formations()[0].name);
	}

	[Fact]
	public void FoodUnlocksByScoreGrowsTheFishAndItShrinksAgain()
	{
		// A stored SaveMe of 15 unlocks food up to index 4 and the tablet on load, but not index
		// 5.
		PlayerPrefs.SetInt("SaveMe", 15);
		Load(1);
		ConsumableManager food = Find<ConsumableManager>("ConsumableManager");
		Assert.True(food.foodList[4].gameObject.activeSelf && food.burnFatTablet.activeSelf);
		Assert.False(food.foodList[5].gameObject.activeSelf);

		PlayerPrefs.SetInt("SaveMe", 0);
		Begin();
		food = Find<ConsumableManager>("ConsumableManager");
		// Score 5 unlocks index 1 but not index 2.
		Fish.score = 5;
		Engine.Frame();
		Assert.True(food.foodList[1].gameObject.activeSelf);
		Assert.False(food.foodList[2].gameObject.activeSelf);
		Touch(food.foodList[0]);
		// Eating food 0 leaves the scale x at 1.0, and the eaten piece moves to z >= 10.
		Assert.Equal(1.0f, Fish.Instance.transform.localScale.x, 0.01f);
		Assert.True(food.foodList[0].position.z >= 10);
		// Out of the fish's way while the shrink is timed.
		food.foodList[0].gameObject.SetActive(false);
		food.foodList[1].gameObject.SetActive(false);
		// Score 40 with 5.1 s of waiting must leave the fish at 0.8 and the time scale at 1.2.
		Fish.score = 40;
		Engine.Run(5.1f);
		Assert.Equal(0.8f, Fish.Instance.transform.localScale.x, 0.01f);
		Assert.Equal(1.2f, Time.timeScale, 0.001f);
	}

	[Fact]
	public void FishGrowsToItsLargestAndTheTabletShrinksItToItsSmallestSize()
	{
		Begin();
		ConsumableManager food = Find<ConsumableManager>("ConsumableManager");
		Fish.score = 15;
		Engine.Frame();
		// Score 15 unlocks food 4, and five bites take the fish up to a scale of 1.4.
		for (int i = 0; i < 5; i++)
			Touch(food.foodList[4]);
		Assert.Equal(1.4f, Fish.Instance.transform.localScale.x, 0.01f);
		food.foodList[4].gameObject.SetActive(false);
		// After the tablet, the fish is at 1.0 by 1.2 s and at 0.8 a second later, and it stays at
		// 0.8 through three more seconds.
		Touch(food.burnFatTablet.transform);
		Engine.Run(1.2f);
		Assert.Equal(1.0f, Fish.Instance.transform.localScale.x, 0.01f);
		Engine.Run(1);
		Assert.Equal(0.8f, Fish.Instance.transform.localScale.x, 0.01f);
		Engine.Run(3);
		Assert.Equal(0.8f, Fish.Instance.transform.localScale.x, 0.01f);
	}

	[Fact]
	public void GoldShowsAtFiftyAndTakingItAddsACoin()
	{
		Begin();
		GameObject gold = Find<ConsumableManager>("ConsumableManager").gold;
		Fish.score = 49;
		Engine.Frame();
		// Gold is hidden at a score of 49 and appears at 50, where it can be taken for one coin
		// and then hides.
		Assert.False(gold.activeSelf);
		Fish.score = 50;
		Engine.Frame();
		Touch(gold.transform);
		Assert.Equal(1, PlayerPrefs.GetInt("gold_coins"));
		Assert.False(gold.activeSelf);
		Fish.score = 100;
		Engine.Frame();
		// At score 100, gold moved to z = -3.99 is hidden after one frame.
		gold.transform.position = new Vector3(1.8f, 0, -3.99f);
		Engine.Frame();
		Assert.False(gold.activeSelf);
	}

	[Fact]
	public void PiranhaOrGrabKillsTheFishThenResultsShow()
	{
		Begin();
		Engine.Run(1.2f);
		Transform formation = Formations()[0].transform;
		// Moves the first formation to z = -3 and sets the fish on its Piranha child. One frame of
		// contact triggers the Eat flag, hides the fish and spawns blood.
		formation.position = new Vector3(0, 0, -3);
		Transform piranha = formation.FindChild("Piranha");
		Fish.Instance.transform.position = piranha.position;
		Engine.Frame();
		Assert.True(piranha.GetComponent<Animator>().GetBool("Eat"));
		Assert.False(Fish.Instance.gameObject.activeSelf);
		Assert.Contains(Engine.objects, go => go.name == "Blood(Clone)");
		Engine.Run(1.1f);
		Assert.Contains("txtScr: ", output.ToString());
		// Once the results show, both the fog and the camera background have a red channel above
		// 0.5.
		Assert.True(RenderSettings.fogColor.r > 0.5f && Camera.main.backgroundColor.r > 0.5f);

		Begin();
		Fish.Instance.gameObject.SendMessage("OnGrab");
		// Cleared after the grab message, so only lines printed later are checked. Results must
		// not appear by 1.4 s but must appear by 1.6 s, and no tension sound is logged in the next
		// 10 s.
		output.GetStringBuilder().Clear();
		Engine.Run(0.4f);
		Assert.True(Fish.Instance.gameObject.activeSelf);
		Engine.Run(1);
		Assert.DoesNotContain("txtScr: ", output.ToString());
		Engine.Run(0.2f);
		Assert.Contains("txtScr: ", output.ToString());
		Engine.Run(10);
		Assert.DoesNotContain("tension", output.ToString());
	}
}

public class MenuTests : GameTest
{
	[Fact]
	public void SecondChanceSpendsTheCostAndContinuesTheScore()
	{
		PlayerPrefs.SetInt("gold_coins", 1);
		Begin();
		Fish.score = 7;
		Die();
		Engine.Run(1);
		SaveMe saveMe = Find<SaveMe>("SaveMe");
		Assert.Contains("txtGold: 1", output.ToString());
		// With one coin, the second-chance offer is in place one second after death. About 1.25 s
		// later its slider has run down to 0.5.
		Assert.Equal(saveMe.inPosition, saveMe.transform.position);
		Engine.Run(1.25f);
		Assert.Equal(0.5f, saveMe.slider.value, 0.05f);
		saveMe.gameObject.SendMessage("OnClick");
		Engine.Frame();
		Engine.Run(0.1f);
		// Taking the offer spends the coin, keeps the score at 7 and prints goldLabel2 as 2/0. The
		// countdown then restarts and the round goes on.
		Assert.Equal(0, PlayerPrefs.GetInt("gold_coins"));
		Assert.Contains("txtScore: 7", output.ToString());
		Assert.Contains("goldLabel2: 2/0", output.ToString());
		Engine.Run(2.2f);
		Assert.False(Find<GameManager>("GameManager").Instruction.activeSelf);
		Assert.Contains("txtStartCounter: GO", output.ToString());

		Die();
		Engine.Run(1);
		Assert.Contains("txtScr: 7", output.ToString());
		// After a second death the results show 7. Quitting stores goldAmounNeeded as 1 and SaveMe
		// as 0.
		Engine.Quit();
		Assert.Equal(1, PlayerPrefs.GetInt("goldAmounNeeded"));
		Assert.Equal(0, PlayerPrefs.GetInt("SaveMe"));
	}

	[Fact]
	public void ResultsShowScoreBestAndSocialButtons()
	{
		Begin();
		Fish.score = 3;
		Die();
		Engine.Run(1);
		Panel panel = Find<Panel>("Panel");
		// The score is submitted before the score and best labels are printed.
		Assert.Matches("(?s)ExternalCall: kongregate.stats.submit\\(HighScore, 3\\).*txtScr: 3.*txtBest: 3", output.ToString());
		Assert.True(panel.lblNew.activeSelf);
		Assert.False(panel.SocialPanel.activeSelf);
		// Read before the wait so the panel's sprite frame can be shown to change within a second.
		string frame = panel.VideoPanel.GetComponent<UISprite>().spriteName;
		Engine.Run(1);
		Assert.True(panel.SocialPanel.activeSelf);
		Assert.Contains("Sound: results", output.ToString());
		Assert.NotEqual(frame, panel.VideoPanel.GetComponent<UISprite>().spriteName);
		Assert.Equal(panel.inPosition.y, panel.transform.position.y, 0.1f);
	}

	[Fact]
	public void ShopSlidesRestartsTheOfferAndCloseShowsResults()
	{
		PlayerPrefs.SetInt("gold_coins", 1);
		Begin();
		Die();
		Engine.Run(1);
		Shop shop = Find<Shop>("Shop");
		SaveMe saveMe = Find<SaveMe>("SaveMe");
		shop.gameObject.SendMessage("Show");
		// inShop is set by hand next to the Show message.
		saveMe.inShop = true;
		Engine.Run(0.5f);
		Assert.Equal(shop.inPosition.x, shop.transform.position.x, 0.1f);
		// The coins are raised before Hide, so the offer shown again reads 3 and no results
		// appear.
		PlayerPrefs.SetInt("gold_coins", 3);
		shop.Hide();
		Engine.Run(2.2f);
		Assert.Equal(shop.outPosition.x, shop.transform.position.x, 0.1f);
		Assert.Contains("txtGold: 3", output.ToString());
		Assert.DoesNotContain("txtScr: ", output.ToString());
		// Close clears SaveMe, moves the offer out and shows results with a score of 0.
		PlayerPrefs.SetInt("SaveMe", 5);
		GameObject.Find("Close").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("SaveMe"));
		Assert.Equal(saveMe.outPosition, saveMe.transform.position);
		Assert.Contains("txtScr: 0", output.ToString());
	}

	[Fact]
	public void ButtonsPlayMenuAndOpenPages()
	{
		Begin();
		Fish.score = 12;
		Die();
		Engine.Run(2);
		foreach (string button in new[] { "Tweet", "TwitterSite", "FacebookSite", "GooglePlay" })
			GameObject.Find(button).SendMessage("OnClick");
		// Checks the four pages in click order. The tweet text carries the score in form-encoded
		// form, as scored+12+.
		Assert.Matches("(?s)OpenURL: https://twitter.com/intent/tweet\\?text=\\S*scored\\+12\\+.*OpenURL: https://twitter.com/.*ExternalEval: window.open\\('https://www.facebook.com/.*OpenURL: https://play.google.com/", output.ToString());
		// Play clears a stored SaveMe before loading Level1.
		PlayerPrefs.SetInt("SaveMe", 12);
		GameObject.Find("Play").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("SaveMe"));
		Assert.Contains("Loading level 1 Level1", output.ToString());
		Engine.Frame();
		Die();
		Engine.Run(2);
		// ToMenu returns to the title scene.
		GameObject.Find("ToMenu").SendMessage("OnClick");
		Engine.Frame();
		Assert.NotNull(GameObject.Find("EnemiesMeniAnim"));
	}

	[Fact]
	public void LeaderboardsAsksThePlatformAndGoldPacksAddCoinsOnlyWhenPaid()
	{
		Begin();
		Die();
		Engine.Run(2);
		GameObject.Find("Leaderboards").SendMessage("OnClick");
		Assert.Contains("Social: the platform's leaderboard was asked for", output.ToString());
		GameObject.Find("GOLD_50").SendMessage("OnClick");
		// Without payment GOLD_50 adds nothing; once Billing.paid is set it adds 50.
		Assert.Equal(0, GameManager.Instance.gAmount);
		Billing.paid = true;
		GameObject.Find("GOLD_50").SendMessage("OnClick");
		Assert.Equal(50, GameManager.Instance.gAmount);
	}
}

public class LookTests : GameTest
{
	[Fact]
	public void LabelsIconsAnemoneRotatorAndEffectsAnimate()
	{
		Load(0);
		Transform bubble = GameObject.Find("Bubble").transform;
		Engine.Run(0.2f);
		// The title bubble has turned within 0.2 s.
		Assert.NotEqual(Vector3.zero, bubble.localEulerAngles);

		Load(1);
		UILabel blink = Find<UILabel>("Blink");
		UISprite icon = Find<UISprite>("TapLeft");
		Color color = blink.color;
		string frame = icon.spriteName;
		Engine.Run(0.3f);
		Assert.NotEqual(color, blink.color);
		Assert.NotEqual(frame, icon.spriteName);
		// Blink changes colour and TapLeft changes frame. The alphas of the two tap icons sum to
		// 1.2.
		Assert.Equal(1.2f, icon.color.a + Find<UISprite>("TapRight").color.a, 0.01f);
		Animator anemone = Find<Animator>("Anemona");
		float tilt = GameObject.Find("Anemona").transform.localEulerAngles.z;
		// localEulerAngles wraps into 0..360, so a tilt within ±60 degrees reads as 0..60 or
		// 300..360; for example, -30 reads as 330.
		Assert.True(tilt != 0 && (tilt <= 60.01f || tilt >= 299.99f));
		Assert.Equal(0.5f, anemone.GetFloat("distance"), 0.01f);
		Engine.Run(2);
		// After two seconds the display shows 24 to 26 FPS.
		Assert.Matches("FPSDisplay: FPS: 2[456]\n", output.ToString());

		Begin();
		Engine.Press(KeyCode.LeftArrow);
		// A steering press spawns bubbles, which are gone 0.8 s later.
		Assert.Contains(Engine.objects, go => go.name == "Bubbles(Clone)");
		Engine.Run(0.8f);
		Assert.DoesNotContain(Engine.objects, go => go.name == "Bubbles(Clone)");
	}
}
