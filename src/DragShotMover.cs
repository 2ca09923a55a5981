/*
 * Lets the player click this Rigidbody, drag the mouse and release to launch it. OnMouseDown
 * zeroes its velocity and sets up the drag plane. OnMouseDrag projects the cursor onto that plane,
 * caps the distance at magBase and builds forceVector and the strength UI. OnMouseUp applies that
 * force, opposite the drag by default, and starts polling verificarParado every 0.2 s. Once the
 * body is slow and the flags toParado, toLevantado and drag are all false, it is hidden and frozen
 * and one of two prefabs is spawned, chosen by ultimoAngulo. Trigger contacts play sounds, spawn
 * particles, break objects, reposition the body or run the tempoFim ending.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(Collider))]
public class DragShotMover : MonoBehaviour
{

    /// <summary>
    /// Chooses the sign OnMouseUp puts on forceVector: away multiplies it by -1, so the body flies
    /// opposite to the drag; toward keeps the drag direction.
    /// </summary>
    public enum SnapDir { toward = 0, away = 1 };
    /// <summary>
    /// Cap on drag distance in world units, so the largest force magnitude is magBase *
    /// magMultiplier (2 * 5 = 10 with the defaults).
    /// </summary>
    public float magBase = 2.0f;
    /// <summary>
    /// Turns the capped drag distance into force magnitude; any drag whose distance times this is
    /// under 1 gives zero force (under 0.2 units with 5).
    /// </summary>
    public float magMultiplier = 5.0f;
    public Vector3 dragPlaneNormal = Vector3.up;
    public SnapDir snapDirection = SnapDir.away;
    public ForceMode forceTypeToApply = ForceMode.VelocityChange;
    public bool overrideVelocity = true;
    public bool pauseOnDrag = true;
    public Color noForceColor = Color.yellow;
    public Color maxForceColor = Color.red;

    private string shaderString = "Transparent/Diffuse";
    private bool dispararAudio = true;
    /// <summary>
    /// verificarParado only freezes the body while both toParado and toLevantado are false; both
    /// start true, to match the prefab spawned in Start.
    /// </summary>
    public bool toParado = true;
    public bool toLevantado = true;
    /// <summary>
    /// Degrees used to choose between the prefab pairs: an absolute value of 90 or more picks the
    /// prefabs without "Esquerda", below 90 the Esquerda variants. Set from angle on release or to
    /// 100/50 by triggers.
    /// </summary>
    private float ultimoAngulo = 100;

    private Vector3 forceVector;
    private float magPercent;
    private bool mouseDragging;
    private Vector3 mousePos3D;
    private float dragDistance;
    private Plane dragPlane;
    private Ray mouseRay;
    private GameObject dragZone;
    private Material dzMat;
    public AudioClip tacadaSound;
    public AudioClip hitSound;
    public AudioClip hitChamineSound;
    public GameObject hitParticle;
    public GameObject setaImagem;//imagem
    public GameObject setaRenderer;//raio
    public GameObject bordaDesenhada;
    public UnityEngine.UI.Text forcaBolaText;
    public int tacadasContador;
    public UnityEngine.UI.Text tacadasText;
    public AudioClip carregouAudio;
    public GameObject personagemIdle;
    public GameObject personagemAbaixando;
    public GameObject personagemLevantando;
    public GameObject personagemLevantandoPrefab;
    public GameObject personagemLevantandoEsquerdaPrefab;
    public GameObject personagemAbaixandoPrefab;
    public GameObject personagemAbaixandoEsquerdaPrefab;
    public GameObject bolinhaAbaixando;
    public GameObject particula;
    /// <summary>
    /// True from mouse-down until a stop check sees low speed; while true the freeze branch of
    /// verificarParado is skipped.
    /// </summary>
    public bool drag = false;
    public bool tonaEngrenagem;
    private GameObject rotacao;
    public GameObject posicaoInstanciar;
    public GameObject roupasBola;
    private float angle;
    public GameObject UI_final;
    public UnityEngine.UI.Text contador_text;
    public GameObject fade;
    public AudioClip trilhaRua;
    public AudioClip plasticoAudio;
    public AudioClip metalAudio;
    public GameObject gerenciadorTrilhas;
    public GameObject passaroMorto;
    public AudioClip cachorro;
    public GameObject fadeObject;
    public GameObject posicaoRecolocar;
    private bool dogBateu;
    private bool pausado = false;
    public Camera cameraPrincipal;
    public AudioClip[] citacoesFinal;
    public UnityEngine.UI.Text textoFinal;
    public GameObject fadeFinal;
    public GameObject backgroundTextoFinal;
    /// <summary>
    /// Makes the ending sequence start only once, however many "fim" triggers are entered.
    /// </summary>
    private bool fim = false;
    private float forcaBolaIndicador;

    void Start()
    {
        dzMat = new Material(Shader.Find(shaderString));
        dragZone = new GameObject("dragZone_" + gameObject.name);
        // Disc mesh radius magBase/4, then scaled in X and Z by magBase*2; with the default 2 that
        // gives 0.5 * 4 = 2, the same as the drag cap.
        dragZone.AddComponent<MeshFilter>().mesh = MakeDiscMeshBrute(magBase/4);
        dragZone.AddComponent<MeshRenderer>();
        dragZone.GetComponent<Renderer>().enabled = false;
        dragZone.name = "dragZone_" + gameObject.name;
        dragZone.transform.localScale = new Vector3(magBase * 2, .025f, magBase * 2);
        dragZone.GetComponent<Renderer>().material = dzMat;
        // Multiplying by (1,1,1,.2) keeps the RGB and cuts alpha to a fifth, so the disc is drawn
        // translucent.
        dragZone.GetComponent<Renderer>().material.color = noForceColor * new Color(1, 1, 1, .2f);
        dragZone.layer = LayerMask.NameToLayer("Player");
        // Plane through the body's current position; OnMouseDown and OnMouseDrag rebuild it
        // because the body moves between shots.
        dragPlane = new Plane(dragPlaneNormal, transform.position);
        if (dragPlaneNormal != Vector3.zero)
        {
            // LookRotation points Z along the normal; combining it with the quarter turn about X
            // tips the flat XZ disc so it lies in the drag plane.
            dragZone.transform.rotation = Quaternion.LookRotation(dragPlaneNormal) * new Quaternion(1, 0, 0, 1);
        }
        else { Debug.LogError("Drag plane normal cannot be equal to Vector3.zero."); }
        dragZone.transform.position = transform.position;

        // Spawns the same prefab verificarParado spawns after a stop, matching toParado and
        // toLevantado starting true.
        Instantiate(personagemLevantandoPrefab, posicaoInstanciar.gameObject.transform.position,new Quaternion(0, 0, 0, 0));
    }
    void Update()
    {//pegar o angulo da seta
        // Screen-space angle from the body to the cursor, e.g. cursor straight above gives
        // atan2(+,0) = 90°, straight left gives 180°; the arrow image is turned about Z by it
        // every frame and OnMouseUp stores it.
        Vector3 dir = Input.mousePosition;
        dir.z = 0;
        Vector3 posicaoTela = Camera.main.WorldToScreenPoint(transform.position);
        dir.x = dir.x - posicaoTela.x;
        dir.y = dir.y - posicaoTela.y;
        angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        setaImagem.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
    }
    /// <summary>
    /// Each tag is tested in its own block rather than else-if, so every block whose tag matches
    /// runs.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("geral"))
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(hitSound);
            Instantiate(hitParticle, gameObject.transform.position, gameObject.transform.rotation);
        }

        if (other.CompareTag("esquerda"))
        {
            // 100 falls in the 90-or-more range, so later spawns use the prefabs without
            // "Esquerda"; "direita" below sets 50, picking the Esquerda ones.
            ultimoAngulo = 100;
        }

        if (other.CompareTag("direita"))
        {
            ultimoAngulo = 50;
        }

        if (other.CompareTag("stop"))
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }

        //fim
        if (other.CompareTag("fim")&&!fim)
        {
            // Flag set before the coroutine starts so any later "fim" contact is ignored.
            fim = true;
            gerenciadorTrilhas.GetComponent<AudioSource>().Stop();
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            // Started by name, so the string must match the tempoFim method exactly.
            StartCoroutine("tempoFim");
        }

        //trilha rua 
        if (other.CompareTag("trilharua"))
        {
            gerenciadorTrilhas.GetComponent<AudioSource>().Stop();
            gerenciadorTrilhas.GetComponent<AudioSource>().PlayOneShot(trilhaRua);
            // Removing the trigger object keeps the track from restarting on a later pass.
            Destroy(other.gameObject);
        }


        //quebravel
        if (other.CompareTag("quebravel"))
        {
            // Only breaks the object above speed 2, and the other object must carry an
            // objetoQuebrado component.
            if (GetComponent<Rigidbody>().velocity.magnitude > 2)
            {
                other.gameObject.GetComponent<objetoQuebrado>().quebrar();
            }
        }
        //SFX PLASTICO LIXEIRA
        if (other.CompareTag("lixo"))
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(plasticoAudio);
        }
        //SFX de metal
        if (other.CompareTag("metal"))
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(metalAudio);
            Instantiate(hitParticle, gameObject.transform.position, gameObject.transform.rotation);
        }

        //A BALA FUROU O CACHORRO
        if (other.CompareTag("dog") && dogBateu == false)
        {
            // Blocks repeat hits until recolocarDogScene clears it two seconds later.
            dogBateu = true;
            gameObject.GetComponent<AudioSource>().PlayOneShot(metalAudio);
            Instantiate(hitParticle, gameObject.transform.position, gameObject.transform.rotation);
            gameObject.GetComponent<AudioSource>().PlayOneShot(cachorro);
            Instantiate(fadeObject, other.transform.position, other.transform.rotation);
            StartCoroutine(recolocarDogScene());
        }


    }

    /// <summary>
    /// After two seconds moves this body to posicaoRecolocar, plus either spawned clone found by
    /// name, so they stay together.
    /// </summary>
    IEnumerator recolocarDogScene()
    {
        yield return new WaitForSeconds(2);
        gameObject.transform.position = posicaoRecolocar.transform.position;
        dogBateu = false;

        // Found by the prefab name plus the "(Clone)" Unity appends on Instantiate, so renaming a
        // prefab breaks these lookups.
        if (GameObject.Find("personagem levantando prefab(Clone)"))
        {
            GameObject personagem = GameObject.Find("personagem levantando prefab(Clone)");
            personagem.transform.position = posicaoRecolocar.transform.position;
        }
        if (GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"))
        {
            GameObject personagem = GameObject.Find("personagem levantando prefab olhando esquerda(Clone)");
            personagem.transform.position = posicaoRecolocar.transform.position;
        }
    }

    /// <summary>
    /// Timed ending, 2 + 3 + 3.5 + 9.2 + 2 = 19.7 s in all: fade, four lines of audio and localized
    /// text, then the final UI with the shot count. citacoesFinal needs at least four clips.
    /// </summary>
    IEnumerator tempoFim()
    {
        GameObject fadeInstanciado = Instantiate(fadeFinal, gameObject.transform.position, gameObject.transform.rotation);
        // spatialBlend 0 makes the source fully 2D, so the lines play at the same volume wherever
        // the camera is.
        GetComponent<AudioSource>().spatialBlend = 0;
        GetComponent<AudioSource>().volume = 0.8f;
        yield return new WaitForSeconds(2);//fade
        backgroundTextoFinal.SetActive(true);
        fadeInstanciado.SetActive(false);
        gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[0]);//cita primeira
        textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final1").Text;
        yield return new WaitForSeconds(3);
        gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[1]);
        textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final2").Text;
        yield return new WaitForSeconds(3.5f);
        gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[2]);
        textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final3").Text;
        yield return new WaitForSeconds(9.2f);
        gameObject.GetComponent<AudioSource>().PlayOneShot(citacoesFinal[3]);
        textoFinal.text = Lean.Localization.LeanLocalization.GetTranslation("final4").Text;
        yield return new WaitForSeconds(2);//2 segundos
        backgroundTextoFinal.SetActive(false);
        UI_final.SetActive(true);
        contador_text.text = tacadasContador.ToString();
    }

    /// <summary>
    /// While true, the three mouse handlers do nothing; Update and the trigger handling keep
    /// running.
    /// </summary>
    public void setarPause(bool pauseValor)
    {
        pausado = pauseValor;
    }

    /// <summary>
    /// Called every 0.2 s by InvokeRepeating. The first slow tick after a mouse-down only zeroes
    /// velocity and clears drag; a later slow tick, with both flags false, hides and freezes the
    /// body and spawns a prefab. Setting both flags true keeps later ticks from spawning again.
    /// </summary>
    void verificarParado()
    {

        if (GetComponent<Rigidbody>().velocity.magnitude < 0.12)
        {
            if (drag == false && !toParado && !toLevantado)
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<MeshRenderer>().enabled = false;
                GetComponent<Rigidbody>().useGravity = false;
                GetComponent<Rigidbody>().isKinematic = true;
                roupasBola.SetActive(false);


                // e.g. ultimoAngulo 135 spawns the prefab without "Esquerda", -45 the Esquerda
                // one; each is skipped if a clone of it already exists.
                if (Mathf.Abs(ultimoAngulo) >= 90 && GameObject.Find("personagem levantando prefab(Clone)") == null)
                {
                    Instantiate(personagemLevantandoPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion(0, 0, 0, 0));
                }

                if (Mathf.Abs(ultimoAngulo) < 90 && GameObject.Find("personagem levantando prefab olhando esquerda(Clone)") == null)
                {
                    Instantiate(personagemLevantandoEsquerdaPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion(0, 0, 0, 0));
                }

                toParado = true;
                toLevantado = true;
                tonaEngrenagem = false;


            }
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            drag = false;
        }
    }

    /// <summary>
    /// Unity calls this when the collider is clicked. CancelInvoke() with no arguments stops every
    /// pending Invoke on this behaviour, including the verificarParado polling.
    /// </summary>
    void OnMouseDown()
    {
        if (pausado == false)
        {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                // While tonaEngrenagem is set, toLevantado stays true, so the freeze branch of
                // verificarParado stays blocked after this shot.
                if (!tonaEngrenagem)
                {
                    toLevantado = false;
                }
                drag = true;
                CancelInvoke();
                setaImagem.SetActive(true);
                bordaDesenhada.transform.position = gameObject.transform.position;
                bordaDesenhada.SetActive(true);
                mouseDragging = true;

                dragPlane = new Plane(dragPlaneNormal, transform.position);
                if (dragPlaneNormal != Vector3.zero)
                {
                    dragZone.transform.rotation = Quaternion.LookRotation(dragPlaneNormal) * new Quaternion(1, 0, 0, 1);
                }
                else { Debug.LogError("Drag plane normal cannot be equal to Vector3.zero."); }
                dragZone.transform.position = transform.position;

                // toParado means the body froze after the last shot; only then are the spawned
                // clones swapped for the abaixando prefabs.
                if (toParado)
                {//encostou parado.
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
                 if (Mathf.Abs(ultimoAngulo) >= 90)
                    {
                        Instantiate(personagemAbaixandoPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion(0, 0, 0, 0));
                    }

                    if (Mathf.Abs(ultimoAngulo) < 90)
                    {
                        Instantiate(personagemAbaixandoEsquerdaPrefab, posicaoInstanciar.gameObject.transform.position, new Quaternion(0, 0, 0, 0));
                    }
                }
        }
    }

    /// <summary>
    /// After 0.01 s destroys the abaixando clones by exact name and restores the body's mesh,
    /// gravity and physics. The names, including "esqurda", must match the prefab names.
    /// </summary>
    IEnumerator abaixar()
    {
        yield return new WaitForSeconds(0.01f);
        Instantiate(particula, bolinhaAbaixando.gameObject.transform.position, bolinhaAbaixando.gameObject.transform.rotation);
        if (GameObject.Find("golf abaixando prefab(Clone)"))
        {
            Destroy(GameObject.Find("golf abaixando prefab(Clone)"));
        }
        if (GameObject.Find("golf abaixando esqurda prefab(Clone)"))
        {
            Destroy(GameObject.Find("golf abaixando esqurda prefab(Clone)"));
        }
        GetComponent<MeshRenderer>().enabled = true;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;
        roupasBola.SetActive(true);
        personagemAbaixando.SetActive(false);
    }

    /// <summary>
    /// Called every frame while the button is held after a click on this collider.
    /// </summary>
    void OnMouseDrag()
    {
        if (pausado == false)
        {
            var dzColor = noForceColor;

            // Rebuilds the plane if the body has drifted off it, so the cursor is projected at the
            // body's own height.
            if (dragPlane.GetDistanceToPoint(transform.position) != 0)
            {
                dragPlane = new Plane(dragPlaneNormal, transform.position);
            }

            mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            var hitdist = 0.0f;

            // When the ray misses the plane, forceVector keeps its last value.
            if (dragPlane.Raycast(mouseRay, out hitdist))
            {
                // Determine the drag distance & cap it at magBase
                mousePos3D = mouseRay.GetPoint(hitdist);

                // e.g. magBase 2, magMultiplier 5: cursor 3 units away clamps to 2, force 10,
                // magPercent 1; 0.1 units gives 0.5 < 1, so zero force.
                dragDistance = Mathf.Clamp((mousePos3D - transform.position).magnitude, 0, (magBase));
                if (dragDistance * magMultiplier < 1)
                {
                    dragDistance = 0;
                }
                // Determine the drag direction
                forceVector = mousePos3D - transform.position;
                forceVector.Normalize();
                forceVector *= (dragDistance * magMultiplier);

                magPercent = (dragDistance * magMultiplier) / (magBase * magMultiplier);
                dzColor = (noForceColor * (1 - magPercent)) + (maxForceColor * magPercent);
                // Colors this body's own material, not the dragZone disc.
                gameObject.GetComponent<Renderer>().material.color = dzColor * new Color(1, 1, 1, .2f);
                Debug.DrawRay(transform.position, forceVector / magMultiplier, dzColor);
            }

            dragZone.transform.position = transform.position;

            //mudar o tamanho da imagem da seta
            setaRenderer.GetComponent<UnityEngine.UI.Image>().fillAmount = (forceVector.magnitude / 100)*0.667f;

            // Rounded |force| * 0.667: 10 gives 7, shown as "fraco". A value of 1 or less leaves
            // the text unchanged, and "forte" at 81 needs |force| of about 121 or more.
            forcaBolaIndicador = Mathf.Round(forceVector.magnitude * 0.667f);
            if (forcaBolaIndicador > 1 && forcaBolaIndicador < 61)
            {
                forcaBolaText.text = Lean.Localization.LeanLocalization.GetTranslation("fraco").Text;
                forcaBolaText.color = Color.green;
            }
            if (forcaBolaIndicador >= 61 && forcaBolaIndicador < 81)
            {
                forcaBolaText.text = Lean.Localization.LeanLocalization.GetTranslation("medio").Text;
                forcaBolaText.color = Color.yellow;
            }
            if (forcaBolaIndicador >= 81)
            {
                forcaBolaText.text = Lean.Localization.LeanLocalization.GetTranslation("forte").Text;
                forcaBolaText.color = Color.red;
            }
        }
    }

    /// <summary>
    /// Stores the aim angle, starts abaixar to restore physics, counts the shot and launches with
    /// the last forceVector.
    /// </summary>
    public void OnMouseUp()
    {
        if (pausado == false)
        {
            ultimoAngulo = angle;
            GetComponent<Rigidbody>().isKinematic = false;
            StartCoroutine(abaixar());
            personagemAbaixando.SetActive(false);
            dispararAudio = true;
            tacadasContador = tacadasContador + 1;
            tacadasText.text = tacadasContador.ToString();

            //fim da seta mas nao da tacada
            setaImagem.SetActive(false);
            bordaDesenhada.SetActive(false);

            gameObject.GetComponent<AudioSource>().PlayOneShot(tacadaSound);

            mouseDragging = false;
            gameObject.GetComponent<Renderer>().material.color = noForceColor;

            if (overrideVelocity) {
                // Pushes an equal and opposite velocity change, so the shot starts from rest
                // whatever the body was doing.
                GetComponent<Rigidbody>().AddForce(-GetComponent<Rigidbody>().velocity, ForceMode.VelocityChange); }
            int snap = 1;
            if (snapDirection == SnapDir.away) {
                snap = -1; }
            // With the default VelocityChange, forceVector becomes the velocity directly: a drag
            // vector (10,0,0) with away gives (-10,0,0).
            GetComponent<Rigidbody>().AddForce((snap * forceVector), forceTypeToApply);
            dragZone.GetComponent<Renderer>().enabled = false;

            //agora depois do mouse up.
            InvokeRepeating("verificarParado", 0.2f, 0.2f);
            toParado = false;
        }
    }

    /// <summary>
    /// Releases the body without a shot: removes the spawned clones, restores physics through
    /// abaixar and restarts polling; tempoCairGalho clears the flags after one second.
    /// </summary>
    public void cairGalho()
    {//invocar metodo seguindo eles grudados, depois fazer a bola cair.
        if (GameObject.Find("personagem levantando prefab(Clone)"))
        {
            Destroy(GameObject.Find("personagem levantando prefab(Clone)"));
        }
        if (GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"))
        {
            Destroy(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
        }
        GetComponent<Rigidbody>().isKinematic = false;
        StartCoroutine(abaixar());
        InvokeRepeating("verificarParado", 0.2f, 0.2f);
        drag = false;
        StartCoroutine(tempoCairGalho());
        if (GameObject.Find("personagem levantando prefab(Clone)"))
        {
            Destroy(GameObject.Find("personagem levantando prefab(Clone)"));
        }
        if (GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"))
        {
            Destroy(GameObject.Find("personagem levantando prefab olhando esquerda(Clone)"));
        }
    }

    /// <summary>
    /// The one-second wait keeps verificarParado from freezing the body while it is still close to
    /// rest at the start of the fall.
    /// </summary>
    IEnumerator tempoCairGalho()
    {
        yield return new WaitForSeconds(1);
        toLevantado = false;
        toParado = false;
    }

    /// <summary>
    /// Stops polling and sets toLevantado and drag, so verificarParado cannot freeze the body;
    /// toLevantado stays set on later mouse-downs until saiuEngrenagem clears tonaEngrenagem.
    /// </summary>
    public void estaNaEngrenagem()
    {
        tonaEngrenagem = true;
        toLevantado = true;
        drag = true;
        CancelInvoke("verificarParado");

    }

    public void saiuEngrenagem()
    {
        tonaEngrenagem = false;
    }

    /// <summary>
    /// Builds a flat octagon of radius r in XZ: a center plus eight rim points 45° apart (vertices
    /// 0 to 8), copied to 9 to 17 for a back face with downward normals, making 16 triangles and 48
    /// indices.
    /// </summary>
    Mesh MakeDiscMeshBrute(float r)
    {
        Mesh m;
        var v = new Vector3[18];
        var n = new Vector3[18];
        var u = new Vector2[18];
        int[] t = new int[48];
        int i = 0;
        m = new Mesh();

        // Vertices
        v[0] = new Vector3(0, 0, 0);
        v[1] = new Vector3(0, 0, r);
        v[2] = new Vector3(1, 0, 1).normalized * r;
        v[3] = new Vector3(r, 0, 0);
        v[4] = new Vector3(1, 0, -1).normalized * r;
        v[5] = new Vector3(0, 0, -r);
        v[6] = new Vector3(-1, 0, -1).normalized * r;
        v[7] = new Vector3(-r, 0, 0);
        v[8] = new Vector3(-1, 0, 1).normalized * r;

        // 18 / 2 = 9, so vertices 0 to 8 are copied to 9 to 17.
        for (i = 0; i < v.Length / 2; i++)
        { v[(v.Length / 2) + i] = v[i]; }

        // Normals
        for (i = 0; i < n.Length; i++)
        {
            if (i < n.Length / 2) { n[i] = Vector3.up; }
            else { n[i] = -Vector3.up; }
        }

        // UVs - these are the same as verts, but flat on the X/Z plane, not the X/Y
        u[0] = new Vector2(0, 0);
        // UVs are taken straight from the X/Z coordinates, so they run from -r to r instead of 0
        // to 1.
        u[1] = new Vector2(0, r);
        u[2] = new Vector2(1, 1).normalized * r;
        u[3] = new Vector2(r, 0);
        u[4] = new Vector2(1, -1).normalized * r;
        u[5] = new Vector2(0, -r);
        u[6] = new Vector2(-1, -1).normalized * r;
        u[7] = new Vector2(-r, 0);
        u[8] = new Vector2(-1, 1).normalized * r;

        for (i = 0; i < u.Length / 2; i++)
        { u[(u.Length / 2) + i] = u[i]; }

        // Because we have 2 half-domes, we need 2x8x3 = 48 verts for the triangles.

        // Top dome
        t[0] = 0; t[1] = 1; t[2] = 2;
        t[3] = 0; t[4] = 2; t[5] = 3;
        t[6] = 0; t[7] = 3; t[8] = 4;
        t[9] = 0; t[10] = 4; t[11] = 5;
        t[12] = 0; t[13] = 5; t[14] = 6;
        t[15] = 0; t[16] = 6; t[17] = 7;
        t[18] = 0; t[19] = 7; t[20] = 8;
        t[21] = 0; t[22] = 8; t[23] = 1;

        // Bottom dome
        t[24] = 9; t[25] = 11; t[26] = 10;
        t[27] = 9; t[28] = 12; t[29] = 11;
        t[30] = 9; t[31] = 13; t[32] = 12;
        t[33] = 9; t[34] = 14; t[35] = 13;
        t[36] = 9; t[37] = 15; t[38] = 14;
        t[39] = 9; t[40] = 16; t[41] = 15;
        t[42] = 9; t[43] = 17; t[44] = 16;
        t[45] = 9; t[46] = 10; t[47] = 17;

        m.vertices = v;
        m.uv = u;
        m.normals = n;
        m.triangles = t;
        return m;
    }
}
