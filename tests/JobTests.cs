/*
 * Tests the game's scripts through the stub engine: each test loads a scene that Play builds, sets
 * Input fields, sends collisions or calls button methods, steps 0.1-second frames and checks
 * positions, Animator parameters, active panels or console text. Engine state is static and
 * survives between tests, so the constructor clears the axes, which Frame never clears, and resets
 * the quit flag. The wolf, animator and game properties search the live objects on each use, so
 * they follow whichever scene was last loaded.
 */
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
		// The frame after loading sends Start to the new scene's scripts before the test acts.
		Frames(1);
	}
	static void Hit(string tag) {
		Engine.Collide(wolf, Play.Find(g => g.tag == tag));
	}
	static float Facing() {
		return MathF.Atan2(wolf.transform.forward.x, wolf.transform.forward.z) * 180 / MathF.PI;
	}
	static string Output(Action act) {
		var old = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		// finally puts the real console back even when act throws, so later output is not
		// captured.
		try { act(); } finally { Console.SetOut(old); }
		return text.ToString();
	}
	static Touch Finger(TouchPhase phase, float x, float y, float dx = 0, float dy = 0) {
		return new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };
	}

	[Fact]
	public void SceneFlowAndAgainStartsAfresh() {
		Load("Menu");
		// Find(g => true) gives the first live object, which is the only one that the Menu and
		// MChangeM builders create.
		Play.Find(g => true).GetComponent<MenuControl>().MenuStartButton();
		Assert.Equal("MChangeM", Application.loadedLevelName);
		Play.Find(g => true).GetComponent<MChangeM>().NextButton();
		Frames(1);
		Hit("Wall");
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
		// The test expects the first click to set the quit flag, after which Main reads no more
		// lines, so the second click never leaves Menu.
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
		// Expecting 1 unit after one 0.1-second frame means 10 units a second along +z, the way a
		// fresh wolf faces.
		Assert.Equal(1f, wolf.transform.position.z, 3);
		Assert.Equal(1f, animator.GetFloat("Run"));
	}

	[Fact]
	public void TurnOnlyFromATenthOfTheAxis() {
		Load("MainScene");
		Input.axes["Horizontal"] = 1;
		Frames(1);
		// Horizontal 1 gives Run 0.2 and 6 degrees of turn in one frame; two frames at -1 take the
		// facing from 6 to -6; 0.05 is under the tenth of the axis needed to turn, so the facing
		// holds and Run is 0.
		Assert.Equal(0.2f, animator.GetFloat("Run"));
		Assert.Equal(6f, Facing(), 2);
		Input.axes["Horizontal"] = -1;
		Frames(2);
		Assert.Equal(-6f, Facing(), 2);
		Input.axes["Horizontal"] = 0.05f;
		Frames(1);
		Assert.Equal(-6f, Facing(), 2);
		Assert.Equal(0f, animator.GetFloat("Run"));
	}

	[Fact]
	public void JumpEndsOnlyAfterItsTimeInTheJumpState() {
		Load("MainScene");
		animator.Play("Jump");
		Input.keysDown.Add(KeyCode.Space);
		// At 0.1 s a frame, Jump is still set after 2.1 s in the Jump state and is cleared in the
		// next frame; starting from Run it stays set through 3 s, so only time spent in Jump ends
		// it.
		Frames(21);
		Assert.True(animator.GetBool("Jump"));
		Frames(1);
		Assert.False(animator.GetBool("Jump"));
		animator.Play("Run");
		Input.keysDown.Add(KeyCode.Space);
		Frames(30);
		Assert.True(animator.GetBool("Jump"));
	}

	[Fact]
	public void AttackEndsInAttack2AfterASecond() {
		Load("MainScene");
		animator.SetBool("Attack", true);
		animator.Play("Base Layer.Attack2");
		// Attack holds after 0.8 s in Attack2 and is cleared by 1.0 s.
		Frames(8);
		Assert.True(animator.GetBool("Attack"));
		Frames(2);
		Assert.False(animator.GetBool("Attack"));
	}

	[Fact]
	public void LandmarkOpensItsPanelAndPrintsItsName() {
		Load("MainScene");
		var ground = new GameObject("Ground") { tag = "Ground" };
		ground.AddComponent<Collider>();
		int alive = Engine.Live.Count;
		Engine.Collide(wolf, ground);
		Frames(1);
		Assert.Equal(alive, Engine.Live.Count);
		Assert.DoesNotContain(Engine.Live, g => g.activeSelf && g.name.StartsWith("EndMaskUI"));
		string printed = Output(() => { Hit("Wall3"); Frames(1); });
		Assert.Contains("慶元宮", printed);
		Assert.True(game.EndMaskUI3.activeSelf);
		Assert.False(game.EndMaskUI.activeSelf);
	}

	[Fact]
	public void HitSoundCopyIsGoneAfterItsTime() {
		Load("MainScene");
		wolf.transform.position = new Vector3(3, 0, 4);
		Hit("Wall9");
		var copy = Play.Find(g => g.name == "HitSound(Clone)");
		Assert.Equal(wolf.transform.position, copy.transform.position);
		Frames(10);
		Assert.Contains(copy, Engine.Live);
		Frames(1);
		Assert.DoesNotContain(copy, Engine.Live);
	}

	[Fact]
	public void PauseSwapsSpriteAndMessage() {
		Load("MainScene");
		var button = game.PlayStopButton.GetComponent<UnityEngine.UI.Image>();
		game.PlayStop();
		Assert.Same(game.UI_03, button.sprite);
		Assert.True(game.MessageMaskUI.activeSelf);
		game.PlayStop();
		Assert.Same(game.UI_02, button.sprite);
		Assert.False(game.MessageMaskUI.activeSelf);
		game.PlayStop();
		game.MessagePlayButton();
		Assert.Same(game.UI_02, button.sprite);
		Assert.False(game.MessageMaskUI.activeSelf);
	}

	[Fact]
	public void ReturnClosesEachPanelForGood() {
		Load("MainScene");
		foreach (string n in new[] { "", "1", "2", "3", "4", "5", "6", "7", "8", "9" }) {
			Hit("Wall" + n);
			Frames(1);
			game.ReturnButton();
			Frames(1);
			Assert.DoesNotContain(Engine.Live, g => g.activeSelf && g.name.StartsWith("EndMaskUI"));
		}
	}

	[Fact]
	public void DragMovesCameraOnlyWithTheButton() {
		Load("MainScene");
		var camera = Camera.main.transform;
		var start = camera.position;
		Input.mouseDelta = new Vector2(1, 2);
		Frames(1);
		Assert.Equal(start, camera.position);
		Input.mouseButtons.Add(0);
		Input.mouseDelta = new Vector2(1, 2);
		Frames(1);
		// A delta of (1, 2) moves the camera by (-0.6, -1.2), which is -0.6 per unit, and only
		// while button 0 is held; the first frame has the delta without the button.
		Assert.Equal(start.x - 0.6f, camera.position.x, 4);
		Assert.Equal(start.y - 1.2f, camera.position.y, 4);
		Assert.Equal(start.z, camera.position.z);
	}

	[Fact]
	public void SwipeLogsItsLargerDirection() {
		Load("MainScene");
		string Swipe(float dx, float dy, TouchPhase end) {
			Input.touches = new[] { Finger(TouchPhase.Began, 100, 100) };
			Frames(1);
			return Output(() => { Input.touches = new[] { Finger(end, 100 + dx, 100 + dy) }; Frames(1); });
		}
		// The larger of |dx| and |dy| picks the axis and its sign picks the side, so (-50, 10) is
		// Left and (10, 50) is Up; Canceled ends a swipe as Ended does.
		Assert.Contains("mDirection: Left", Swipe(-50, 10, TouchPhase.Ended));
		Assert.Contains("mDirection: Right", Swipe(50, -10, TouchPhase.Canceled));
		Assert.Contains("mDirection: Up", Swipe(10, 50, TouchPhase.Ended));
		Assert.Contains("mDirection: Down", Swipe(-10, -50, TouchPhase.Ended));
	}

	[Fact]
	public void PinchMovesCameraAlongItsZ() {
		Load("MainScene");
		var camera = Camera.main.transform;
		float z = camera.position.z;
		Input.touches = new[] { Finger(TouchPhase.Moved, 30, 10, 5, 3), Finger(TouchPhase.Moved, 20, 20, -4, -2) };
		Frames(1);
		Assert.Equal(z + 0.3f, camera.position.z, 4);
	}
}
