// The host's scenes, built in code as the engine would load them from the game's scene files:
// the opening, the loading screen and the play scene with the ball.
using System.Linq;
using Lean.Localization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder below runs inside EngineHost.Switch after every object of the old scene has been
/// removed, so each new GameObject it makes joins the fresh scene, while EngineHost.Prefab objects
/// stay outside it.
/// </summary>
public static class Cenas
{
	/// <summary>
	/// These strings are the keys that EngineHost.Switch looks up; a name that was never registered
	/// only logs an error and leaves the current scene in place.
	/// </summary>
	public const string Abertura = "introintro";
	public const string Carregamento = "intro";
	public const string Jogo = "teste - ortografica - mobile reduzida";

	/// <summary>
	/// Must run after EngineHost.Reset, which clears the builders; registering a name twice keeps
	/// the last builder.
	/// </summary>
	public static void Registrar()
	{
		EngineHost.RegisterScene(Abertura, () => new GameObject("introintro").AddComponent<introintro>());
		EngineHost.RegisterScene(Carregamento, ConstruirCarregamento);
		EngineHost.RegisterScene(Jogo, ConstruirJogo);
	}

	/// <summary>
	/// Start on its behaviours runs in the first frame after this build, so every field set here is
	/// in place before then.
	/// </summary>
	static void ConstruirCarregamento()
	{
		var tela = new GameObject("loading");
		tela.AddComponent<AudioSource>();
		var carregamento = tela.AddComponent<intro>();
		carregamento.fade = Inativo("fade");
		carregamento.selectAudio = new AudioClip("select");
		carregamento.icons = new[] { new GameObject("icone1"), new GameObject("icone2"), new GameObject("icone3") };
	}

