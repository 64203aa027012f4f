using UnityEngine;

/// <summary>
/// One straight segment drawn by the object's LineRenderer; setting end moves the second point.
/// </summary>
public class Line : MonoBehaviour {
    Vector2 start;
    Vector2 fim;
    LineRenderer lineRenderer;

    public Vector2 end {
        get { return fim; }
        set {
            fim = value;
            Desenhar();
        }
    }

    // configurando a linha com dois pontos, a largura e a cor
    public void Initialise(Vector2 start, Vector2 end, float width, Color color) {
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.positionCount = 2;
        lineRenderer.widthMultiplier = width;
        lineRenderer.startColor = color;
        lineRenderer.endColor = color;
        this.start = start;
        this.end = end;
    }

    // redesenha a linha do inicio ao fim
    void Desenhar() {
        lineRenderer.SetPosition(0, start);
        lineRenderer.SetPosition(1, fim);
    }
}
