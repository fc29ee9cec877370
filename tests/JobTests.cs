using System;
using System.IO;
using UnityEngine;
using Xunit;

/* 引擎的狀態是靜態的，一次跑一個測試 */
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* 每個工作一個測試，走 example/Play 建的場景 */
public class JobTests {
	static GameObject wolf => Play.Find(g => g.name == "Werewolf");
	static Animator animator => wolf.GetComponent<Animator>();
	static GameControl game => Play.Find(g => g.name == "GameControl").GetComponent<GameControl>();

	public JobTests() {
		Input.axes.Clear();
		Engine.quitting = false;
		Play.RegisterScenes();
	}

	static void Frames(int count) {
		for (int i = 0; i < count; i++) Engine.Frame(0.1f);
	}
	static void Load(string scene) {
		Application.LoadLevel(scene);
		Frames(1);
	}

	[Fact]
	public void SceneFlowAndAgainStartsAfresh() {
		Load("Menu");
		Play.Find(g => true).GetComponent<MenuControl>().MenuStartButton();
		Assert.Equal("MChangeM", Application.loadedLevelName);
		Play.Find(g => true).GetComponent<MChangeM>().NextButton();
		Frames(1);
		Engine.Collide(wolf, Play.Find(g => g.tag == "Wall"));
		Frames(1);
		Assert.True(game.EndMaskUI.activeSelf);
		game.EndAgainButton();
		Frames(1);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.False(GameControl.GameOverBool);
		Assert.False(game.EndMaskUI.activeSelf);
		game.MenuButton();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ExitEndsTheProgram() {
		Console.SetIn(new StringReader("click MenuExitButton\nclick MenuStartButton\n"));
		Play.Main();
		Assert.True(Engine.quitting);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RunMovesAlongFacing() {
		Load("MainScene");
		Input.axes["Vertical"] = 1;
		Frames(1);
		Assert.Equal(1f, wolf.transform.position.z, 3);
		Assert.Equal(1f, animator.GetFloat("Run"));
	}
}
