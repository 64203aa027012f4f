// Monta em codigo os objetos e as ligacoes de cada cena, como o editor do Unity faria, e registra as
// cenas e os prefabs no motor. A arte sao sprites e sons em branco, so com nome.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects, components and field links in code and registers one builder per
/// scene name with Host, which runs the builder when that scene loads. Registrar has to run before
/// Host.Open, because Open only accepts names that are already registered. Every object comes from
/// Novo. Comuns adds the objects that the menu and all five region scenes share. Some objects are
/// built only to be handed to Host.RegisterPrefab, which takes them out of the live scene and keeps
/// them for Resources.Load.
/// </summary>
public static class Cenas
{
    /// <summary>
    /// The order fixes the index of each sprite that Sprites returns, and that index is what Regiao
    /// picks with n % 5.
    /// </summary>
    static readonly string[] regioes = { "norte", "centrooeste", "nordeste", "sul", "sudeste" };

    public static void Registrar() {
        Host.RegisterScene("Menu01", Menu01);
        // Registers Scene01 to Scene05, which all use the same Regiao builder with their own
        // number.
        for (int n = 1; n <= 5; n++) {
            // The copy is needed because a for loop shares one variable across passes. A lambda
            // that captured n would read it after the loop, when it is 6, so every scene would
            // build Regiao(6).
            int numero = n;
            Host.RegisterScene("Scene0" + n, () => Regiao(numero));
        }
        Host.RegisterScene("LineDemo", Linhas);
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates even when a parent
    /// is given.
    /// </summary>
    static GameObject Novo(string nome, float x = 0, float y = 0, Transform pai = null) {
        var g = new GameObject(nome);
        g.transform.parent = pai;
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// Returns one sprite per region, in regioes order, named from type, region and language, as in
    /// "desafio_norte_pt" at index 0.
    /// </summary>
    static Sprite[] Sprites(string tipo, string idioma) => regioes.Select(r => new Sprite($"{tipo}_{r}_{idioma}")).ToArray();

    static AudioClip[] Sons(params string[] nomes) => nomes.Select(n => new AudioClip(n)).ToArray();

    // Elementos em portugues (o primeiro) e em ingles, trocados por ToggleConteudo
    static void Idiomas(string nome) {
        var toggle = Novo(nome).AddComponent<ToggleConteudo>();
        toggle.alvo = nome;
        // Index 0 holds the Portuguese child and index 1 the English one.
        toggle.sprites = new[] { Novo(nome + "_pt", pai: toggle.transform), Novo(nome + "_en", pai: toggle.transform) };
    }

    static void Comuns() {
        Novo("Main Camera", 0, -2).AddComponent<Camera>();
        Novo("Loading").AddComponent<Loading>();
        var som = Novo("Som");
        som.AddComponent<Som>();
        som.AddComponent<mute>();
        Novo("GameController").AddComponent<GameController>();
    }

    static void Menu01() {
        Comuns();
        var menu = Novo("Menu").AddComponent<Menu>();
        menu.menu = new[] { Novo("MenuPrincipal"), Novo("MenuRegioes"), Novo("MenuCreditos") };
        // Only MenuPrincipal starts active. The regions and credits panels stay hidden until a
        // script switches them on.
        menu.menu[1].SetActive(false);
        menu.menu[2].SetActive(false);
        menu.objeto_Informacao = Novo("Informacao");
        menu.img_Desafio = Novo("img_Desafio", pai: menu.objeto_Informacao.transform).AddComponent<Image>();
        menu.img_Informacao = Novo("img_Informacao", pai: menu.objeto_Informacao.transform).AddComponent<Image>();
        menu.desafios = Sprites("desafio", "pt");
        menu.desafiosI = Sprites("desafio", "en");
        menu.informacao = Sprites("informacao", "pt");
        menu.informacaoI = Sprites("informacao", "en");
        menu.tempoInformacao = 3;
        Idiomas("Titulo");
        Idiomas("BotaoIdioma");
    }

    // Um peixe (ou lixo) que volta para retorno quando sai da faixa
    static GameObject Nadador(string nome, float x, float y, Transform pai, Transform retorno) {
        var g = Novo(nome, x, y, pai);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<CircleCollider2D>().radius = 0.4f;
        g.AddComponent<Peixe>().mudarPosicao = retorno;
        return g;
    }

    // Grupo de lixos nas fileiras dos peixes, que anda e cria o proximo grupo
    static GameObject Lixos(float x, Transform retorno) {
        var grupo = Novo("lixos", x);
        grupo.AddComponent<movlixos>();
        float[] fileiras = { -3.5f, -4.7f, -6 };
        for (int i = 0; i < 3; i++) {
            // The three items are spread 3 units apart, one per row. For x = 14 they sit at (11,
            // -3.5), (14, -4.7) and (17, -6).
            var lixo = Nadador("lixo" + (i + 1), x - 3 + 3 * i, fileiras[i], grupo.transform, retorno);
            lixo.AddComponent<ColocarTag>();
            lixo.AddComponent<LixosPontos>().pontosLixo = 10;
        }
        return grupo;
    }

    static void Regiao(int n) {
        Comuns();
        // Every swimmer in the scene shares this one return point, including the ones in prefabs.
        var retorno = Novo("Retorno", 18, -4.7f).transform;
        var fish = Nadador("Fish", 0, 0, null, retorno);
        fish.tag = "Peixe";
        fish.GetComponent<Peixe>().speed = 0.03f;
        // Registering the prefab takes Fish out of the live scene, so the only fish are copies
        // made from it.
        Host.RegisterPrefab("Fish", fish);
        // This group at x = 14 becomes the prefab and leaves the scene. The group that stays live
        // is the one built at x = 0 further down.
        Host.RegisterPrefab("lixos", Lixos(14, retorno));
        Host.RegisterPrefab("chao", Novo("chao", 36, -7).AddComponent<chaoMov>().gameObject);
        Host.RegisterPrefab("aguaazul", Novo("aguaazul", 36.1f, -2).AddComponent<aguaMov>().gameObject);

        // A vara balanca em Vara; o anzol desce na direcao dela ate as fileiras
        var origem = Novo("Origem", 0, 1);
        var anzol = Novo("Anzol", 0, -1);
        anzol.AddComponent<SpriteRenderer>().sortingOrder = -70;
        anzol.AddComponent<AudioSource>();
        anzol.AddComponent<CircleCollider2D>();
        var vara = Novo("Vara", 0, 1);
        vara.AddComponent<AudioSource>();
        var balanco = vara.AddComponent<varaBalanco>();
        balanco.alterarBar = 10;
        balanco.velocidadeVara = 3;
        balanco.limiteVara = 120;
        balanco.pendulo = 1;
        balanco.vara = anzol;
        balanco.audioClip = Sons("lancar");
        var botao = Novo("BotaoJogar");
        botao.AddComponent<Animator>();
        botao.AddComponent<ApertarBotao>();

        var colide = anzol.AddComponent<colideVara>();
        colide.animacao = anzol.AddComponent<Animator>();
        colide.pontosTxt = Novo("Pontos").AddComponent<Text>();
        colide.pontosTxt.text = "0";
        colide.tirarPontos = 5;
        colide.coletaMaxima = 30;
        colide.max = 3;
        colide.venceu = Novo("Venceu");
        colide.perdeu = Novo("Perdeu");
        // Each region leads to the next, and the last one goes back to the menu. For n = 3 this
        // gives "Scene04", and for n = 5 it gives "Menu01".
        colide.cena = n < 5 ? "Scene0" + (n + 1) : "Menu01";
        colide.audioClip = Sons("peixe", "lixo", "vitoria", "derrota");
        // The index wraps with n % 5. Scene01 gets index 1 (desafio_centrooeste_pt), and Scene05
        // wraps to index 0 (desafio_norte_pt).
        colide.desafios = Sprites("desafio", "pt")[n % 5];
        colide.desafiosI = Sprites("desafio", "en")[n % 5];
        colide.img_Desafio = Novo("img_Desafio").AddComponent<Image>();
        colide.objetoOrigem = origem;

        var tempo = Novo("Tempo").AddComponent<Tempo>();
        tempo.txt_Tempo = tempo.gameObject.AddComponent<Text>();
        var barra = Novo("BarraVida").AddComponent<BarraVida>();
        barra.barraVida = Novo("Barra", pai: barra.transform).AddComponent<Image>();
        Novo("RespawnPeixe").AddComponent<RespawnPeixe>();

        // Cenario
        var parallax = Novo("Parallax").AddComponent<Parallax>();
        parallax.velocidadearvores = 1;
        // The chained assignment gives both fields -30. Likewise, the next line gives both fields
        // 32.
        parallax.arvore1 = parallax.limetechao = -30;
        parallax.arvore2 = parallax.chaolimite = 32;
        parallax.velocidadechao = 2;
        parallax.ondasmov = 0.5f;
        parallax.ondalimite = -15;
        parallax.limiteonda = 15;
        // Each pair starts 31 units apart, which matches the 32 and -30 limits set just above.
        parallax.arvores = new[] { Novo("Arvore1", 0, 2).transform, Novo("Arvore2", 31, 2).transform };
        parallax.chao = new[] { Novo("Chao1", 0, -8).transform, Novo("Chao2", 31, -8).transform };
        parallax.ondas = new[] { Novo("Onda1", 0, -2).transform, Novo("Onda2", 15, -2).transform };
        var parlax = Novo("Parlax2").AddComponent<parlax2>();
        parlax.velocidade = 0.5f;
        parlax.arvores = new[] { Novo("Arvore3", 0, 3).transform, Novo("Arvore4", 27.5f, 3).transform };
        parlax.parede = new[] { Novo("Parede1", 0, -9).transform, Novo("Parede2", 8.5f, -9).transform };
        Novo("agua", 6, -2).AddComponent<aguaMov>();
        Novo("chao", 6, -7).AddComponent<chaoMov>();
        Lixos(0, retorno);
        var ceu = Novo("Ceu", 0, 4);
        ceu.AddComponent<SpriteRenderer>();
        ceu.AddComponent<material>().speed = 1;
        Novo("Barco", 0, 1.5f).AddComponent<barcoBalanco>();
        Novo("Pendulo", -6, 3).AddComponent<pendulo>().seta = 1;
    }

    /// <summary>
    /// This scene skips Comuns, so it has only a camera and the line demo.
    /// </summary>
    static void Linhas() {
        Novo("Main Camera").AddComponent<Camera>();
        var demo = Novo("LineDemo");
        var fabrica = demo.AddComponent<LineFactory>();
        fabrica.linePrefab = Novo("Line");
        fabrica.linePrefab.AddComponent<LineRenderer>();
        fabrica.linePrefab.AddComponent<Line>();
        // The prefab leaves the scene here, but lineFactory still refers to it.
        Host.RegisterPrefab("Line", fabrica.linePrefab);
        demo.AddComponent<LineDemo>().lineFactory = fabrica;
    }
}
