/*
 * Tests the drag shot on the ball in the play scene that CenaJogo opens, together with the
 * triggers the ball reacts to. Each test presses, drags and releases through EngineHost, or makes
 * the host report a trigger contact. It then advances time and checks the shooter's UI, its
 * sounds, the pose prefabs spawned as clones, and the ball's body. Parar and Parada frame the
 * freezing of a stopped ball, and a clone's name is changed whenever a later Find must see only a
 * fresh copy.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BolaTests : CenaJogo
{
	/// <summary>
	/// The ball's AudioSource, whose played list keeps every clip in order.
	/// </summary>
	AudioSource Som => bola.GetComponent<AudioSource>();

	[Fact]
	public void DragAndReleaseShootsTheBallAwayFromTheDrag()
	{
		Mirar(bola, Vector3.zero);
		bola.GetComponent<Rigidbody>().velocity = new Vector3(0, 3, 0);
		EngineHost.PressMouse(bola);
		// Pressing cancels the speed set just before, and it shows the arrow and its drawn border.
		Assert.Equal(Vector3.zero, bola.GetComponent<Rigidbody>().velocity);
		Assert.True(tiro.setaImagem.activeSelf);
		Assert.True(tiro.bordaDesenhada.activeSelf);
		Mirar(bola, new Vector3(-1, 0, 0));
		EngineHost.Run(0.02f);
		// While aiming, the standing pose is gone and the crouching pose is shown.
		Assert.False(GameObject.Find("personagem levantando prefab(Clone)"));
		Assert.True(GameObject.Find("golf abaixando prefab(Clone)"));
		Assert.Equal("Fraco", tiro.forcaBolaText.text);
		// A 1-unit drag gives 0.7 × 0.667 fill. The 3-unit case below gives only 1.4 × 0.667, so
		// the drag length counts only up to a cap.
		Assert.Equal(0.7f * 0.667f, tiro.setaRenderer.GetComponent<Image>().fillAmount, 4);

		// Release counts the shot as "1", plays tacadaSound and hides the arrow.
		EngineHost.ReleaseMouse();
		Assert.Equal("1", tiro.tacadasText.text);
		Assert.Equal(new[] { tiro.tacadaSound }, Som.played);
		Assert.False(tiro.setaImagem.activeSelf);
		EngineHost.Run(0.1f);
		// A drag to −x sends the ball to about x 7 within 0.1 seconds, with y staying at 0.
		Assert.Equal(7, bola.transform.position.x, 2);
		Assert.Equal(0, bola.transform.position.y, 2);
		Assert.False(GameObject.Find("golf abaixando prefab(Clone)"));
	}

	[Fact]
	public void ForceLabelColourAndArrowFollowTheDragLengthUpToItsCap()
	{
		Mirar(bola, Vector3.zero);
		EngineHost.PressMouse(bola);
		// Each case is a drag length with the label and colour expected for it. The last case,
		// 0.01, keeps "Forte" in red, so a near-zero drag does not bring the label back down.
		var cases = new[] { (1f, "Fraco", Color.green), (1.5f, "Médio", Color.yellow), (3f, "Forte", Color.red), (0.01f, "Forte", Color.red) };
		foreach (var (distancia, texto, cor) in cases)
		{
			Mirar(bola, new Vector3(distancia, 0, 0));
			EngineHost.Run(0.02f);
			Assert.Equal(texto, tiro.forcaBolaText.text);
			Assert.Equal(cor, tiro.forcaBolaText.color);
			if (distancia == 3f)
			{
				Assert.Equal(1.4f * 0.667f, tiro.setaRenderer.GetComponent<Image>().fillAmount, 4);
				// The ball tint is the label colour with its alpha scaled to 0.2.
				Assert.Equal(Color.red * new Color(1, 1, 1, .2f), bola.GetComponent<Renderer>().material.color);
			}
		}
		// After the 0.01 drag the arrow is empty, the ball tint turns yellow, and release leaves
		// the ball where it was.
		Assert.Equal(0, tiro.setaRenderer.GetComponent<Image>().fillAmount);
		Assert.Equal(Color.yellow * new Color(1, 1, 1, .2f), bola.GetComponent<Renderer>().material.color);
		EngineHost.ReleaseMouse();
		EngineHost.Run(0.1f);
		Assert.Equal(Vector3.zero, bola.transform.position);
	}

	[Fact]
	public void PausedBallIgnoresTheMouse()
	{
		// While paused, a whole press, drag and release leaves no arrow, no count text and no
		// movement.
		tiro.setarPause(true);
		Tacada(new Vector3(-1, 0, 0));
		EngineHost.Run(0.1f);
		Assert.False(tiro.setaImagem.activeSelf);
		Assert.Null(tiro.tacadasText.text);
		Assert.Equal(Vector3.zero, bola.transform.position);
	}

	[Fact]
	public void StoppedBallIsFrozenOnceAndTheStandingPoseFacesTheReleaseSide()
	{
		// The pose's spawn point as an offset from the ball. It is used below to check that the
		// pose appears at that same offset from the stopped ball.
		Vector3 deslocamento = tiro.posicaoInstanciar.transform.position - bola.transform.position;
		Tacada(new Vector3(-1, 0, 0));
		EngineHost.Run(0.3f);
		// Still moving at 0.3 seconds. Parar then touches a "stop" trigger and waits half a
		// second.
		Assert.False(Parada);
		Parar();
		Assert.True(Parada);
		Assert.False(tiro.roupasBola.activeSelf);
		var pose = GameObject.Find("personagem levantando prefab(Clone)");
		Perto(bola.transform.position + deslocamento, pose.transform.position);
		// Renaming the shown pose means the Find below would catch any second pose spawned in the
		// next half second.
		pose.name = "pose mostrada";
		EngineHost.Run(0.5f);
		Assert.False(GameObject.Find("personagem levantando prefab(Clone)"));

		// A drag to +x sends the ball to −x, and only the left-facing pose appears.
		Tacada(new Vector3(1, 0, 0));
		Parar();
		Assert.True(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
		Assert.False(GameObject.Find("personagem levantando prefab(Clone)"));
	}

	[Fact]
	public void SideTriggersChooseTheNextPose()
	{
		Tacada(new Vector3(-1, 0, 0));
		// The "direita" and "esquerda" triggers swap the pose that each shot direction would
		// otherwise give.
		Tocar("direita");
		Parar();
		Assert.True(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
		Tacada(new Vector3(1, 0, 0));
		Tocar("esquerda");
		Parar();
		Assert.True(GameObject.Find("personagem levantando prefab(Clone)"));
	}

	[Fact]
	public void HitTriggersPlayTheirSoundsAndTheHitParticle()
	{
		Tocar("geral");
		// Renamed, so that the next Finds only see particles spawned by "lixo" and "metal". "lixo"
		// spawns none and "metal" spawns one.
		GameObject.Find("particula batida(Clone)").name = "primeira";
		Tocar("lixo");
		Assert.False(GameObject.Find("particula batida(Clone)"));
		Tocar("metal");
		Assert.True(GameObject.Find("particula batida(Clone)"));
		// The three triggers play hitSound, plasticoAudio and metalAudio in order.
		Assert.Equal(new[] { tiro.hitSound, tiro.plasticoAudio, tiro.metalAudio }, Som.played);
	}

	[Fact]
	public void StreetMusicTriggerSwitchesTheMusicAndGoes()
	{
		var trilhas = tiro.gerenciadorTrilhas.GetComponent<AudioSource>();
		trilhas.Play();
		var gatilho = Tocar("trilharua");
		EngineHost.Run(0.02f);
		Assert.False(trilhas.isPlaying);
		Assert.Equal(tiro.trilhaRua, trilhas.played.Last());
		// After one frame the music source holds trilhaRua as its last clip and is not playing,
		// and the trigger object is destroyed.
		Assert.False(gatilho);
	}

	[Fact]
	public void BreakableBreaksOnlyAboveTwoUnitsASecond()
	{
		var vaso = new GameObject("vaso") { tag = "quebravel" };
		vaso.AddComponent<BoxCollider>();
		vaso.transform.position = new Vector3(5, 0, 0);
		vaso.AddComponent<objetoQuebrado>().quebrado = EngineHost.Prefab("vaso quebrado");
		bola.GetComponent<Rigidbody>().velocity = new Vector3(2, 0, 0);
		EngineHost.Contact(bola, "OnTriggerEnter", vaso);
		EngineHost.Run(0.02f);
		// At exactly 2 units a second the vase survives. At 2.5 it is destroyed, and its broken
		// copy takes its place.
		Assert.True(vaso);
		bola.GetComponent<Rigidbody>().velocity = new Vector3(2.5f, 0, 0);
		EngineHost.Contact(bola, "OnTriggerEnter", vaso);
		EngineHost.Run(0.02f);
		Assert.False(vaso);
		Assert.Equal(new Vector3(5, 0, 0), GameObject.Find("vaso quebrado(Clone)").transform.position);
	}

	[Fact]
	public void DogSendsTheBallAndPoseBackTwoSecondsLaterOncePerHit()
	{
		var cachorro = Tocar("dog");
		EngineHost.Contact(bola, "OnTriggerEnter", cachorro);
		// These two contacts leave exactly these two clips, and a fade is spawned.
		Assert.Equal(new[] { tiro.metalAudio, tiro.cachorro }, Som.played);
		Assert.True(GameObject.Find("fade cachorro(Clone)"));
		EngineHost.Run(1.98f);
		// The ball stays at the origin until just past two seconds, then both the ball and the
		// standing pose jump to posicaoRecolocar.
		Assert.Equal(Vector3.zero, bola.transform.position);
		EngineHost.Run(0.04f);
		Assert.Equal(tiro.posicaoRecolocar.transform.position, bola.transform.position);
		Assert.Equal(tiro.posicaoRecolocar.transform.position, GameObject.Find("personagem levantando prefab(Clone)").transform.position);
		EngineHost.Contact(bola, "OnTriggerEnter", cachorro);
		// One more contact after the return brings the count to four.
		Assert.Equal(4, Som.played.Count);
	}

	[Fact]
	public void GoalPlaysTheFourQuotesInTurnThenShowsTheShotCount()
	{
		Tacada(new Vector3(-1, 0, 0));
		Tocar("fim");
		// Touching "fim" twice still stops the ball and sets the sound fully 2D.
		Tocar("fim");
		Assert.Equal(Vector3.zero, bola.GetComponent<Rigidbody>().velocity);
		Assert.Equal(0, Som.spatialBlend);
		// The waits add up, so the four quotes are checked at 2.02, 5.02, 8.52 and 17.72 seconds.
		foreach (var (espera, frase) in new[] { (2.02f, "Primeira citação"), (3f, "Segunda citação"), (3.5f, "Terceira citação"), (9.2f, "Quarta citação") })
		{
			EngineHost.Run(espera);
			Assert.Equal(frase, tiro.textoFinal.text);
		}
		Assert.True(tiro.backgroundTextoFinal.activeSelf);
		Assert.False(tiro.UI_final.activeSelf);
		EngineHost.Run(2);
		Assert.True(tiro.UI_final.activeSelf);
		Assert.False(tiro.backgroundTextoFinal.activeSelf);
		// Two seconds after the last quote the final UI replaces the quote background and shows
		// one shot.
		Assert.Equal("1", tiro.contador_text.text);
		EngineHost.Run(3);
		// Leaving out the shot sound, each quote clip plays once and in order, despite the double
		// touch.
		Assert.Equal(tiro.citacoesFinal, Som.played.Skip(1));
	}

	[Fact]
	public void GearKeepsTheBallFromBeingFrozenUntilItLeaves()
	{
		var engrenagem = new GameObject("engrenagem");
		engrenagem.AddComponent<BoxCollider>();
		engrenagem.AddComponent<bolinhaEngrenagem>();
		Tacada(new Vector3(-1, 0, 0));
		EngineHost.Contact(engrenagem, "OnTriggerStay", bola);
		Parar();
		// While the gear reports the ball staying inside, Parar does not freeze it. Its exit
		// clears tonaEngrenagem.
		Assert.False(Parada);
		EngineHost.Contact(engrenagem, "OnTriggerExit", bola);
		Assert.False(tiro.tonaEngrenagem);
	}

	[Fact]
	public void BranchDropShowsTheBallAndLetsItRestAgainASecondLater()
	{
		Tacada(new Vector3(-1, 0, 0));
		Parar();
		var galho = new GameObject("derrubar");
		galho.AddComponent<BoxCollider>();
		galho.AddComponent<derrubarBolinha>();
		EngineHost.Contact(galho, "OnTriggerEnter", bola);
		// Half a second after the branch contact the frozen ball is shown and moving again, with
		// its clothes on and no pose.
		EngineHost.Run(0.5f);
		Assert.False(GameObject.Find("personagem levantando prefab(Clone)"));
		Assert.True(bola.GetComponent<MeshRenderer>().enabled);
		Assert.False(bola.GetComponent<Rigidbody>().isKinematic);
		Assert.True(tiro.roupasBola.activeSelf);
		EngineHost.Run(0.7f);
		// 0.7 seconds later, 1.2 in all, it is frozen again and the pose is back.
		Assert.True(Parada);
		Assert.True(GameObject.Find("personagem levantando prefab(Clone)"));
	}

	[Fact]
	public void BrokenObjectsLeaveTheirCopyAndGoAtOnceOrLater()
	{
		var lento = new GameObject("lento").AddComponent<objetoQuebrado>();
		lento.comTempo = true;
		lento.quebrado = EngineHost.Prefab("cacos");
		var tempo = new GameObject("tempo").AddComponent<objetoQuebradoTempo>();
		tempo.quebrado = EngineHost.Prefab("lascas");
		tempo.transform.position = new Vector3(1, 2, 0);
		lento.quebrar();
		tempo.quebrar();
		// objetoQuebradoTempo leaves its copy at its own position as soon as quebrar is called.
		Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("lascas(Clone)").transform.position);
		EngineHost.Run(0.2f);
		Assert.True(lento);
		Assert.False(tempo);
		EngineHost.Run(0.22f);
		// With comTempo the object still exists at 0.2 seconds and is gone by 0.42. The timed
		// class is gone by 0.2.
		Assert.False(lento);
	}

	[Fact]
	public void SecondShooterShootsItsChildBallAndSwapsPoses()
	{
		var atirador = new GameObject("atirador");
		var segundo = atirador.AddComponent<DragShooterMove2>();
		// Copies from the scene's shooter each public field that has the same name and type, so
		// the second shooter shares the scene's UI, sounds and prefabs.
		foreach (var campo in typeof(DragShooterMove2).GetFields())
		{
			var igual = typeof(DragShotMover).GetField(campo.Name);
			if (igual != null && igual.FieldType == campo.FieldType) campo.SetValue(segundo, igual.GetValue(tiro));
		}
		segundo.bolaFilho = new GameObject("bola filho");
		segundo.bolaFilho.AddComponent<Rigidbody>();
		segundo.bolaFilho.AddComponent<MeshRenderer>();
		segundo.bolaFilho.AddComponent<AudioSource>();
		Object.Destroy(GameObject.Find("personagem levantando prefab(Clone)"));
		Object.Destroy(bola);
		// One frame lets the destroyed ball and pose go before the new shooter takes the name
		// bola.
		EngineHost.Run(0.02f);
		bola = atirador;
		Tacada(new Vector3(-1, 0, 0));
		Assert.True(GameObject.Find("golf abaixando prefab(Clone)"));
		Assert.Equal("Fraco", segundo.forcaBolaText.text);
		Assert.Equal("1", segundo.tacadasText.text);
		EngineHost.Run(0.1f);
		// The child ball flies to about x 7 while the shooter itself stays at the origin.
		Assert.Equal(7, segundo.bolaFilho.transform.position.x, 2);
		Assert.Equal(Vector3.zero, atirador.transform.position);

		segundo.bolaFilho.GetComponent<Rigidbody>().velocity = Vector3.zero;
		EngineHost.Run(0.5f);
		// With the child's speed zeroed, half a second is enough to hide it, make it kinematic and
		// show the standing pose, without a "stop" trigger.
		Assert.False(segundo.bolaFilho.GetComponent<MeshRenderer>().enabled);
		Assert.True(segundo.bolaFilho.GetComponent<Rigidbody>().isKinematic);
		Assert.True(GameObject.Find("personagem levantando prefab(Clone)"));
		Tacada(new Vector3(1, 0, 0));
		Assert.False(GameObject.Find("personagem levantando prefab(Clone)"));
		segundo.bolaFilho.GetComponent<Rigidbody>().velocity = Vector3.zero;
		EngineHost.Run(0.5f);
		Assert.True(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
	}

	[Fact]
	public void ZeroDragPlaneNormalLogsItsErrorAndStartGoesOn()
	{
		// A fresh play scene, with the zero normal set before its first frame runs.
		Abrir();
		tiro.dragPlaneNormal = Vector3.zero;
		var erros = new StringWriter();
		var antes = System.Console.Error;
		// The stub's LogError writes to Console.Error, so the error stream is captured here. It is
		// restored in finally so that later tests get it back even if Run throws.
		System.Console.SetError(erros);
		try { EngineHost.Run(0.02f); }
		finally { System.Console.SetError(antes); }
		Assert.Contains("Drag plane normal cannot be equal to Vector3.zero.", erros.ToString());
		Assert.True(GameObject.Find("personagem levantando prefab(Clone)"));
		// After the error, start-up still spawns the pose and puts the drag zone on the ball.
		Assert.Equal(bola.transform.position, GameObject.Find("dragZone_bolinha").transform.position);
	}
}
