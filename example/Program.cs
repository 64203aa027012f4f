// O inicio: faz a parte do Unity, montando as cenas em codigo (Cenas.cs) e jogando-as a partir de
// comandos digitados, um por linha.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game from text. Main registers the scenes and opens the one named in the first
/// argument, or Menu01 when there is none. Rodar then reads one command per line. The wait, mouse
/// and click commands advance frames, and show prints the scene and its active objects. A click
/// looks up a public method on a component of an active object by reflection and calls it inside
/// one frame, after Start and the physics steps and before Update. A command that fails prints its
/// message, and reading goes on.
/// </summary>
public static class Program
{
    public static void Main(string[] args) {
        Cenas.Registrar();
        try {
            // Host.Open throws ArgumentException for a scene name that no builder was registered
            // under. That case exits with code 1.
            Host.Open(args.Length > 0 ? args[0] : "Menu01");
        } catch (ArgumentException e) {
            Console.Error.WriteLine(e.Message + "; scenes: Menu01, Scene01 to Scene05, LineDemo");
            Environment.Exit(1);
        }
        Rodar(Console.In, Console.Out);
    }

    // Le comandos ate o fim da entrada ou ate Application.Quit
    public static void Rodar(TextReader entrada, TextWriter saida) {
        string linha;
        // QuitRequested is checked before the next read, so Application.Quit stops the loop
        // without waiting for more input.
        while (!Host.QuitRequested && (linha = entrada.ReadLine()) != null) {
            try {
                // RemoveEmptyEntries drops repeated spaces, so a blank line gives an empty array,
                // which Executar ignores.
                Executar(linha.Split(' ', StringSplitOptions.RemoveEmptyEntries), saida);
            } catch (Exception e) {
                saida.WriteLine($"'{linha}': {e.Message}");
            }
        }
    }

    static void Executar(string[] p, TextWriter saida) {
        if (p.Length == 0)
            return;
        if (p[0] == "click" && (p.Length == 3 || p.Length == 4)) {
            // For example, "click Loading carregarLoading Scene02" finds the method now but runs
            // it during the frame.
            Host.Frame(Clicar(p[1], p[2], p.Length == 4 ? p[3] : null));
        } else if (p[0] == "wait" && p.Length == 2) {
            Host.Run(Numero(p[1]));
        } else if (p[0] == "mouse" && p.Length == 4 && (p[1] == "down" || p[1] == "move" || p[1] == "up")) {
            // A down command sets the press flag, an up command sets the release flag, and a move
            // command sets neither. The single frame that follows lets Update see the flags before
            // Frame clears them.
            Host.Mouse(Numero(p[2]), Numero(p[3]), p[1] == "down", p[1] == "up");
            Host.Frame();
        } else if (p[0] == "show" && p.Length == 1) {
            Mostrar(saida);
        } else {
            throw new ArgumentException("unknown command; use click OBJECT METHOD [ARG], wait SECONDS, mouse down|move|up X Y or show");
        }
    }

    static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);

    // O que um botao faz: chama um metodo publico de um componente do objeto ativo
    static Action Clicar(string objeto, string metodo, string arg) {
        var go = Host.Objects.FirstOrDefault(g => g.name == objeto)
            ?? throw new ArgumentException($"no active object named {objeto}");
        foreach (var c in go.GetComponents<MonoBehaviour>()) {
            // DeclaredOnly skips inherited methods, so the method must be declared on the script's
            // own class.
            var m = c.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // The first component that has a method with this name and number of parameters wins.
            if (m == null || m.GetParameters().Length != (arg == null ? 0 : 1))
                continue;
            var args = arg == null ? null : new[] { Converter(arg, m.GetParameters()[0].ParameterType) };
            // DoNotWrapExceptions lets the script's own exception reach Rodar, which prints its
            // message rather than a reflection wrapper.
            return () => m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
        throw new ArgumentException($"{objeto} has no public method {metodo} taking {(arg == null ? "no argument" : "one argument")}");
    }

    /// <summary>
    /// Enum parameters are parsed by member name. Every other type goes through Convert.ChangeType
    /// with invariant culture, so "0.5" always reads as a half.
    /// </summary>
    static object Converter(string arg, Type tipo) =>
        tipo.IsEnum ? Enum.Parse(tipo, arg) : Convert.ChangeType(arg, tipo, CultureInfo.InvariantCulture);

    static void Mostrar(TextWriter saida) {
        saida.WriteLine($"scene {Host.SceneName} timeScale {Time.timeScale} idioma {PlayerPrefs.GetInt("idioma")} pause {AudioListener.pause}");
        foreach (var g in Host.Objects) {
            var partes = g.GetComponents<Component>().Select(Descrever).Where(d => d != "");
            saida.WriteLine($"  {g.name}{(g.tag == "Untagged" ? "" : $" [{g.tag}]")} {string.Join(" | ", partes)}");
        }
    }

    // Os scripts mostram o que o jogador ve; os componentes do motor mostram o que guardam
    static string Descrever(Component c) => c switch {
        colideVara v => $"score {v.receberPontos} fish {v.peixes} fishing {v.isPescando}",
        varaBalanco v => $"energy {v.barCarga}",
        Peixe p => $"speed {p.speed}",
        MonoBehaviour => "",
        _ => c.ToString(),
    };
}