	static void ConstruirJogo()
	{
		// GetTranslation reads the pair (CurrentLanguage, name) from active LeanLocalization
		// objects, so the phrases must be added under the same language string or every lookup
		// gives null.
		var localizacao = new GameObject("localizacao").AddComponent<LeanLocalization>();
		localizacao.CurrentLanguage = "Portuguese";
		foreach (var (nome, texto) in new[] { ("fraco", "Fraco"), ("medio", "Médio"), ("forte", "Forte"),
			("final1", "Primeira citação"), ("final2", "Segunda citação"), ("final3", "Terceira citação"), ("final4", "Quarta citação") })
		{
			localizacao.AddPhrase("Portuguese", nome, texto);
		}

		// Program finds the ball by this name; any RequireComponent on DragShotMover is filled in
		// by AddComponent, which adds a BoxCollider where a Collider is required.
		var bola = new GameObject("bolinha") { tag = "Player" };
		bola.AddComponent<MeshRenderer>();
		bola.AddComponent<AudioSource>();
		bola.AddComponent<TrailRenderer>();
		var tiro = bola.AddComponent<DragShotMover>();

		// With no rotation the camera looks along +z, and orthographicSize 1 makes the view 2
		// units high; the ball at the origin lands at viewport (0.5, 0.1, 10), since (0 - 0.8) / 2
		// + 0.5 = 0.1.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0.8f, -10);
		var lente = camera.AddComponent<Camera>();
		lente.orthographicSize = 1;
		var seguir = camera.AddComponent<SmoothCamera2D>();
		seguir.target = bola.transform;
		seguir.camera = lente;

		tiro.dragPlaneNormal = new Vector3(0, 0, -1);
		tiro.magMultiplier = 70;
		tiro.cameraPrincipal = lente;
		tiro.setaImagem = Inativo("seta imagem");
		tiro.setaRenderer = new GameObject("seta raio");
		tiro.setaRenderer.AddComponent<Image>();
		tiro.bordaDesenhada = Inativo("borda desenhada");
		tiro.forcaBolaText = Texto("forca");
		tiro.tacadasText = Texto("tacadas");
		tiro.personagemIdle = new GameObject("personagem idle");
		tiro.personagemAbaixando = new GameObject("personagem abaixando");
		tiro.personagemLevantando = new GameObject("personagem levantando");
		// Prefabs get no messages and Find does not see them; Instantiate copies them into the
		// scene as name + "(Clone)", the name Program searches for.
		tiro.personagemLevantandoPrefab = EngineHost.Prefab("personagem levantando prefab");
		tiro.personagemLevantandoEsquerdaPrefab = EngineHost.Prefab("personagem levantando prefab olhando esquerda");
		tiro.personagemAbaixandoPrefab = EngineHost.Prefab("golf abaixando prefab");
		tiro.personagemAbaixandoEsquerdaPrefab = EngineHost.Prefab("golf abaixando esqurda prefab");
		tiro.bolinhaAbaixando = new GameObject("bolinha abaixando");
		// The position is set before parenting, and the parent setter keeps the world position, so
		// this stays 0.1 below the ball and then moves with it: a ball at (1, 0, 0) puts it at (1,
		// -0.1, 0).
		tiro.bolinhaAbaixando.transform.position = new Vector3(0, -0.1f, 0);
		tiro.bolinhaAbaixando.transform.parent = bola.transform;
		tiro.particula = EngineHost.Prefab("particula");
		tiro.hitParticle = EngineHost.Prefab("particula batida");
		tiro.fadeObject = EngineHost.Prefab("fade cachorro");
		tiro.fadeFinal = EngineHost.Prefab("fade final");
		tiro.posicaoInstanciar = new GameObject("posicao instanciar");
		tiro.posicaoInstanciar.transform.position = new Vector3(-0.3f, 0.2f, 0);
		tiro.posicaoInstanciar.transform.parent = bola.transform;
		tiro.posicaoRecolocar = new GameObject("posicao recolocar");
		// Not parented, so this point stays fixed in the world while the ball moves.
		tiro.posicaoRecolocar.transform.position = new Vector3(-3, 1, 0);
		tiro.gerenciadorTrilhas = new GameObject("gerenciador trilhas");
		tiro.gerenciadorTrilhas.AddComponent<AudioSource>();
		tiro.UI_final = Inativo("UI final");
		tiro.contador_text = Texto("contador");
		tiro.textoFinal = Texto("texto final");
		tiro.backgroundTextoFinal = Inativo("fundo texto final");
		tiro.tacadaSound = new AudioClip("tacada");
		tiro.hitSound = new AudioClip("batida");
		tiro.metalAudio = new AudioClip("metal");
		tiro.plasticoAudio = new AudioClip("plastico");
		tiro.cachorro = new AudioClip("cachorro");
		tiro.trilhaRua = new AudioClip("trilha rua");
		// Range(1, 4) yields 1 to 4, giving clips citacao1 to citacao4.
		tiro.citacoesFinal = Enumerable.Range(1, 4).Select(i => new AudioClip("citacao" + i)).ToArray();

		tiro.roupasBola = new GameObject("roupas bola");
		var roupas = tiro.roupasBola.AddComponent<seletoRoupaBolinha>();
		roupas.chapeis = Itens("chapeu");
		roupas.oculus = Itens("oculus");
		roupas.acessorios = Itens("acessorio");
		roupas.cabelos = Itens("cabelo");

		// Contact delivers nothing unless both objects are active and have an enabled collider,
		// which this BoxCollider provides.
		new GameObject("parada") { tag = "stop" }.AddComponent<BoxCollider>();
	}

	/// <summary>
	/// Made in the scene and then hidden, so Find misses it and its behaviours get no Start or
	/// Update until it is activated.
	/// </summary>
	public static GameObject Inativo(string nome)
	{
		var objeto = new GameObject(nome);
		objeto.SetActive(false);
		return objeto;
	}

	public static Text Texto(string nome) => new GameObject(nome).AddComponent<Text>();

	/// <summary>Five hidden items, the slots that the outfit scripts index.</summary>
	public static GameObject[] Itens(string nome) => Enumerable.Range(1, 5).Select(i => Inativo(nome + i)).ToArray();
}
