/*
 * Tests trigger scripts that react when a body tagged "Player" enters them. Small helpers build
 * colliders, give each trigger an AudioSource, and fill fields that several script types share by
 * name through reflection. Tests then report contacts through EngineHost, step time, and check
 * cameras, positions, trails, animations, sounds and dialogue text. Falar runs the timing checks
 * common to all dialogue scripts.
 */
using System.Collections.Generic;
using System.Linq;
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GatilhosTests : Cena
{
	/// <summary>
	/// The body that enters each trigger, tagged "Player".
	/// </summary>
	readonly GameObject jogador;

	public GatilhosTests() => jogador = Corpo("jogador", "Player");

	/// <summary>
	/// A named object with a BoxCollider, so that it can take part in contacts.
	/// </summary>
	static GameObject Corpo(string nome, string tag = "Untagged")
	{
		var objeto = new GameObject(nome) { tag = tag };
		objeto.AddComponent<BoxCollider>();
		return objeto;
	}

	static T Gatilho<T>() where T : MonoBehaviour
	{
		// Every trigger also gets an AudioSource, so the clips it plays can be read back.
		var gatilho = Corpo("gatilho");
		gatilho.AddComponent<AudioSource>();
		return gatilho.AddComponent<T>();
	}

	void Entrar(Component gatilho) => EngineHost.Contact(gatilho.gameObject, "OnTriggerEnter", jogador);

	[Fact]
	public void ZoomGrowsTheCameraUpToItsLimitAndStartsOnce()
	{
		var zoom = Gatilho<ampliarCamera>();
		zoom.cameraPrincipal = new GameObject("camera").AddComponent<Camera>();
		zoom.cameraPrincipal.orthographicSize = 0.9f;
		Entrar(zoom);
		EngineHost.Run(0.5f, 0.01f);
		// The size grows by about 0.2 a second at the 0.01 step.
		Assert.Equal(1.01f, zoom.cameraPrincipal.orthographicSize, 3);
		Entrar(zoom);
		// A second entry only finds the collider switched off. Growth goes on at the same rate and
		// stops at 1.5.
		Assert.False(zoom.GetComponent<BoxCollider>().enabled);
		EngineHost.Run(0.5f, 0.01f);
		Assert.Equal(1.11f, zoom.cameraPrincipal.orthographicSize, 3);
		EngineHost.Run(3, 0.01f);
		Assert.InRange(zoom.cameraPrincipal.orthographicSize, 1.5f, 1.5101f);
	}

	T Cano<T>() where T : MonoBehaviour
	{
		// The trail lets Atravessar check that it is switched off and on.
		jogador.AddComponent<TrailRenderer>();
		var cano = Gatilho<T>();
		var saida = new GameObject("saida");
		saida.transform.position = new Vector3(5, 5, 0);
		var campos = new Dictionary<string, object> { ["bola"] = jogador, ["saida01"] = saida, ["canoSound"] = new AudioClip("cano"), ["explosao"] = EngineHost.Prefab("explosao") };
		// Both pipe types expose these four fields under the same names, so they are set by
		// reflection without a shared base type.
		foreach (var campo in campos) typeof(T).GetField(campo.Key).SetValue(cano, campo.Value);
		return cano;
	}

	void Atravessar(MonoBehaviour cano, Vector3 saida)
	{
		Entrar(cano);
		// On entry the trail goes off, one clip plays, and both the player and an explosion appear
		// at the exit.
		Assert.False(jogador.GetComponent<TrailRenderer>().enabled);
		Assert.Single(cano.GetComponent<AudioSource>().played);
		Assert.Equal(saida, jogador.transform.position);
		Assert.Equal(saida, GameObject.Find("explosao(Clone)").transform.position);
		EngineHost.Run(0.98f);
		Assert.False(jogador.GetComponent<TrailRenderer>().enabled);
		// The trail comes back on between 0.98 and 1.02 seconds.
		EngineHost.Run(0.04f);
		Assert.True(jogador.GetComponent<TrailRenderer>().enabled);
	}

	[Fact]
	public void PipeMovesTheBallToItsExitWithoutATrailForASecond()
	{
		var cano = Cano<cano01>();
		Atravessar(cano, cano.saida01.transform.position);
	}

	[Fact]
	public void WrongPipeAlsoResetsTheZoomAndRearmsItsTrigger()
	{
		var cano = Cano<canoErrado>();
		cano.colliderAmpliarcamera = Corpo("zoom");
		cano.colliderAmpliarcamera.GetComponent<BoxCollider>().enabled = false;
		cano.cameraPrincipal = new GameObject("camera").AddComponent<Camera>();
		Atravessar(cano, cano.saida01.transform.position);
		// Besides the crossing, the wrong pipe sets the camera size to 0.9 and re-enables the zoom
		// trigger.
		Assert.Equal(0.9f, cano.cameraPrincipal.orthographicSize);
		Assert.True(cano.colliderAmpliarcamera.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void CollisionTriggerCopiesItsObjectAtEachEntry()
	{
		var gatilho = Gatilho<colisoes>();
		gatilho.transform.position = new Vector3(2, 0, 0);
		gatilho.objeto = EngineHost.Prefab("folhas");
		Entrar(gatilho);
		// Renaming the first copy makes the next Find see only the copy from the second entry,
		// which also lands at the trigger.
		GameObject.Find("folhas(Clone)").name = "primeira";
		Entrar(gatilho);
		Assert.Equal(gatilho.transform.position, GameObject.Find("folhas(Clone)").transform.position);
	}

	[Fact]
	public void SceneryTriggersRemoveOrShowTheirSceneryAndGo()
	{
		var destruir = Gatilho<destruirCenarios>();
		destruir.cenario = new GameObject("cenario zero");
		var instanciar = Gatilho<instanciarCenario>();
		instanciar.cenario = Cenas.Inativo("cenario um");
		Entrar(destruir);
		Entrar(instanciar);
		// After one frame the first scenery is gone, the second is shown, and both triggers have
		// removed themselves.
		EngineHost.Run(0.02f);
		Assert.False(destruir.cenario);
		Assert.True(instanciar.cenario.activeSelf);
		Assert.False(destruir);
		Assert.False(instanciar);
	}

	[Fact]
	public void BranchBreaksAfterItsTimeFlashesAndComesBack()
	{
		var galho = Gatilho<galho>();
		galho.tempo = 1;
		galho.galhoObject = new GameObject("galho visivel");
		var material = galho.galhoObject.AddComponent<MeshRenderer>().material;
		material.mainTexture = new Texture();
		material.color = Color.green;
		galho.colliderderrubar = Cenas.Inativo("empurrao");
		galho.galhoQuebrado = EngineHost.Prefab("galho quebrado");
		// One frame runs before the entry.
		EngineHost.Run(0.02f);
		Entrar(galho);
		Assert.False(galho.GetComponent<BoxCollider>().enabled);
		// On entry the collider goes off and the material flashes white with no texture.
		Assert.Equal((null, Color.white), (material.mainTexture, material.color));
		EngineHost.Run(1.02f);
		// The push collider is on about one second after entry and off again 0.1 seconds later. By
		// then the branch is hidden and its broken copy is spawned.
		Assert.True(galho.colliderderrubar.activeSelf);
		EngineHost.Run(0.1f);
		Assert.False(galho.colliderderrubar.activeSelf);
		Assert.False(galho.galhoObject.activeSelf);
		Assert.True(GameObject.Find("galho quebrado(Clone)"));
		EngineHost.Run(1.96f);
		Assert.False(galho.galhoObject.activeSelf);
		EngineHost.Run(0.04f);
		// The branch returns close to two seconds after breaking, with its collider on. It is
		// still white for a moment.
		Assert.True(galho.galhoObject.activeSelf);
		Assert.True(galho.GetComponent<BoxCollider>().enabled);
		Assert.Equal(Color.white, material.color);
		EngineHost.Run(0.1f);
		// 0.1 seconds later its original texture and green are back, read through the same
		// material.
		Assert.Equal((galho.galhoObject.GetComponent<Renderer>().material.mainTexture, Color.green), (material.mainTexture, material.color));
		Assert.NotNull(material.mainTexture);
	}

	[Fact]
	public void SwitchClosesTheDoorOncePerPressFreezesTheBallAndReopensAfterItLeaves()
	{
		var botao = Gatilho<ligar>();
		botao.hitSound = new AudioClip("clique");
		botao.portaAudio = new AudioClip("porta");
		botao.porta = new GameObject("porta");
		var porta = botao.porta.AddComponent<Animation>();
		botao.colliderTapete = Corpo("tapete").GetComponent<BoxCollider>();
		botao.botaoAberto = Cenas.Inativo("aberto");
		botao.botaoFechado = new GameObject("fechado");
		var bola = Corpo("bola", "bola").AddComponent<Rigidbody>();
		EngineHost.Contact(botao.gameObject, "OnTriggerStay", bola.gameObject);
		EngineHost.Contact(botao.gameObject, "OnTriggerStay", bola.gameObject);
		// Two stays in a row close the door once. They play the click and the door sound only
		// once.
		Assert.Equal("porta_fechando", porta.playing);
		Assert.Equal(new[] { botao.hitSound, botao.portaAudio }, botao.GetComponent<AudioSource>().played);
		EngineHost.Run(2.98f);
		Assert.False(bola.isKinematic);
		EngineHost.Run(0.04f);
		// About three seconds after the press the ball is frozen without gravity, and the mat's
		// collider goes off.
		Assert.True(bola.isKinematic);
		Assert.False(bola.useGravity);
		Assert.False(botao.colliderTapete.enabled);

		EngineHost.Contact(botao.gameObject, "OnTriggerExit", bola.gameObject);
		EngineHost.Run(1.98f);
		Assert.Equal("porta_fechando", porta.playing);
		EngineHost.Run(0.04f);
		// Two seconds after the ball leaves, the door opens and the open button shows.
		Assert.Equal("porta_abrindo", porta.playing);
		Assert.True(botao.botaoAberto.activeSelf);
		Assert.False(botao.botaoFechado.activeSelf);
		EngineHost.Contact(botao.gameObject, "OnTriggerStay", bola.gameObject);
		Assert.Equal("porta_fechando", porta.playing);
		// A new press closes the door again, making six clips in all.
		Assert.Equal(6, botao.GetComponent<AudioSource>().played.Count);
	}

	/// <summary>
	/// Enters the dialogue and checks each line holds for its wait after the first second, then
	/// the text clears and the dialogue goes. Returns the lines shown.
	/// </summary>
	List<string> Falar<T>(T dialogo, params float[] esperas) where T : MonoBehaviour
	{
		var fala = dialogo.GetComponent<AudioSource>();
		var texto = Cenas.Texto("legenda");
		// All dialogue types use these field names without a shared type, hence reflection.
		typeof(T).GetField("walkTalk").SetValue(dialogo, fala);
		typeof(T).GetField("textoDialogo").SetValue(dialogo, texto);
		typeof(T).GetField("audio").SetValue(dialogo, new AudioClip("fala"));
		Entrar(dialogo);
		Assert.False(dialogo.GetComponent<BoxCollider>().enabled);
		EngineHost.Run(0.98f);
		// Nothing plays in the first second. At 1.02 seconds the first line is on screen.
		Assert.Empty(fala.played);
		EngineHost.Run(0.04f);
		var linhas = new List<string> { texto.text };
		foreach (var espera in esperas)
		{
			// The line must hold until 0.04 seconds before its wait ends, and it must change just
			// after.
			EngineHost.Run(espera - 0.04f);
			Assert.Equal(linhas.Last(), texto.text);
			Assert.True(dialogo);
			EngineHost.Run(0.04f);
			linhas.Add(texto.text);
		}
		Assert.Equal(" ", linhas.Last());
		// Each shown line differs from the others, and the last one is a single space.
		Assert.Equal(linhas.Count, linhas.Distinct().Count());
		Assert.False(dialogo);
		return linhas;
	}

	[Fact]
	public void FirstDialogueRunsItsFourLinesThenShowsTheNextTrigger()
	{
		var dialogo = Gatilho<dialogos>();
		dialogo.proximoCollider = Cenas.Inativo("proximo");
		// Waits of 4, 5, 5 and 6 seconds give four lines before the blank, and the one clip plays
		// once.
		Assert.StartsWith("Hi, i am Nicky", Falar(dialogo, 4, 5, 5, 6)[0]);
		Assert.True(dialogo.proximoCollider.activeSelf);
		Assert.Equal(dialogo.audio, dialogo.walkTalk.played.Single());
	}

	[Fact]
	public void SecondDialogueRunsItsTwoLinesThenShowsTheNextTrigger()
	{
		var dialogo = Gatilho<dialogo02>();
		dialogo.proximoCollider = Cenas.Inativo("proximo");
		Falar(dialogo, 5, 6);
		Assert.True(dialogo.proximoCollider.activeSelf);
	}

	[Fact]
	public void GenericDialogueShowsItsLineForItsTime()
	{
		var dialogo = Gatilho<dialogoGenerico>();
		dialogo.proximoCollider = Cenas.Inativo("proximo");
		dialogo.textoColocar = "Uma frase";
		dialogo.tempo = 2.5f;
		// Its single line holds for tempo seconds.
		Assert.Equal("Uma frase", Falar(dialogo, 2.5f)[0]);
		Assert.True(dialogo.proximoCollider.activeSelf);
	}

	[Fact]
	public void DialogueManagerPlaysEachNarrationWithItsPhraseThenShowsTheNextTriggers()
	{
		var localizacao = new GameObject("localizacao").AddComponent<LeanLocalization>();
		localizacao.CurrentLanguage = "English";
		// Each key in frases is looked up in the current language. With durations 3 and 2 this
		// gives Hello, then Bye, then the blank, and the narrations play in order.
		localizacao.AddPhrase("English", "ola", "Hello");
		localizacao.AddPhrase("English", "adeus", "Bye");
		var dialogo = Gatilho<gerenciadorDialogo>();
		dialogo.narracoes = new[] { new AudioClip("um"), new AudioClip("dois") };
		dialogo.frases = new[] { "ola", "adeus" };
		dialogo.duracao = new[] { 3, 2 };
		dialogo.proximosColliders = new[] { Cenas.Inativo("proximo1"), Cenas.Inativo("proximo2") };
		Assert.Equal(new[] { "Hello", "Bye", " " }, Falar(dialogo, 3, 2));
		Assert.Equal(dialogo.narracoes, dialogo.walkTalk.played);
		Assert.All(dialogo.proximosColliders, c => Assert.True(c.activeSelf));
	}
}
