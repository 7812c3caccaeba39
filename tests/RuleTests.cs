/*
 * Checks game rules that hold across many loads or rounds: formation order, second-chance cost,
 * timeouts and best score.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void FormationSideNeverRepeats()
	{
		Load(1);
		for (int i = 0; i < 30; i++)
			GameObject.Find("EnemyManager").SendMessage("Instatiate");
		List<GameObject> formations = Formations();
		Assert.Equal(30, formations.Count);
		for (int i = 1; i < formations.Count; i++)
			Assert.NotEqual(formations[i - 1].name, formations[i].name);
	}

	[Fact]
	public void SecondChanceCostDoublesAndANewRoundResetsIt()
	{
		// Pairs a stored SaveMe with the expected cost. For example, 0 gives 1, each further load
		// with 3 doubles it to 2, 4 and 8, and 0 resets it to 1.
		int[] expected = { 1, 2, 4, 8, 1 };
		int[] saved = { 0, 3, 3, 3, 0 };
		for (int i = 0; i < expected.Length; i++)
		{
			PlayerPrefs.SetInt("SaveMe", saved[i]);
			Load(1);
			Assert.Equal(expected[i], Find<GameManager>("GameManager").goldAmountNeeded);
		}
	}

	[Fact]
	public void TimeoutOrTooFewCoinsShowResultsAndEndThePendingContinue()
	{
		PlayerPrefs.SetInt("gold_coins", 1);
		Begin();
		Die();
		Engine.Run(1);
		Assert.DoesNotContain("txtScr: ", output.ToString());
		// The offer times out by 3.6 s and shows results without spending the coin.
		Engine.Run(2.6f);
		Assert.Contains("txtScr: 0", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("gold_coins"));

		PlayerPrefs.SetInt("gold_coins", 0);
		PlayerPrefs.SetInt("SaveMe", 4);
		Load(1);
		Engine.Run(2.2f);
		// With no coins and a stored SaveMe of 4, SaveMe() is false. Results show 4, and a new
		// game from the menu starts at 0.
		Assert.False(Find<GameManager>("GameManager").SaveMe());
		Die();
		Engine.Run(2);
		Assert.Contains("txtScr: 4", output.ToString());
		GameObject.Find("ToMenu").SendMessage("OnClick");
		Engine.Run(2);
		Engine.Click(100);
		Engine.Run(0.1f);
		Assert.Equal(0, Fish.score);
		Assert.True(Find<GameManager>("GameManager").Instruction.activeSelf);
	}

	[Fact]
	public void BestScoreIsKeptAndOnlyABetterOneIsNew()
	{
		int[] scores = { 5, 3, 5 };
		// Only the first 5 is a new best.
		bool[] isNew = { true, false, false };
		for (int i = 0; i < scores.Length; i++)
		{
			Begin();
			output.GetStringBuilder().Clear();
			Fish.score = scores[i];
			Die();
			Engine.Run(1);
			Assert.Contains("txtBest: 5", output.ToString());
			Assert.Equal(isNew[i], Find<Panel>("Panel").lblNew.activeSelf);
		}
	}
}
