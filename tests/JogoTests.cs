/*
 * Exercises game scenes through a scripted command loop. Most tests open a scene with Host.Open,
 * send text commands such as click, wait and mouse to Program.Rodar, then inspect Host.Objects and
 * component fields to check the outcome. Helpers find objects by name, list the clips an
 * AudioSource played, and measure distance in the XY plane. Host, Time.timeScale and PlayerPrefs
 * are shared static state, so tests run one at a time and reopen a scene rather than reuse one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// O motor substituto guarda estado estatico: os testes rodam um de cada vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada teste abre uma cena do inicio (example/) e a joga com os comandos dele.
public class JogoTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so scene registration runs before every test
    /// method.
    /// </summary>
    public JogoTests() => Cenas.Registrar();

    /// <summary>
    /// All commands are joined with newlines into one input, so a single call can press, wait and
    /// press again in order.
    /// </summary>
    static void Rodar(params string[] comandos) {
        var saida = new StringWriter();
        Program.Rodar(new StringReader(string.Join("\n", comandos)), saida);
        // Any text Program.Rodar writes to the output fails the test, so every command must run
        // without producing output.
        Assert.Equal("", saida.ToString());
    }

    /// <summary>
    /// First throws if no object has that name; when several share a name, the earliest in
    /// Host.Objects wins.
    /// </summary>
    static GameObject Objeto(string nome) => Host.Objects.First(g => g.name == nome);

    static T Achar<T>(string nome) => Objeto(nome).GetComponent<T>();

    /// <summary>
    /// Returns clip names in the order they were played, so assertions check both which sounds
    /// played and their sequence.
    /// </summary>
    static string[] Tocados(string nome) => Achar<AudioSource>(nome).played.Select(c => c.name).ToArray();

    /// <summary>
    /// Ignores z: from (0,0,5) to (3,4,0) this gives 5.
    /// </summary>
    static float Distancia(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

    // Poe o alvo parado no caminho do proximo lancamento
    static void Colocar(GameObject alvo) {
        // Zero speed keeps the target from swimming away before the hook reaches it.
        alvo.GetComponent<Peixe>().speed = 0;
        // Offsets 1.2 units against the rod's up vector from the hook's current position.
        alvo.transform.position = Objeto("Anzol").transform.position - Objeto("Vara").transform.up * 1.2f;
    }

    [Fact]
    public void TrocaDeMenuMostraSoOPainelEscolhido() {
        Host.Open("Menu01");
        Rodar("click Menu TrocaDeMenu 2");
        // Argument 2 selects the third panel of three; the other two must end up inactive.
        Assert.Equal(new[] { false, false, true }, Achar<Menu>("Menu").menu.Select(m => m.activeSelf));
    }

    [Fact]
    public void RegiaoMostraAsInformacoesECarregaSuaCena() {
        Host.Open("Menu01");
        Rodar("click Menu sul");
        // Sprite names combine region and language, and the _en suffix is what appears before any
        // language change.
        Assert.Equal("desafio_sul_en", Achar<Image>("img_Desafio").sprite.name);
        Assert.Equal("informacao_sul_en", Achar<Image>("img_Informacao").sprite.name);
        // The region's scene loads between 2.9 and 3.1 seconds after the click, not immediately.
        Rodar("wait 2.9");
        Assert.Equal("Menu01", Host.SceneName);
        Rodar("wait 0.2");
        Assert.Equal("Scene04", Host.SceneName);
    }

    [Fact]
    public void IdiomaTrocaOsElementosEAsImagens() {
        Host.Open("Menu01");
        // Runs a few frames so toggle states are read after the scene has initialized.
        Rodar("wait 0.1");
        var toggles = Host.Objects.Select(g => g.GetComponent<ToggleConteudo>()).Where(t => t != null).ToList();
        // Before the language button, each toggle shows its second sprite; afterwards only its
        // first.
        Assert.All(toggles, t => Assert.Equal(new[] { false, true }, t.sprites.Select(s => s.activeSelf)));
        Rodar("click BotaoIdioma ToggleMasterBtn", "click Menu norte");
        // Language 1 is stored in PlayerPrefs and yields the _pt image names below.
        Assert.Equal(1, PlayerPrefs.GetInt("idioma"));
        Assert.All(toggles, t => Assert.Equal(new[] { true, false }, t.sprites.Select(s => s.activeSelf)));
        Assert.Equal("desafio_norte_pt", Achar<Image>("img_Desafio").sprite.name);
        Assert.Equal("informacao_norte_pt", Achar<Image>("img_Informacao").sprite.name);
    }

    [Fact]
    public void SomPausaEVoltaTodoOAudio() {
        Host.Open("Menu01");
        Rodar("click Som mutar");
        Assert.True(AudioListener.pause);
        Rodar("click Som mutar");
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void SairTerminaOJogo() {
        Host.Open("Menu01");
        Rodar("click Menu Sair", "show");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void LancarLevaOAnzolETrazDeVolta() {
        Host.Open("Scene01");
        Rodar("wait 0.1");
        var anzol = Objeto("Anzol");
        var inicio = anzol.transform.position;
        Rodar("click Vara btnJogar");
        Assert.True(Achar<Animator>("BotaoJogar").GetBool("Apertou"));
        Assert.Equal(new[] { "lancar" }, Tocados("Vara"));
        // Sorting order 70 while the hook is out and -70 once it is back, as checked further down.
        Assert.Equal(70, anzol.GetComponent<SpriteRenderer>().sortingOrder);
        Rodar("wait 1");
        Assert.False(Achar<Animator>("BotaoJogar").GetBool("Apertou"));
        // After one second the hook has travelled more than 2.5 units from where it started.
        Assert.True(Distancia(inicio, anzol.transform.position) > 2.5f);
        var linha = anzol.GetComponent<LineRenderer>();
        Assert.Equal(Objeto("Origem").transform.position, linha.GetPosition(0));
        // Point 0 stays on Origem while every later point follows the hook within 0.11 units.
        for (int i = 1; i < linha.positionCount; i++)
            Assert.True(Distancia(linha.GetPosition(i), anzol.transform.position) < 0.11f);
        Rodar("wait 3.1");
        Assert.True(Distancia(inicio, anzol.transform.position) < 0.001f);
        Assert.Equal(-70, anzol.GetComponent<SpriteRenderer>().sortingOrder);
        var angulo = Objeto("Vara").transform.localEulerAngles.z;
        Rodar("wait 0.1");
        // The rod angle keeps changing after the hook returns, so the rod continues to move.
        Assert.NotEqual(angulo, Objeto("Vara").transform.localEulerAngles.z);
        // Uma pausa no meio do lancamento nao tira o anzol do lugar de volta
        Rodar("click Vara btnJogar", "wait 0.5", "click GameController changeState INVENTARIO", "wait 1",
            "click GameController changeState GAMEPLAY", "wait 4");
        // Switching to INVENTARIO mid-cast and back still returns the hook to its exact starting
        // point after 5.5 seconds in total.
        Assert.True(Distancia(inicio, anzol.transform.position) < 0.001f);
    }

    [Fact]
    public void AnzolSomaLixoEDescontaPeixe() {
        Host.Open("Scene01");
        Rodar("wait 0.1");
        var anzol = Achar<colideVara>("Anzol");
        var lixo = Objeto("lixo1");
        Colocar(lixo);
        Rodar("click Vara btnJogar", "wait 1");
        // Catching trash gives 10 points and lowers the bar from 1 to 0.9.
        Assert.Equal("10", anzol.pontosTxt.text);
        Assert.Same(anzol.transform, lixo.transform.parent);
        Assert.True(anzol.animacao.GetBool("Pegou"));
        Rodar("wait 3.1");
        Assert.DoesNotContain(lixo, Host.Objects);
        Assert.Equal(0.9f, Achar<BarraVida>("BarraVida").barraVida.transform.localScale.y, 4);

        // Spawns a fresh fish from the Fish resource, since the scene's fish are moving.
        var peixe = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Fish"));
        Colocar(peixe);
        Rodar("click Vara btnJogar", "wait 4.1");
        Assert.Equal(1, anzol.peixes);
        // The fish takes 5 of the 10 points and raises the bar back to 1.
        Assert.Equal("5", anzol.pontosTxt.text);
        Assert.Equal(new[] { "lixo", "peixe" }, Tocados("Anzol"));
        Assert.DoesNotContain(peixe, Host.Objects);
        Assert.Equal(1f, Achar<BarraVida>("BarraVida").barraVida.transform.localScale.y, 4);
    }

    [Fact]
    public void VitoriaEDerrotaMostramSeuPainelESom() {
        Host.Open("Scene01");
        Rodar("wait 0.1");
        var anzol = Achar<colideVara>("Anzol");
        // A vitoria vem antes das derrotas, mesmo a do tempo, e so acontece uma vez
        anzol.receberPontos = anzol.coletaMaxima;
        anzol.peixes = anzol.max;
        anzol.coletarItem = -1;
        Achar<Tempo>("Tempo").tempo = 1;
        Rodar("wait 1");
        Assert.Equal("0", Achar<Tempo>("Tempo").txt_Tempo.text);
        Assert.True(anzol.venceu.activeSelf);
        Assert.False(anzol.perdeu.activeSelf);
        Assert.Equal(new[] { "vitoria" }, Tocados("Anzol"));
        // Winning leaves timeScale at 1, while the timer loss below sets it to 0.
        Assert.Equal(1, Time.timeScale);

        Host.Open("Scene01");
        Rodar("wait 0.1");
        anzol = Achar<colideVara>("Anzol");
        // Only the fish count is at its maximum here, which on its own triggers a loss.
        anzol.peixes = anzol.max;
        Rodar("wait 0.1");
        Assert.True(anzol.perdeu.activeSelf);
        Assert.False(anzol.venceu.activeSelf);
        Assert.Equal(new[] { "derrota" }, Tocados("Anzol"));
    }

    [Fact]
    public void TempoContaAteZeroEChamaFeedback() {
        Host.Open("Scene01");
        var tempo = Achar<Tempo>("Tempo");
        tempo.tempo = 2;
        // Slightly more than one second, so the display has counted down from 2 to 1.
        Rodar("wait 1.05");
        Assert.Equal("1", tempo.txt_Tempo.text);
        Assert.False(Achar<colideVara>("Anzol").perdeu.activeSelf);
        Rodar("wait 1");
        Assert.Equal("0", tempo.txt_Tempo.text);
        Assert.True(Achar<colideVara>("Anzol").perdeu.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void BotoesDoFimRecarregamOuAvancam() {
        // Button names differ per scene, in order from Scene01 to Scene05.
        string[] voltar = { "btnVoltar", "btnVoltar1", "btnVoltar2", "btnVoltar3", "btnVoltar4" };
        for (int n = 1; n <= 5; n++) {
            Host.Open("Scene0" + n);
            Rodar("wait 0.1");
            var anzol = Objeto("Anzol");
            // timeScale is forced to 0 to check that the button restores it to 1.
            Time.timeScale = 0;
            Rodar("click Anzol " + voltar[n - 1]);
            Assert.Equal("Scene0" + n, Host.SceneName);
            // The old Anzol must be gone, which shows the scene was reloaded rather than kept.
            Assert.DoesNotContain(anzol, Host.Objects);
            Assert.Equal(1, Time.timeScale);
        }
        // The loop leaves Scene05 open, and its advance button leads to Menu01.
        Time.timeScale = 0;
        Rodar("click Anzol btnAvancar");
        Assert.Equal("Menu01", Host.SceneName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PeixesNascemNasFileirasEVoltamAoSairDaFaixa() {
        Host.Open("Scene01");
        Peixe peixe = null;
        for (int n = 1; n <= 10; n++) {
            // One fish appears about every 0.8333 seconds, named peixe1 to peixe10 in order.
            Rodar("wait 0.8333");
            peixe = Achar<Peixe>("peixe" + n);
            var posicao = peixe.transform.position;
            // A fish starts on the side opposite its direction and is mirrored with scale x of 1
            // or -1.
            Assert.Equal(peixe.isEsquerda ? peixe.SpawnDireita : peixe.SpawnEsquerda, posicao.x);
            Assert.Equal(peixe.isEsquerda ? 1 : -1, peixe.transform.localScale.x);
            Assert.Contains(posicao.y, new[] { -3.5f, -4.7f, -6 });
        }
        // Half a unit past the left limit, a single short frame must move the fish to Retorno.
        peixe.transform.position = new Vector3(peixe.LimiteEsquerda - 0.5f, -3.5f, 0);
        Rodar("wait 0.02");
        Assert.Equal(Objeto("Retorno").transform.position, peixe.transform.position);
    }

    [Fact]
    public void ParallaxVoltaAsPecasAoPassarDosLimites() {
        Host.Open("Scene01");
        var p = Achar<Parallax>("Parallax");
        var p2 = Achar<parlax2>("Parlax2");
        (Transform peca, float limite, float volta)[] casos = {
            (p.arvores[0], p.arvore1, p.arvore2), (p.chao[0], p.limetechao, p.chaolimite), (p.ondas[0], p.ondalimite, p.limiteonda),
            (p2.arvores[0], -27, 28), (p2.parede[0], -15, 2) };
        // Each tuple is (piece, limit, expected x); the piece starts 0.001 from its limit so one
        // short frame crosses it.
        foreach (var c in casos)
            c.peca.position = new Vector3(c.limite + 0.001f, 0, 0);
        Rodar("wait 0.02");
        Assert.All(casos, c => Assert.Equal(c.volta, c.peca.position.x));
    }

    [Fact]
    public void LadrilhosCriamUmSucessorESeDestroemEOCeuRola() {
        Host.Open("Scene01");
        var ladrilhos = new[] { Objeto("agua"), Objeto("chao"), Objeto("lixos") };
        foreach (var l in ladrilhos)
            l.transform.position = new Vector3(5.301f, l.transform.position.y, 0);
        Rodar("wait 0.02");
        Assert.Equal(36.1f, Objeto("aguaazul(Clone)").transform.position.x);
        Assert.Equal(36f, Objeto("chao(Clone)").transform.position.x);
        foreach (var l in ladrilhos)
            l.transform.position = new Vector3(-28.999f, l.transform.position.y, 0);
        Rodar("wait 0.02");
        Assert.All(ladrilhos, l => Assert.DoesNotContain(l, Host.Objects));
        foreach (var sucessor in new[] { "aguaazul(Clone)", "chao(Clone)", "lixos(Clone)" })
            Assert.Single(Host.Objects, g => g.name == sucessor);
        // The sky scrolls by shifting its texture offset rather than moving the object.
        Assert.Equal(0.002f, Achar<SpriteRenderer>("Ceu").material.GetTextureOffset("_MainTex").x, 5);
    }

    [Fact]
    public void BarcoEPenduloBalancamDentroDosLimites() {
        Host.Open("Scene01");
        var barco = Objeto("Barco").transform;
        var pendulo = Objeto("Pendulo").transform;
        float minBarco = 0, maxBarco = 0, minPendulo = 0, maxPendulo = 0;
        // Records the extremes over 600 frames; because both start at 0, zero is always inside the
        // recorded range.
        for (int i = 0; i < 600; i++) {
            Host.Frame();
            minBarco = Math.Min(minBarco, barco.localEulerAngles.z);
            maxBarco = Math.Max(maxBarco, barco.localEulerAngles.z);
            minPendulo = Math.Min(minPendulo, pendulo.localEulerAngles.z);
            maxPendulo = Math.Max(maxPendulo, pendulo.localEulerAngles.z);
        }
        Assert.InRange(minBarco, -3.06f, -3);
        Assert.InRange(maxBarco, 6, 6.06f);
        // The pendulum reaches exactly ±61, while the boat stays roughly within -3 to 6.
        Assert.Equal(-61, minPendulo);
        Assert.Equal(61, maxPendulo);
    }

    [Fact]
    public void LineDemoDesenhaLinhasReusaEApaga() {
        Host.Open("LineDemo");
        // Screen (400,300) maps to world (0,0) at 50 pixels per unit: (500,350) becomes (2,1) and
        // (300,300) becomes (-2,0).
        Rodar("mouse down 400 300", "mouse move 500 350", "mouse up 500 350", "mouse down 300 300", "mouse move 300 200", "mouse up 300 200");
        var linhas = Host.Objects.Select(g => g.GetComponent<LineRenderer>()).Where(l => l != null).ToList();
        Assert.Equal(new[] { "(0.00, 0.00, 0.00) (2.00, 1.00, 0.00)", "(-2.00, 0.00, 0.00) (-2.00, -2.00, 0.00)" },
            linhas.Select(l => $"{l.GetPosition(0)} {l.GetPosition(1)}"));
        var fabrica = Achar<LineFactory>("LineDemo");
        // Requests lines until the pool holds maxLines.
        for (int i = 2; i < fabrica.maxLines; i++)
            fabrica.GetLine(new Vector2(0, 0), new Vector2(1, 1), 0.02f, Color.black);
        // Once the pool is full, the next request reuses the oldest line and moves it to the new
        // points.
        Assert.Same(linhas[0].GetComponent<Line>(), fabrica.GetLine(new Vector2(5, 5), new Vector2(6, 6), 0.02f, Color.black));
        Assert.Equal("(5.00, 5.00, 0.00)", linhas[0].GetPosition(0).ToString());
        // Clear removes every Line object, including reused ones.
        Rodar("click LineDemo Clear");
        Assert.DoesNotContain(Host.Objects, g => g.GetComponent<Line>() != null);
    }

    [Fact]
    public void EstadoDoJogoParaOTempoNoInventarioENaInteracao() {
        Host.Open("Menu01");
        foreach (GameState estado in Enum.GetValues(typeof(GameState))) {
            Rodar("click GameController changeState " + estado);
            // Only INVENTARIO and INTERACAO stop time; every other state runs at timeScale 1.
            Assert.Equal(estado == GameState.INVENTARIO || estado == GameState.INTERACAO ? 0 : 1, Time.timeScale);
        }
    }

    // Regras em que os trabalhos acima se apoiam

    [Fact]
    public void BarraDeVidaFicaEntreZeroEUm() {
        Host.Open("Scene01");
        var barra = Achar<BarraVida>("BarraVida");
        // Values are percentages clamped to the range: 150 gives 1, -20 gives 0, and 40 gives 0.4.
        foreach (var (valor, escala) in new[] { (150f, 1f), (-20f, 0f), (40f, 0.4f) }) {
            barra.updateEnergyBar(valor);
            Assert.Equal(escala, barra.barraVida.transform.localScale.y, 4);
        }
    }

    [Fact]
    public void SegundoLancamentoDuranteOLancamentoEIgnorado() {
        Host.Open("Scene01");
        // The second click comes 0.5 seconds into the cast and must change nothing; 3.6 seconds
        // later the hook is back.
        Rodar("wait 0.1", "click Vara btnJogar", "wait 0.5", "click Vara btnJogar", "wait 3.6");
        Assert.Equal(new[] { "lancar" }, Tocados("Vara"));
        Assert.Equal(-70, Achar<SpriteRenderer>("Anzol").sortingOrder);
    }

    [Fact]
    public void AvancarNaoFazNadaComCenaDesconhecida() {
        Host.Open("Scene01");
        Rodar("wait 0.1");
        // An unrecognized scene name leaves the current scene open and timeScale at 0.
        Achar<colideVara>("Anzol").cena = "Scene09";
        Time.timeScale = 0;
        Rodar("click Anzol btnAvancar", "wait 0.1");
        Assert.Equal("Scene01", Host.SceneName);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WithYTrocaSoOY() {
        // Only y is replaced; x and z are kept.
        Assert.Equal(new Vector3(1, 5, 3), new Vector3(1, 2, 3).WithY(5));
    }
}
