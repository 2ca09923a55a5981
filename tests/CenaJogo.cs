// The play scene as the example builds it, after its first frame, and the host's moves on the ball.
using UnityEngine;

public abstract class CenaJogo : Cena
{
	protected GameObject bola;
	protected DragShotMover tiro;

	protected CenaJogo()
	{
		Cenas.Registrar();
		Abrir();
		EngineHost.Run(0.02f);
	}

	protected void Abrir()
	{
		EngineHost.Open(Cenas.Jogo);
		bola = GameObject.Find("bolinha");
		tiro = bola.GetComponent<DragShotMover>();
	}

	protected static void Mirar(GameObject alvo, Vector3 deslocamento) =>
		Input.mousePosition = Camera.main.WorldToScreenPoint(alvo.transform.position + deslocamento);

	/// <summary>Presses on the ball, drags the cursor by deslocamento for a frame and releases.</summary>
	protected void Tacada(Vector3 deslocamento)
	{
		Mirar(bola, Vector3.zero);
		EngineHost.PressMouse(bola);
		Mirar(bola, deslocamento);
		EngineHost.Run(0.02f);
		EngineHost.ReleaseMouse();
	}

	/// <summary>A trigger with that tag touching the ball.</summary>
	protected GameObject Tocar(string tag)
	{
		var gatilho = new GameObject(tag) { tag = tag };
		gatilho.AddComponent<BoxCollider>();
		EngineHost.Contact(bola, "OnTriggerEnter", gatilho);
		return gatilho;
	}

	/// <summary>The ball is frozen at the second slow poll after a shot.</summary>
	protected void Parar()
	{
		Tocar("stop");
		EngineHost.Run(0.5f);
	}

	protected bool Parada => !bola.GetComponent<MeshRenderer>().enabled && bola.GetComponent<Rigidbody>().isKinematic;
}
