using UnityEngine;
using Xunit;

public class AberturaTests : Cena
{
	[Fact]
	public void OpeningGoesThroughTheLoadingScreenToThePlayScene()
	{
		Cenas.Registrar();
		EngineHost.Open(Cenas.Abertura);
		// One frame is enough for the opening scene to hand over to the loading scene.
		EngineHost.Run(0.02f);
		Assert.Equal(Cenas.Carregamento, EngineHost.SceneName);
		var carregamento = GameObject.Find("loading").GetComponent<intro>();

		EngineHost.Run(2);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// At two seconds the first two icons are on and the third is still off.
		Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(carregamento.icons, i => i.activeSelf));
		Assert.False(carregamento.fade.activeSelf);

		EngineHost.Run(2);
		Assert.True(carregamento.fade.activeSelf);
		Assert.Equal(new[] { carregamento.selectAudio }, carregamento.GetComponent<AudioSource>().played);
		Assert.Equal(Cenas.Carregamento, EngineHost.SceneName);

		// At 4.04 seconds the play scene has replaced the loading scene, and the loading object
		// went with it.
		EngineHost.Run(0.04f);
		Assert.Equal(Cenas.Jogo, EngineHost.SceneName);
		Assert.True(GameObject.Find("bolinha"));
		Assert.False(GameObject.Find("loading"));
	}

	[Fact]
	public void RotateTurnsByItsSpeedEachFrame()
	{
		var objeto = new GameObject("moinho").AddComponent<rotate>();
		objeto.speed = 3;
		EngineHost.Run(0.2f);
		// 30 degrees is 3 per frame over the ten frames that 0.2 seconds gives at the host's 0.02
		// step.
		Assert.Equal(30, objeto.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void WindmillTurnsBySpeedPerSecondWhateverTheFrameTime()
	{
		var moinho = new GameObject("moinho").AddComponent<rotateWindwill>();
		EngineHost.Run(0.5f, 0.01f);
		EngineHost.Run(0.5f, 0.05f);
		// One second in total, run at two different steps, still ends at 20 degrees, so the turn
		// is per second and not per frame.
		Assert.Equal(20, moinho.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void TimedDestructRemovesTheObjectAfterItsTime()
	{
		new GameObject("fumaca").AddComponent<timedDestruct>().tempo = 1;
		// Times 0.98 and 1.02 fall one frame either side of the one-second life.
		EngineHost.Run(0.98f);
		Assert.True(GameObject.Find("fumaca"));
		EngineHost.Run(0.04f);
		Assert.False(GameObject.Find("fumaca"));
	}
}
