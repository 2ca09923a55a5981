/*
 * Tests camera behaviour and small visual scripts in the play scene. The main camera follows the
 * ball, the arrow keys peek within limits, a label is placed at a screen point, colours blink, a
 * texture scrolls and a pipe rotates on a timer. Each test advances time through EngineHost and
 * reads positions, angles, colours or active flags. Time bounds are set one frame before and after
 * each change to pin down when it happens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CameraTests : CenaJogo
{
	/// <summary>
	/// Looked up by name on every use.
	/// </summary>
	GameObject camera => GameObject.Find("Main Camera");

	[Fact]
	public void CameraGlidesToKeepTheBallLowInTheViewAndStaysOnceItIsGone()
	{
		bola.transform.position = new Vector3(2, 3, 0);
		EngineHost.Run(0.1f);
		// After 0.1 seconds x lies strictly between the start and the ball, so the camera glides
		// rather than jumps.
		Assert.InRange(camera.transform.position.x, 0.1f, 1.9f);
		EngineHost.Run(2);
		// Once settled, the camera sits at the ball plus (0, 0.8, −10), which keeps the ball below
		// the centre of the view.
		Perto(new Vector3(2, 3.8f, -10), camera.transform.position);
		Object.Destroy(bola);
		bola.transform.position = Vector3.zero;
		// The frame lets the destroy take effect. Moving the destroyed ball's transform must then
		// no longer pull the camera.
		EngineHost.Run(0.02f);
		var parada = camera.transform.position;
		EngineHost.Run(1);
		Assert.Equal(parada, camera.transform.position);
	}

	[Fact]
	public void ArrowKeysPeekWithinTheirLimitsAndLaunchingLocksThemForASecond()
	{
		var mover = new GameObject("mover").AddComponent<moverCamera>();
		mover.cameraPrincipal = camera;
		var seguir = camera.GetComponent<SmoothCamera2D>();
		var inicio = camera.transform.position;
		EngineHost.HoldKey(KeyCode.RightArrow);
		EngineHost.Run(0.5f);
		// Right alone moves 0.5 in half a second, about one unit a second, and turns the follow
		// script off.
		Assert.Equal(0.5f, camera.transform.position.x - inicio.x, 1);
		Assert.False(seguir.enabled);
		EngineHost.HoldKey(KeyCode.LeftArrow);
		EngineHost.Run(1);
		// After another second with both keys held, the offset stays between 1 and 1.021. That is
		// the 1-unit limit, plus at most about one frame's step.
		Assert.InRange(camera.transform.position.x - inicio.x, 1, 1.021f);
		EngineHost.ReleaseKey(KeyCode.RightArrow);
		EngineHost.ReleaseKey(KeyCode.LeftArrow);
		EngineHost.Run(0.02f);
		Assert.True(seguir.enabled);

		// Two seconds let the follow bring the camera back before the vertical check.
		EngineHost.Run(2);
		inicio = camera.transform.position;
		EngineHost.HoldKey(KeyCode.UpArrow);
		EngineHost.HoldKey(KeyCode.DownArrow);
		EngineHost.Run(1);
		// With up and down both held, the vertical offset ends between 0.4 and 0.421.
		Assert.InRange(camera.transform.position.y - inicio.y, 0.4f, 0.421f);
		EngineHost.ReleaseKey(KeyCode.UpArrow);
		EngineHost.ReleaseKey(KeyCode.DownArrow);
		EngineHost.Run(2);

		mover.lancarBola();
		inicio = camera.transform.position;
		EngineHost.HoldKey(KeyCode.DownArrow);
		EngineHost.Run(0.98f);
		// For 0.98 seconds after lancarBola the held key moves nothing, and the follow script
		// stays on.
		Perto(inicio, camera.transform.position);
		Assert.True(seguir.enabled);
		EngineHost.Run(0.5f);
		// Half a second after the lock ends, the camera has moved down by roughly half a unit.
		Assert.Equal(-0.46f, camera.transform.position.y - inicio.y, 1);
	}

	[Fact]
	public void NameLabelStandsAtTheObjectsScreenPoint()
	{
		var nome = new GameObject("com nome").AddComponent<clampName>();
		nome.nameLabel = new GameObject("rotulo").AddComponent<Image>();
		nome.transform.position = new Vector3(1, 0.8f, 0);
		EngineHost.Run(0.02f);
		// Both points fit a 1280 by 720 screen centred on world (0, 0.8) at 360 pixels per unit.
		// For x 1 that gives 640 + 360 = 1000. For y 1.3 it gives 360 + 0.5 × 360 = 540. z is the
		// depth of 10 in front of the camera.
		Assert.Equal(new Vector3(1000, 360, 10), nome.nameLabel.transform.position);
		nome.transform.position = new Vector3(0, 1.3f, 0);
		EngineHost.Run(0.02f);
		Assert.Equal(new Vector3(640, 540, 10), nome.nameLabel.transform.position);
	}

	[Fact]
	public void TableArrowsBlinkGreenAndCyanEachSecond()
	{
		var luz = new GameObject("luz").AddComponent<changeColor>();
		luz.seta = new[] { new GameObject("seta1"), new GameObject("seta2") };
		foreach (var seta in luz.seta) seta.AddComponent<MeshRenderer>().material.color = Color.red;
		EngineHost.Run(1);
		// After the first second the arrows are still red.
		Assert.Equal(Color.red, luz.seta[1].GetComponent<Renderer>().material.color);
		foreach (var cor in new[] { Color.green, Color.cyan, Color.green, Color.cyan })
		{
			// From then on they alternate green and cyan each second.
			EngineHost.Run(1);
			Assert.All(luz.seta, s => Assert.Equal(cor, s.GetComponent<Renderer>().material.color));
		}
	}

	[Fact]
	public void TextureScrollsWithTime()
	{
		var rio = new GameObject("rio");
		rio.AddComponent<MeshRenderer>();
		rio.AddComponent<offSet>();
		EngineHost.Run(2);
		// The main texture offset's x is half the elapsed time.
		Assert.Equal(Time.time * 0.5f, rio.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").x, 4);
	}

	[Fact]
	public void PipeTurnsToItsExitAtFiveSecondsAndBackEightSecondsAfterEachTurn()
	{
		var cano = new GameObject("cano giratorio");
		cano.AddComponent<AudioSource>();
		var rodar = cano.AddComponent<rodarCano>();
		rodar.saidaCorreta = Cenas.Inativo("saida correta");
		rodar.saidaErrada = new GameObject("saida errada");
		EngineHost.Run(5);
		// At exactly 5 seconds nothing has happened yet. One frame later the exits swap and the
		// pipe's sound starts.
		Assert.False(rodar.saidaCorreta.activeSelf);
		EngineHost.Run(0.02f);
		Assert.True(rodar.saidaCorreta.activeSelf);
		Assert.False(rodar.saidaErrada.activeSelf);
		Assert.True(cano.GetComponent<AudioSource>().isPlaying);
		EngineHost.Run(1);
		// The angles fit a turn of about 50 degrees a second: 49 at one second in and 179 at 3.6
		// seconds.
		Assert.Equal(49, cano.transform.eulerAngles.y, 2);
		EngineHost.Run(2.6f);
		Assert.Equal(179, cano.transform.eulerAngles.y, 2);
		EngineHost.Run(7.98f);
		Assert.True(rodar.saidaCorreta.activeSelf);
		EngineHost.Run(0.04f);
		// The swap back comes eight seconds after the turn ends, and it plays a second clip.
		Assert.True(rodar.saidaErrada.activeSelf);
		Assert.False(rodar.saidaCorreta.activeSelf);
		Assert.Equal(2, cano.GetComponent<AudioSource>().played.Count);
		EngineHost.Run(3.6f);
		Assert.Equal(1, cano.transform.eulerAngles.y, 2);
		EngineHost.Run(8.02f);
		// The return turn ends near 1 degree. Eight seconds later the correct exit is active
		// again.
		Assert.True(rodar.saidaCorreta.activeSelf);
	}
}
