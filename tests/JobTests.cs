using UnityEngine;
using Xunit;

/* 引擎的狀態是靜態的，一次跑一個測試 */
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	[Fact]
	public void RunMovesAlongFacing() {
		var wolf = new GameObject("Werewolf");
		var animator = wolf.AddComponent<Animator>();
		wolf.AddComponent<ActionControl>();
		Input.axes["Vertical"] = 1;
		Engine.Frame(0.1f);
		Assert.Equal(1f, wolf.transform.position.z, 3);
		Assert.Equal(1f, animator.GetFloat("Run"));
	}
}
