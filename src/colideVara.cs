using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


// Script que verifica a colisão do anzol com os materiais da cena
/// <summary>
/// Hook logic: scoring, win or lose checks, end screens and the fishing line drawing.
/// </summary>
public class colideVara : MonoBehaviour {
    public bool isPescando;
    public Animator animacao;

    public Text pontosTxt;
    public int tirarPontos;
    public int coletarItem;
    public int coletaMaxima;
    public GameObject venceu;
    public GameObject perdeu;
    Loading loading;
    bool pegouPeixe = false;
    public string cena;
    public int peixes = 0;
    public int max;

    public AudioSource audioSource;
    public AudioClip[] audioClip;
    [Header("Coloca as imagens do desafio")]
    public Sprite desafiosI;
    public Sprite desafios;
    public Image img_Desafio;
    public int receberPontos = 0;
    public GameObject objetoOrigem;
    bool fimDeJogo = false;

    public Color c1 = Color.black;
    public int lengthOfLineRenderer = 20;

    string statusDoJogo = string.Empty;

    // Prepara as telas de fim de jogo, o som e a linha da vara
    void Start() {
        perdeu.SetActive(false);
        venceu.SetActive(false);
        loading = FindObjectOfType(typeof(Loading)) as Loading;
        audioSource = GetComponent<AudioSource>();

        // The line is created here, so FixedUpdate relies on Start having run.
        LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
        lineRenderer.material = new Material(Shader.Find("Sprites/Default"));
        lineRenderer.widthMultiplier = 0.2f;
        lineRenderer.positionCount = lengthOfLineRenderer;

        lineRenderer.startColor = c1;
        lineRenderer.endColor = c1;

        fimDeJogo = false;
        statusDoJogo = string.Empty;
    }

    private void FixedUpdate()
    {
        // The end screen and sound are shown one physics step after the outcome is decided, and
        // only once, because fimDeJogo is cleared here.
        if (fimDeJogo)
        {
            if (statusDoJogo == "Ganhou")
            {
                audioSource.PlayOneShot(audioClip[2]);
                venceu.SetActive(true);
            }
            else if (statusDoJogo == "Perdeu")
            {
                audioSource.PlayOneShot(audioClip[3]);
                perdeu.SetActive(true);
            }

            fimDeJogo = false;
        }

        // statusDoJogo stays set after the first outcome, so the checks below cannot fire again.
        // Reaching coletaMaxima points wins first.
        if (receberPontos >= coletaMaxima && statusDoJogo == string.Empty)
        {
            fimDeJogo = true;
            statusDoJogo = "Ganhou";
        }

        else if (coletarItem < 0 && statusDoJogo == string.Empty)
        {
            fimDeJogo = true;
            statusDoJogo = "Perdeu";
        }

        else if (peixes >= max && statusDoJogo == string.Empty)
        {
            fimDeJogo = true;
            statusDoJogo = "Perdeu";
        }

        LineRenderer lineRenderer = GetComponent<LineRenderer>();

        // Point 0 sits at objetoOrigem and every other point at the hook, so the line is straight
        // from rod to hook.
        for (int i = 0; i < lengthOfLineRenderer; i++)
        {
            if (i == 0)
            {
                lineRenderer.SetPosition(i, objetoOrigem.transform.position);
            }
            else
            {
                lineRenderer.SetPosition(i, transform.position);
            }
        }
    }

    // Essas contas servem para, caso a isca colida com o lixo gerar seus pontos para o jogador e fazer as contagens de quantos peixes que o jogador pegou, após isso seta a animacao
    private void OnTriggerEnter2D(Collider2D coll) {
       
        // Only one object is taken per cast, because isPescando is cleared after the first
        // contact.
        if (isPescando) {
            // Parenting the caught object to the hook makes it follow the hook.
            coll.transform.parent = gameObject.transform;

            if (coll.tag == "Lixo") {
                audioSource.PlayOneShot(audioClip[1]);
                // An object tagged Lixo must carry both LixosPontos and Peixe, since both are read
                // here.
                receberPontos += coll.gameObject.GetComponent<LixosPontos>().pontosLixo;
                coll.gameObject.GetComponent<Peixe>().speed = 0;

                pontosTxt.text = receberPontos.ToString();
            }

            if (coll.gameObject.tag == "Peixe") {
                audioSource.PlayOneShot(audioClip[0]);
                pegouPeixe = true;
                peixes += 1;
                coll.gameObject.GetComponent<Peixe>().speed = 0;
                // The score can go below zero; for example, 10 points minus a penalty of 15 gives
                // -5.
                receberPontos -= tirarPontos;
                pontosTxt.text = receberPontos.ToString();
            }
            animacao.SetBool("Pegou", true);
            isPescando  = false;
        }
    }

    // Metodos que determinam o que ocorre do jogador apertar o botao voltar ou avancar
    // Independente do aperto ele troca a escala de tempo para continuar a cena caso seja vitoria e pausa quando apertar o feedback

    public void btnVoltar() {
        // timeScale is restored because feedback sets it to 0. Each variant reloads its own region
        // scene.
        loading.carregarLoading("Scene01");
        Time.timeScale = 1;
    }

    public void btnVoltar1() {
        loading.carregarLoading("Scene02");
        Time.timeScale = 1;
    }
    public void btnVoltar2() {
        loading.carregarLoading("Scene03");
        Time.timeScale = 1;
    }
    public void btnVoltar3() {
        loading.carregarLoading("Scene04");
        Time.timeScale = 1;
    }
    public void btnVoltar4() {
        loading.carregarLoading("Scene05");
        Time.timeScale = 1;
    }

    /// <summary>
    /// Only the six listed scene names load anything; any other value of cena leaves the button
    /// inert.
    /// </summary>
    public void btnAvancar() {
        switch (cena)
        {
            case "Scene01":
                img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios : desafiosI;
                loading.carregarLoading(cena);
                Time.timeScale = 1;
                break;
            case "Scene02":
                img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios : desafiosI;
                loading.carregarLoading(cena);
                Time.timeScale = 1;
                break;
            case "Scene03":
                img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios : desafiosI;
                loading.carregarLoading(cena);
                Time.timeScale = 1;
                break;
            case "Scene04":
                img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios : desafiosI;
                loading.carregarLoading(cena);
                Time.timeScale = 1;
                break;
            case "Scene05":
                img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios : desafiosI;
                loading.carregarLoading(cena);
                Time.timeScale = 1;
                break;
            case "Menu01":
                img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios : desafiosI;
                loading.carregarLoading(cena);
                Time.timeScale = 1;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Called by Tempo when time runs out; unless the round was already won, this shows the lose
    /// screen and freezes scaled time.
    /// </summary>
    public void feedback() {
        if (statusDoJogo == "Ganhou") {
            return;
        }
        perdeu.SetActive(true);
        audioSource.PlayOneShot(audioClip[3]);
        Time.timeScale = 0;
    }
}
