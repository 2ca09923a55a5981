// The program's start: the host's part. It opens the first scene, runs frames, plays one shot of
// the ball with the mouse, sends the ball into a "stop" trigger and prints what the game shows.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static void Mostrar(string passo)
	{
		GameObject bola = GameObject.Find("bolinha");
		Console.WriteLine("[" + passo + "] scene: " + EngineHost.SceneName);
		if (!bola) return;
		GameObject pose = GameObject.Find("personagem levantando prefab(Clone)") ?? GameObject.Find("personagem levantando prefab olhando esquerda(Clone)");
		Console.WriteLine("  force: " + GameObject.Find("forca").GetComponent<Text>().text
			+ " | shots: " + GameObject.Find("tacadas").GetComponent<Text>().text
			+ " | ball at " + bola.transform.position
			+ " | standing pose at " + (pose ? pose.transform.position.ToString() : "none"));
	}

	public static void Main()
	{
		EngineHost.Reset();
		Cenas.Registrar();
		EngineHost.Open(Cenas.Abertura);
		Mostrar("start");
		EngineHost.Run(1);
		Mostrar("after 1 s");
		EngineHost.Run(4);
		Mostrar("after 5 s");

		GameObject bola = GameObject.Find("bolinha");
		Input.mousePosition = Camera.main.WorldToScreenPoint(bola.transform.position);
		EngineHost.PressMouse(bola);
		Mostrar("mouse pressed on the ball");
		Input.mousePosition = Camera.main.WorldToScreenPoint(bola.transform.position + new Vector3(-1.5f, -0.5f, 0));
		EngineHost.Run(0.2f);
		Mostrar("dragged down and left");
		EngineHost.ReleaseMouse();
		EngineHost.Run(0.1f);
		Mostrar("released");
		EngineHost.Contact(bola, "OnTriggerEnter", GameObject.Find("parada"));
		EngineHost.Run(0.5f);
		Mostrar("into the stop trigger");
	}
}
