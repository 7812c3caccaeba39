using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void TitleSlidesInFreezesAndLoadsLevel1OnClick()
	{
		Load(0);
		Engine.Run(0.5f);
		Assert.InRange(GameObject.Find("EnemiesMeniAnim").transform.position.z, 0.1f, 5f);
		Engine.Run(1.5f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find<EnemiesMeniAnim>("EnemiesMeniAnim").text.enabled);
		Engine.Click(100);
		Assert.Contains("Loading level 1 Level1", output.ToString());
		Assert.NotNull(GameObject.Find("Fish"));
	}

	[Fact]
	public void RoundStartCountsDownThenFishSteersAndFormationComes()
	{
		Load(1);
		Engine.Press(KeyCode.Return);
		Engine.Run(2.1f);
		Assert.False(Find<GameManager>("GameManager").Instruction.activeSelf);
		Assert.Matches("(?s)txtStartCounter: 2.*txtStartCounter: 1.*txtStartCounter: GO", output.ToString());
		Engine.Press(KeyCode.LeftArrow);
		Engine.Run(1);
		Assert.True(GameObject.Find("Fish").transform.position.x < -0.5f);
		Assert.Contains("(Clone)", string.Join(" ", Engine.objects.ConvertAll(go => go.name)));
	}
}
