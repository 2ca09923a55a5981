/*
 * Lets the player aim and shoot a child ball (bolaFilho) by clicking and dragging on this object.
 * While the mouse is held, the drag is projected onto a plane, and the distance is clamped and
 * scaled into a force vector. That force also drives a fill bar and a localized weak/medium/strong
 * label. On release the force is applied to the ball's Rigidbody, and verificarParado is polled
 * every 0.2 s until the ball slows below 0.12. It then hides the ball and spawns a standing
 * character prefab that faces according to the last aim angle. The flags drag, toParado,
 * toLevantado and tonaEngrenagem are shared by the mouse handlers, the polling and the public
 * hooks, and they decide when that hiding may happen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Unity adds these components automatically; the Collider is what lets OnMouseDown, OnMouseDrag
/// and OnMouseUp fire on this object.
/// </summary>
[RequireComponent (typeof (Rigidbody))]
[RequireComponent (typeof (Collider))]

public class DragShooterMove2 : MonoBehaviour {
	/// <summary>
	/// With away, OnMouseUp multiplies the force by -1, so the ball flies opposite to the drag,
	/// like a slingshot.
	/// </summary>
	public enum SnapDir {toward, away}
	/// <summary>
	/// verificarParado hides the ball only when drag, toParado and toLevantado are all false. A
	/// release clears toParado; a stop sets toParado and toLevantado back to true.
	/// </summary>
	public bool toParado = true;
	public bool toLevantado = true;
	public bool drag = false;
	public bool tonaEngrenagem = false;
	private GameObject rotacao;
    public GameObject posicaoInstanciar;

	public GameObject roupasBola;
	private float angle;
	/// <summary>
	/// Starts at 100 so that |100| &gt;= 90 selects the non-esquerda prefabs before the first shot
	/// has recorded a real angle.
	/// </summary>
	private float ultimoAngulo = 100;

	public GameObject UI_final;
	public Text contador_text;

	Vector3 forceVector;
 	/// <summary>
 	/// magBase caps the drag distance and magMultiplier scales it. With 2 and 5 the force magnitude
 	/// tops out at 2*5 = 10.
 	/// </summary>
 	public float magBase = 2.0f;
 	public float magMultiplier = 5.0f;

 	public GameObject fade;
	
	/// <summary>
	/// Ranges 0..1, and equals dragDistance / magBase once the multiplier cancels out.
	/// </summary>
	float magPercent;                       
	
	bool mouseDragging = false;
	Vector3 mousePos3D;
	
	public Vector3 dragPlaneNormal = Vector3.up;
	
	public SnapDir snapDirection = SnapDir.away;
	public ForceMode forceTypeToApply = ForceMode.VelocityChange;
	public bool overrideVelocity = true;
	public bool pauseOnDrag = true;
	
	public Color noForceColor = Color.yellow;
	public Color maxForceColor = Color.red;
	
	string shaderString = "Transparent/Diffuse"; 
	
	float dragDistance;
	Plane dragPlane;
	Ray mouseRay;
	
	GameObject dragZone;
	Material dzMat;

	public AudioClip tacadaSound;
	public AudioClip hitSound;
	public AudioClip hitChamineSound;

	public AudioClip trilhaRua;

	public AudioClip plasticoAudio;
	public AudioClip metalAudio;


	public GameObject hitParticle;
	public GameObject setaImagem;
	public GameObject setaRenderer;
	public GameObject bordaDesenhada;

	public Text forcaBolaText;

	public int tacadasContador;
	public Text tacadasText;

	public AudioClip carregouAudio;

	public GameObject personagemIdle;
	public GameObject personagemAbaixando;
	public GameObject personagemLevantando;

	public GameObject personagemLevantandoPrefab;
	public GameObject personagemLevantandoEsquerdaPrefab;

	public GameObject personagemAbaixandoPrefab;
	public GameObject personagemAbaixandoEsquerdaPrefab;

	public GameObject gerenciadorTrilhas;

	public GameObject bolinhaAbaixando;
	public GameObject particula;

	private bool dispararAudio = true;

	public GameObject passaroMorto;

	public AudioClip cachorro;

	public GameObject fadeObject;
	public GameObject posicaoRecolocar;
	private bool dogBateu = false;

	private bool pausado = false;

	public Camera cameraPrincipal;

	public AudioClip[] citacoesFinal;
	public Text textoFinal;
	public GameObject fadeFinal;
	public GameObject backgroundTextoFinal;
	private bool fim;
	private float forcaBolaIndicador;

	public GameObject bolaFilho;

	/// <summary>
	/// While pausado is true, all three mouse handlers do nothing.
	/// </summary>
	public void setarPause (bool pauseValor){
		pausado = pauseValor;
	}

	
	void Start () {
		// Builds a hidden disc of radius magBase/4 scaled by magBase*2 in X and Z. With magBase 2
		// that gives 0.5 * 4 = 2, so the disc's world radius equals the maximum drag distance.
		dzMat = new Material(Shader.Find(shaderString));
		dragZone = new GameObject("dragZone_"+gameObject.name);
		dragZone.AddComponent<MeshFilter>().mesh = MakeDiscMeshBrute(magBase/4);   	
		dragZone.AddComponent<MeshRenderer>();
		dragZone.GetComponent<Renderer>().enabled = false;    
		dragZone.name = "dragZone_"+gameObject.name;
		dragZone.transform.localScale = new Vector3(magBase*2, 0.025f, magBase*2);
		dragZone.GetComponent<Renderer>().material = dzMat; 
		dragZone.GetComponent<Renderer>().material.color = noForceColor*new Color(1,1,1,0.2f);
		dragZone.layer = LayerMask.NameToLayer("Player");
        // Spawns the standing prefab at startup, so the first OnMouseDown finds a clone to
        // replace.
        Instantiate(personagemLevantandoPrefab,posicaoInstanciar.gameObject.transform.position, new Quaternion (0f,0f,0f,0f));
       
		dragPlane = new Plane(dragPlaneNormal, transform.position);
		
		if(dragPlaneNormal != Vector3.zero) {
			// Turns the disc, whose mesh lies in the XZ plane, according to the drag plane normal;
			// a zero normal cannot be used by LookRotation, hence the error branch.
			dragZone.transform.rotation = Quaternion.LookRotation(dragPlaneNormal)*new Quaternion(1,0,0,1);                  
		} 
		else {
				Debug.LogError("Drag plane normal cannot be equal to Vector3.zero.");
		}
		
		dragZone.transform.position = transform.position;
	}

	/// <summary>
	/// Atan2 of the mouse offset from this object's screen position gives degrees in -180..180.
	/// Mouse to the right gives 0 and to the left gives 180. OnMouseUp copies this into
	/// ultimoAngulo, where |angle| &lt; 90 selects the esquerda prefabs.
	/// </summary>
	void Update() {
		Vector3 dir = Input.mousePosition;
        dir.z = 0.0f;

        var posicaoTela = Camera.main.WorldToScreenPoint(this.transform.position);
        dir.x = dir.x - posicaoTela.x;
        dir.y = dir.y - posicaoTela.y;
        angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        setaImagem.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
	}
	

	 /// <summary>
	 /// After 2 s, moves this object and any standing clone to posicaoRecolocar and clears
	 /// dogBateu.
	 /// </summary>
	 IEnumerator recolocarDogScene() {
			yield return new WaitForSeconds (2f);
			transform.position = posicaoRecolocar.transform.position;
			dogBateu = false;
            // Clones are found by name, which relies on Unity appending "(Clone)" to instantiated
            // objects.
            if (GameObject.Find("personagem levantando prefab(Clone)"))
            {
                GameObject personagemClone = GameObject.Find("personagem levantando prefab(Clone)");
                personagemClone.transform.position = posicaoRecolocar.transform.position;
			
		}
            if (GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"))
		{
				GameObject personagemCloneEsquerda = GameObject.Find("personagem levantando prefab olhando esquerda(Clone)");
				personagemCloneEsquerda.transform.position = posicaoRecolocar.transform.position;
			}
		}

    /// <summary>
    /// Plays the closing sequence: a fade, then four clips and localized lines final1..final4
    /// spaced 3, 3.5, 9.2 and 2 s apart. It then shows the final UI with the shot count.
    /// citacoesFinal needs at least four entries.
    /// </summary>
    IEnumerator tempoFim(){
		GameObject fadeInstanciado = Instantiate(fadeFinal, gameObject.transform.position, gameObject.transform.rotation);
		// A spatialBlend of 0 makes the AudioSource play as 2D, so the closing lines are heard at
		// full level regardless of camera distance.
		GetComponent<AudioSource>().spatialBlend = 0;
		GetComponent<AudioSource>().volume = 0.8f;
		yield return new WaitForSeconds (2f);
		
		backgroundTextoFinal.SetActive(true);
		fadeInstanciado.SetActive(false);
		gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[0]);
		textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final1").Text;
		yield return new WaitForSeconds(3f);

		gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[1]);
		textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final2").Text;
		yield return new WaitForSeconds(3.5f);

		gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[2]);
		textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final3").Text;
		yield return new WaitForSeconds(9.2f);

		gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[3]);
		textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final4").Text;
		yield return new WaitForSeconds(2f);

		backgroundTextoFinal.SetActive(false);

		UI_final.SetActive(true);
		contador_text.text = tacadasContador.ToString();


	}

	/// <summary>
	/// Runs through InvokeRepeating every 0.2 s and keeps running until CancelInvoke in OnMouseDown
	/// or estaNaEngrenagem. Right after a release drag is still true, so the first slow tick only
	/// clears drag and the next one hides the ball. A zero-force shot is therefore hidden at 0.4 s.
	/// </summary>
	void verificarParado () {
		if (bolaFilho.GetComponent<Rigidbody>().velocity.magnitude < 0.12f)
		{
			if (!drag && !toParado && !toLevantado)
			{
					bolaFilho.GetComponent<Rigidbody>().velocity = Vector3.zero;
					// Freezes the ball as kinematic and hides it together with its clothes while
					// the character stands.
					bolaFilho.GetComponent<MeshRenderer>().enabled = false;
					bolaFilho.GetComponent<Rigidbody>().useGravity = false;
                		bolaFilho.GetComponent<Rigidbody>().isKinematic = true;
					roupasBola.SetActive(false);

                		// Each facing prefab is spawned only if no clone of it exists yet, because
                		// this check repeats every tick while the ball stays slow.
                		if (Mathf.Abs(ultimoAngulo) >= 90 && GameObject.Find("personagem levantando prefab(Clone)") == null) {
                    Instantiate(personagemLevantandoPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion (0f,0f,0f,0f));
			}
                    if (Mathf.Abs(ultimoAngulo) < 90 && GameObject.Find("personagem levantando prefab olhando esquerda(Clone)") == null)
            {
                    Instantiate(personagemLevantandoEsquerdaPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion(0f, 0f, 0f, 0f));
			}

				toParado = true;
				toLevantado = true;
				tonaEngrenagem = false;
			}

			// Runs on every slow tick, even when the flags block hiding.
			bolaFilho.GetComponent<Rigidbody>().velocity = Vector3.zero;
			drag = false;
			
		}

	}
	
	/// <summary>
	/// Stops the ball, arms dragging and shows the aiming arrow and border. If the ball is at rest,
	/// it swaps the standing clone for a crouching prefab facing according to the last shot.
	/// </summary>
	void OnMouseDown () {
		if (!pausado) {
		bolaFilho.GetComponent<Rigidbody>().velocity = Vector3.zero;
		// While on the gear, toLevantado stays true so polling cannot hide the ball.
		if (!tonaEngrenagem){
		toLevantado = false;
		}
		drag = true;
		// Cancels every pending Invoke on this component, which stops the verificarParado polling
		// during the drag.
		CancelInvoke();
		
		setaImagem.SetActive(true);
		
		bordaDesenhada.transform.position = this.gameObject.transform.position;
		bordaDesenhada.SetActive(true);
		
		
		mouseDragging = true;
		
		// Rebuilds the plane through this object's current position, because the object may have
		// moved since the last shot.
		dragPlane = new Plane(dragPlaneNormal, transform.position);
		if(dragPlaneNormal != Vector3.zero) {
			dragZone.transform.rotation = Quaternion.LookRotation(dragPlaneNormal)*new Quaternion(1,0,0,1);                  
		} 
		else {
				Debug.LogError("Drag plane normal cannot be equal to Vector3.zero.");
		}
		
		dragZone.transform.position = transform.position;

			if (toParado) {
				if (GameObject.Find("personagem levantando prefab(Clone)"))
				{
				
					Destroy(GameObject.Find("personagem levantando prefab(Clone)"));
				}
				if (GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"))
				{

					Destroy(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
				}
				personagemIdle.SetActive(false);
				personagemLevantando.SetActive(false);

				if ( Mathf.Abs(ultimoAngulo) >= 90){
					Instantiate(personagemAbaixandoPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion (0f,0f,0f,0f));
				}
				if (Mathf.Abs(ultimoAngulo) < 90){
					Instantiate (personagemAbaixandoEsquerdaPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion(0f,0f,0f,0f));
				}
			}
		}
	}

	/// <summary>
	/// After a 0.01 s delay, emits a particle, removes the crouching clones by name, and makes the
	/// ball visible and physics-driven again.
	/// </summary>
	IEnumerator abaixar () {
		
	
		yield return new WaitForSeconds (0.01f);
		
		Instantiate(particula, bolinhaAbaixando.gameObject.transform.position, bolinhaAbaixando.gameObject.transform.rotation);

		if (GameObject.Find("golf abaixando prefab(Clone)"))
		{
			Destroy(GameObject.Find("golf abaixando prefab(Clone)"));
            
        }
        if (GameObject.Find("golf abaixando esqurda prefab(Clone)"))
		{
              Destroy(GameObject.Find("golf abaixando esqurda prefab(Clone)"));
            
        }

        
        bolaFilho.GetComponent<MeshRenderer>().enabled = true;
		bolaFilho.GetComponent<Rigidbody>().useGravity = true;
		
         bolaFilho.GetComponent<Rigidbody>().isKinematic = false;
		roupasBola.SetActive(true);
	    personagemAbaixando.SetActive(false);
	}
	
	void OnMouseDrag () {
		if (!pausado) {
		Color col = noForceColor;
	
		
		// Keeps the plane passing through the ball, since the ball can move during the drag.
		if(dragPlane.GetDistanceToPoint(bolaFilho.transform.position) != 0) {
			dragPlane = new Plane(dragPlaneNormal, bolaFilho.transform.position);
		}
		
		mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);	
		
		float dist = 0;
		
		// If the mouse ray misses the plane, forceVector keeps its previous value.
		if(dragPlane.Raycast(mouseRay, out dist)) {
			mousePos3D = mouseRay.GetPoint(dist);
			dragDistance = Mathf.Clamp((mousePos3D-bolaFilho.transform.position).magnitude, 0, magBase);
			// Dead zone. With multiplier 5, a drag of 0.15 gives 0.75 < 1, so the force becomes 0.
			// A drag of 3 is clamped to magBase 2 and gives 10.
			if(dragDistance*magMultiplier < 1) {
				dragDistance = 0;
			}
			forceVector = mousePos3D-bolaFilho.transform.position;
			forceVector.Normalize();
			forceVector *= dragDistance*magMultiplier;
			magPercent = (dragDistance*magMultiplier)/(magBase*magMultiplier);
			col = noForceColor*(1 - magPercent) + maxForceColor*magPercent;
			
			bolaFilho.gameObject.GetComponent<Renderer>().material.color = (col)*new Color(1,1,1,0.2f);
			Debug.DrawRay(bolaFilho.transform.position, forceVector/magMultiplier, col);
			
		}
		
		// The bar fills as magnitude / 100 * 0.667, reaching 1 at a magnitude of about 150.
		setaRenderer.GetComponent<Image>().fillAmount = ((forceVector.magnitude/100)*0.667f);
		forcaBolaIndicador = Mathf.Round(forceVector.magnitude*0.667f);

		// Rounded values of 61, 81, or 1 and below match no band, so the label keeps its previous
		// text.
		if (forcaBolaIndicador > 1 && forcaBolaIndicador < 61) {
			forcaBolaText.text = Lean.Localization.LeanLocalization.GetTranslation("fraco").Text;
			forcaBolaText.color = Color.green;
		}
		if (forcaBolaIndicador > 61 && forcaBolaIndicador < 81) {
			forcaBolaText.text = Lean.Localization.LeanLocalization.GetTranslation("medio").Text;
			forcaBolaText.color = Color.yellow;
		}
		if (forcaBolaIndicador > 81) {
			forcaBolaText.text = Lean.Localization.LeanLocalization.GetTranslation("forte").Text;
			forcaBolaText.color = Color.red;
		}

		dragZone.transform.position = bolaFilho.transform.position;
		}
		
		
		
	}
	
	/// <summary>
	/// Records the aim angle, counts the shot, makes the ball dynamic, applies the drag force and
	/// starts polling for the stop.
	/// </summary>
	public void OnMouseUp () {
		if (!pausado) {
			ultimoAngulo = angle;
			bolaFilho.GetComponent<Rigidbody>().isKinematic = false;
		StartCoroutine(abaixar());
		personagemAbaixando.SetActive(false);
		dispararAudio = true;


		tacadasContador = tacadasContador+1;
			tacadasText.text = tacadasContador.ToString();

		setaImagem.SetActive(false);
		bordaDesenhada.SetActive(false);
		

		bolaFilho.gameObject.GetComponent<AudioSource>().PlayOneShot(tacadaSound);
			
		mouseDragging = false;
		

		bolaFilho.gameObject.GetComponent<Renderer>().material.color = noForceColor;
	
		if(overrideVelocity) {
			// A VelocityChange of minus the current velocity cancels any existing motion, so only
			// the new shot determines the ball's path.
			bolaFilho.GetComponent<Rigidbody>().AddForce(-bolaFilho.GetComponent<Rigidbody>().velocity, ForceMode.VelocityChange);
		}
		
		int dirMult = 1;
		if(snapDirection == SnapDir.away) {
			dirMult = -1;
		}
			
		bolaFilho.gameObject.GetComponent<Rigidbody>().AddForce(dirMult*forceVector, forceTypeToApply);
		
		dragZone.GetComponent<Renderer>().enabled = false;
			

				// The first check runs 0.2 s after release, giving the force time to move the ball
				// above the 0.12 threshold.
				InvokeRepeating("verificarParado", 0.2f, 0.2f);

			// Clearing toParado lets verificarParado hide the ball once it stops, and makes the
			// next OnMouseDown skip the crouch swap.
			toParado = false;
		}

	}


	/// <summary>
	/// Drops the ball from its standing pose and starts polling. The flags are cleared only after 1
	/// s, so the ball cannot be hidden before then.
	/// </summary>
	public void cairGalho (){


		if (GameObject.Find("personagem levantando prefab(Clone)")){
			Destroy(GameObject.Find("personagem levantando prefab(Clone)"));
		}
		if (GameObject.Find("personagem levantando prefab olhando esquerda(Clone)")){
			Destroy(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
		}
		bolaFilho.GetComponent<Rigidbody>().isKinematic = false;

		StartCoroutine(abaixar());
		InvokeRepeating("verificarParado", 0.2f, 0.2f);
		drag = false;
		StartCoroutine(tempoCairGalho());
		
		if (GameObject.Find("personagem levantando prefab(Clone)")){
			Destroy(GameObject.Find("personagem levantando prefab(Clone)"));
		}
		if (GameObject.Find("personagem levantando prefab olhando esquerda(Clone)")){
			Destroy(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
		}
	}
	
	IEnumerator tempoCairGalho () {
			yield return new WaitForSeconds (1);

			toLevantado = false;
			toParado = false;
	}
	
	/// <summary>
	/// Setting drag and toLevantado blocks hiding and stops polling. saiuEngrenagem clears only
	/// tonaEngrenagem, so polling resumes only after the next release or cairGalho.
	/// </summary>
	public void estaNaEngrenagem () {
		tonaEngrenagem = true;
		toLevantado = true;
		drag = true;
		CancelInvoke("verificarParado");
		
	}
	public void saiuEngrenagem () {
		tonaEngrenagem = false;
	}

	/// <summary>
	/// Builds a two-sided octagon of radius r in the XZ plane: a centre vertex plus eight rim
	/// points at 45 degree steps. The nine vertices are duplicated to eighteen, giving 16 triangles
	/// from 48 indices.
	/// </summary>
	private Mesh MakeDiscMeshBrute(float r) {
		Mesh m;
		Vector3[] v = new Vector3[18];
		Vector3[] n = new Vector3[18];
		Vector2[] uvs = new Vector2[18];
		int[] t = new int[48];
		int i = 0;
		
		m = new Mesh();
		
		v[0] = new Vector3(0, 0, 0);
		v[1] = new Vector3(0, 0, r);
		v[2] = new Vector3(1, 0, 1).normalized*r;
		v[3] = new Vector3(r, 0, 0);
		v[4] = new Vector3(1, 0, -1).normalized*r;
		v[5] = new Vector3(0, 0, -r);
		v[6] = new Vector3(-1, 0, -1).normalized*r;
		v[7] = new Vector3(-r, 0, 0);
		v[8] = new Vector3(-1, 0, 1).normalized*r;
		// Copies vertices 0..8 to 9..17 for the back face, which gets downward normals.
		for(i = 0; i < v.Length/2; i++) {
			v[v.Length/2+i] = v[i];
		}
		
		for(i = 0; i < n.Length; i++) {
			if(i < n.Length/2) {
				n[i] = Vector3.up;
			} 
			else {
					n[i] = -Vector3.up;
			}
		}
		
		uvs[0] = new Vector2(0, 0);
		uvs[1] = new Vector2(0, r);
		// UVs reuse the rim coordinates, so they range from -r to r rather than 0..1.
		uvs[2] = new Vector2(1, 1).normalized*r;
		uvs[3] = new Vector2(r, 0);
		uvs[4] = new Vector2(1, -1).normalized*r;
		uvs[5] = new Vector2(0, -r);
		uvs[6] = new Vector2(-1, -1).normalized*r;
		uvs[7] = new Vector2(-r, 0);
		uvs[8] = new Vector2(-1, 1).normalized*r;
		
		for(i = 0; i < uvs.Length/2; i++) {
			uvs[uvs.Length/2+i] = uvs[i];
		}
		
		t[0] = 0;
		t[1] = 1;
		t[2] = 2;
		t[3] = 0;
		t[4] = 2;
		t[5] = 3;
		t[6] = 0;
		t[7] = 3;
		t[8] = 4;
		t[9] = 0;
		t[10] = 4;
		t[11] = 5;
		t[12] = 0;
		t[13] = 5;
		t[14] = 6;
		t[15] = 0;
		t[16] = 6;
		t[17] = 7;
		t[18] = 0;
		t[19] = 7;
		t[20] = 8;
		t[21] = 0;
		t[22] = 8;
		t[23] = 1;
		
		// The back fan around vertex 9 lists its triangles in reverse winding order (9, 11, 10),
		// so the underside faces down and renders from below.
		t[24] = 9;
		t[25] = 11;
		t[26] = 10;
		
		t[27] = 9;
		t[28] = 12;
		t[29] = 11;
		
		t[30] = 9;
		t[31] = 13;
		t[32] = 12;
		
		t[33] = 9;
		t[34] = 14;
		t[35] = 13;
		
		t[36] = 9;
		t[37] = 15;
		t[38] = 14;
		
		t[39] = 9;
		t[40] = 16;
		t[41] = 15;
		
		t[42] = 9;
		t[43] = 17;
		t[44] = 16;
		
		t[45] = 9;
		t[46] = 10;
		t[47] = 17;
		
		m.vertices = v;
		m.uv = uvs;
		m.normals = n;
		m.triangles = t;
		
		return m;
	}
}
