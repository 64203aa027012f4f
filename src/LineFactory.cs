using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fixed ring of reusable lines, so that drawing never creates objects after Start.
/// </summary>
public class LineFactory : MonoBehaviour {

    public GameObject linePrefab;
    private Line[] pooledLines;
    private int currentIndex = 0;
    public int maxLines = 50;


    /// <summary>
    /// The pool exists only after Start, and maxLines must be at least one. The prefab needs a Line
    /// component or the slot is null.
    /// </summary>
    private void Start() {
        // Instanciando as linhas
        pooledLines = new Line[maxLines];
        for (int i = 0; i < maxLines; i++) {
            var lineGO = Instantiate(linePrefab);
            lineGO.SetActive(false);
            lineGO.transform.SetParent(transform);
            pooledLines[i] = lineGO.GetComponent<Line>();
        }
    }

    //configurando a linha
    public Line GetLine(Vector2 start, Vector2 end, float width, Color color) {
        // pegando uma instancia da linha
        var line = pooledLines[currentIndex];

        // lidando com os atributos da linha
        line.Initialise(start, end, width, color);
        // Once every slot has been handed out, the oldest line is reused and redrawn even if it is
        // still visible. With 50 lines, the 51st call takes slot 0.
        line.gameObject.SetActive(true);

        // garantindo que o index não passe do valor
        currentIndex = (currentIndex + 1) % pooledLines.Length;

        return line;
    }

    /// <summary>
    /// Lists only the lines switched on themselves; a line hidden by its parent still counts as
    /// active.
    /// </summary>
    public List<Line> GetActive() {
        List<Line> active = new List<Line>();

        foreach (Line x in pooledLines) {
            if (x.gameObject.activeSelf) {
                active.Add(x);
            }
        }

        return active;
    }
}
