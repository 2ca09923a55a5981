/*
 * Exercises the graphics menu, the outfit menu, the in-play outfit selectors and the save commands
 * by building each component on a new GameObject, filling its public fields by hand or by
 * reflection, then advancing EngineHost time. Components share state through PlayerPrefs and
 * QualitySettings, so a component built later reads what an earlier one saved. Each timed
 * behaviour is pinned by running the host just short of and just past its expected delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Cena
{
	/// <summary>
	/// Builds a graphics menu with audio, success text, slot and credits panels; the dropdowns and
	/// toggle are added only when comControles is true.
	/// </summary>
	static GraphicSettings Graficos(bool comControles)
	{
		var menu = new GameObject("graficos");
		menu.AddComponent<AudioSource>();
		var graficos = menu.AddComponent<GraphicSettings>();
		graficos.successAudio = new AudioClip("sucesso");
		graficos.successText = Cenas.Inativo("sucesso");
		graficos.slot = Cenas.Inativo("slot");
		graficos.credits = Cenas.Inativo("creditos");
		if (comControles)
		{
			graficos.resolutionDropdown = menu.AddComponent<Dropdown>();
			graficos.qualityDropdown = new GameObject("qualidade").AddComponent<Dropdown>();
			graficos.msaaDropdown = new GameObject("msaa").AddComponent<Dropdown>();
			graficos.vsyncToggle = menu.AddComponent<Toggle>();
		}
		// Advancing one 0.02 s step before returning lets callers assert on the state after the
		// component's first step.
		EngineHost.Run(0.02f);
		return graficos;
	}

	[Fact]
	public void GraphicsMenuStartsFromTheStoredSettingsAndSkipsMissingControls()
	{
		PlayerPrefs.SetInt("Settings.Graphic.MSAA", 4);
		PlayerPrefs.SetInt("Settings.Graphic.VSync", 0);
		PlayerPrefs.SetInt("Settings.Graphic.ResolutionIndex", 2);
		// Even without any controls, the menu is expected to apply the stored MSAA and VSync
		// values to QualitySettings.
		Graficos(false);
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.Equal(0, QualitySettings.vSyncCount);

		var graficos = Graficos(true);
		Assert.Equal(new[] { "1280x720 @ 60hz", "1920x1080 @ 60hz", "2560x1440 @ 60hz" }, graficos.resolutionDropdown.options.Select(o => o.text));
		Assert.Equal(2, graficos.resolutionDropdown.value);
		Assert.Equal(QualitySettings.GetQualityLevel(), graficos.qualityDropdown.value);
		// Dropdown index 2 corresponds to 4 samples, per the index-to-sample table in the next
		// test.
		Assert.Equal(2, graficos.msaaDropdown.value);
		Assert.False(graficos.vsyncToggle.isOn);
	}

	[Fact]
	public void ApplySetsSavesAndConfirmsTheSettingsThatTheMenuShowsAgain()
	{
		var graficos = Graficos(true);
		// Each pair is a dropdown index and the anti-aliasing sample count Apply must set: 0→0,
		// 1→2, 2→4, 3→8.
		foreach (var (indice, amostras) in new[] { (0, 0), (1, 2), (2, 4), (3, 8) })
		{
			graficos.msaaDropdown.value = indice;
			graficos.Apply();
			Assert.Equal(amostras, QualitySettings.antiAliasing);
		}
		graficos.qualityDropdown.value = 1;
		graficos.vsyncToggle.isOn = true;
		graficos.resolutionDropdown.value = 1;
		graficos.msaaDropdown.value = 1;
		graficos.Apply();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.Equal((1920, 1080), (Screen.width, Screen.height));
		Assert.True(graficos.successText.activeSelf);
		Assert.Equal(graficos.successAudio, graficos.GetComponent<AudioSource>().played.Last());
		// The success text must still show 2.96 s after Apply and be gone 0.04 s later, so it
		// hides about 3 s after Apply.
		EngineHost.Run(2.96f);
		Assert.True(graficos.successText.activeSelf);
		EngineHost.Run(0.04f);
		Assert.False(graficos.successText.activeSelf);

		// Resetting the live settings means the fresh menu's values must come from what Apply
		// saved, not from QualitySettings.
		QualitySettings.antiAliasing = 0;
		QualitySettings.vSyncCount = 0;
		var outra = Graficos(true);
		Assert.Equal((1, 1, true), (outra.resolutionDropdown.value, outra.msaaDropdown.value, outra.vsyncToggle.isOn));
	}

	[Fact]
	public void MenuButtonsShowAndHideTheirPanels()
	{
		var graficos = Graficos(false);
		var som = graficos.GetComponent<AudioSource>();
		graficos.ligarUigrafica();
		Assert.True(graficos.slot.activeSelf);
		graficos.BackAction();
		Assert.False(graficos.slot.activeSelf);
		graficos.PlayInteractionAudio();
		// Two plays are expected by now, while interactionAudio is still unset; the next call
		// checks that an assigned clip is the one played.
		Assert.Equal(2, som.played.Count);
		graficos.interactionAudio = new AudioClip("toque");
		graficos.PlayInteractionAudio();
		Assert.Equal(graficos.interactionAudio, som.played.Last());

		graficos.ligarCredits();
		// Credits stay visible at 9.98 s and are hidden by 10.02 s, so they last about 10 s.
		EngineHost.Run(9.98f);
		Assert.True(graficos.credits.activeSelf);
		EngineHost.Run(0.04f);
		Assert.False(graficos.credits.activeSelf);
	}

	static menuRoupas Roupas()
	{
		var objeto = new GameObject("menu roupas");
		objeto.AddComponent<AudioSource>();
		var menu = objeto.AddComponent<menuRoupas>();
		menu.selectChapeu = new AudioClip("clique");
		// Every public GameObject[] field gets the items Cenas.Itens builds for that field's name,
		// so added array fields are filled without changing this helper.
		foreach (var campo in typeof(menuRoupas).GetFields().Where(f => f.FieldType == typeof(GameObject[])))
		{
			campo.SetValue(menu, Cenas.Itens(campo.Name));
		}
		// The hat is saved before the first step, yet the test expects chapeu01 afterwards, so
		// startup replaces the saved hat.
		PlayerPrefs.SetString("chapeu", "chapeu03");
		EngineHost.Run(0.02f);
		return menu;
	}

	static bool[] Mostrados(GameObject[] itens) => itens.Select(i => i.activeSelf).ToArray();

	[Fact]
	public void OutfitMenuShowsMarksAndSavesEachChoiceReplacingWhatItShould()
	{
		var menu = Roupas();
		Assert.Equal("chapeu01", PlayerPrefs.GetString("chapeu"));
		Assert.Equal("null", PlayerPrefs.GetString("cabelo"));

		menu.phone();
		menu.cabelo02();
		// Choosing a hair after the phone resets the saved hat to the text null while the phone
		// stays saved.
		Assert.Equal("null", PlayerPrefs.GetString("chapeu"));
		menu.chapeu03();
		Assert.Equal(new[] { false, false, true, false, false }, Mostrados(menu.chapeus));
		Assert.Equal(new[] { false, false, true, false, false }, Mostrados(menu.chapeuSelecionado));
		Assert.Equal(new[] { true, false, false, false, false }, Mostrados(menu.cabelos));
		Assert.Equal(("chapeu03", "null", "phone"), (PlayerPrefs.GetString("chapeu"), PlayerPrefs.GetString("cabelo"), PlayerPrefs.GetString("phone")));
		// Characters built now read the saved outfit and show only the first hair entry.
		Assert.Equal(new[] { true, false, false, false, false }, Mostrados(Vestir<seletorRoupa>().cabelos));
		Assert.Equal(new[] { true, false, false, false, false }, Mostrados(Vestir<seletoRoupaBolinha>().cabelos));
		menu.cabelo04();
		// Hair 4 is shown together with entry 0, all hats are hidden, and each of the four choices
		// so far played one click.
		Assert.Equal(new[] { true, false, false, false, true }, Mostrados(menu.cabelos));
		Assert.DoesNotContain(true, Mostrados(menu.chapeus));
		Assert.Equal(4, menu.GetComponent<AudioSource>().played.Count);

		menu.chapeu05();
		menu.bigode02();
		// Picking hat 5 and then a moustache leaves hat 1 shown and saved.
		Assert.Equal(new[] { true, false, false, false, false }, Mostrados(menu.chapeus));
		Assert.Equal(("chapeu01", "bigode02"), (PlayerPrefs.GetString("chapeu"), PlayerPrefs.GetString("bigode")));
		menu.oculus03();
		Assert.True(menu.oculus[2].activeSelf);
		Assert.Equal("oculus03", PlayerPrefs.GetString("oculus"));

		menu.corrente();
		menu.narizPalhaco();
		menu.oculusNull();
		Assert.Equal(new[] { false, false, false, false, false }, Mostrados(menu.acessorios));
		Assert.Equal(new[] { false, false, false, false, true }, Mostrados(menu.oculusSelecionado));
		Assert.Equal(new[] { true, false, false, false, false }, Mostrados(menu.chapeus));
		// The chain uses nada as its empty value, unlike the null used for glasses and phone.
		Assert.Equal(("null", "nada", "null"), (PlayerPrefs.GetString("oculus"), PlayerPrefs.GetString("corrente"), PlayerPrefs.GetString("phone")));
	}

	[Fact]
	public void FifthHatIsShownAloneInTheMenuAndInPlay()
	{
		var menu = Roupas();
		menu.corrente();
		menu.oculus01();
		menu.chapeu05();
		// Hat 5 is shown alone: the chain and glasses chosen before it are dropped.
		Assert.Equal(new[] { false, false, false, false, true }, Mostrados(menu.chapeus));
		Assert.Equal(new[] { false, false, false, false, true }, Mostrados(menu.chapeuSelecionado));
		Assert.False(menu.oculus[0].activeSelf);

		var jogo = Vestir<seletorRoupa>();
		// A play character built afterwards also wears only hat 5, with no glasses, accessories or
		// hair.
		Assert.Equal(new[] { false, false, false, false, true }, Mostrados(jogo.chapeis));
		Assert.DoesNotContain(true, Mostrados(jogo.oculus).Concat(Mostrados(jogo.acessorios)).Concat(Mostrados(jogo.cabelos)));
	}

	static T Vestir<T>() where T : MonoBehaviour
	{
		var roupa = new GameObject("roupa").AddComponent<T>();
		// Same reflection fill as Roupas, for any selector type.
		foreach (var campo in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject[]))) campo.SetValue(roupa, Cenas.Itens(campo.Name));
		EngineHost.Run(0.02f);
		return roupa;
	}

	[Fact]
	public void PlayCharactersWearTheSavedOutfitAndTheBallNeverTheChain()
	{
		foreach (var (chave, valor) in new[] { ("chapeu", "chapeu04"), ("oculus", "oculus02"), ("corrente", "corrente"), ("nariz", "palhaco"), ("phone", "phone"), ("bigode", "bigode03"), ("cabelo", "cabelo01") })
		{
			PlayerPrefs.SetString(chave, valor);
		}
		var personagem = Vestir<seletorRoupa>();
		var bolinha = Vestir<seletoRoupaBolinha>();
		// chapeu04 shows hat index 3 and oculus02 shows glasses index 1.
		Assert.Equal(new[] { false, false, false, true, false }, Mostrados(personagem.chapeis));
		Assert.Equal(new[] { false, true, false, false, false }, Mostrados(bolinha.oculus));
		Assert.Equal(new[] { true, true, false, false, true }, Mostrados(personagem.acessorios));
		// The ball's accessories match the character's except at index 0, which only the character
		// shows.
		Assert.Equal(new[] { false, true, false, false, true }, Mostrados(bolinha.acessorios));
		Assert.Equal(new[] { true, true, false, false, false }, Mostrados(bolinha.cabelos));
	}

	[Fact]
	public void SaveButtonsRegisterASecondLaterThenRestartOrQuit()
	{
		int jogos = 0;
		// Counts each load of the game scene.
		EngineHost.RegisterScene(Cenas.Jogo, () => jogos++);
		// A local factory so the second half starts with a new registrar whose call list is empty.
		comandosReiniciar Comandos()
		{
			var objeto = new GameObject("comandos");
			objeto.AddComponent<AudioSource>();
			var comandos = objeto.AddComponent<comandosReiniciar>();
			comandos.clickSound = new AudioClip("clique");
			comandos.fade = EngineHost.Prefab("fade");
			comandos.registrarDados = objeto.AddComponent<bl_Register>();
			return comandos;
		}
		var comandos = Comandos();
		comandos.botaoSalvar();
		Assert.Equal(new[] { comandos.clickSound }, comandos.GetComponent<AudioSource>().played);
		Assert.True(GameObject.Find("fade(Clone)"));
		// Registration happens between 0.98 s and 1.02 s after the click.
		EngineHost.Run(0.98f);
		Assert.Empty(comandos.registrarDados.calls);
		EngineHost.Run(0.04f);
		Assert.Single(comandos.registrarDados.calls);
		// The scene reload follows between 2.98 s and 3.02 s after the click, about two seconds
		// after registration.
		EngineHost.Run(1.96f);
		Assert.Equal(0, jogos);
		EngineHost.Run(0.04f);
		Assert.Equal((1, Cenas.Jogo), (jogos, EngineHost.SceneName));

		comandos = Comandos();
		comandos.botaoSalvarSair();
		// Save-and-quit quits between 2.98 s and 3.02 s, having registered exactly once.
		EngineHost.Run(2.98f);
		Assert.False(EngineHost.Quitted);
		EngineHost.Run(0.04f);
		Assert.True(EngineHost.Quitted);
		Assert.Single(comandos.registrarDados.calls);
	}
}
