using UnityEngine;

/// <summary>
/// Drags a thin black line from the press point to the cursor while the mouse button is held.
/// </summary>
public class LineDemo : MonoBehaviour {
    public LineFactory lineFactory;

    Vector2 start;
    Line drawnLine;
    // Update is called once per frame
    void Update() {
        // caso clique na tela inicia o desenho
        if (Input.GetMouseButtonDown(0)) {
            var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Start and end are the same point, so the line has no length until Update moves its
            // end. The world z is dropped in the Vector2 conversion.
            drawnLine = lineFactory.GetLine(mousePos, mousePos, 0.02f, Color.black);
  
            //caso o click termine, o desenho termina
        } else if (Input.GetMouseButtonUp(0)) {
            drawnLine = null;
        }

        // mantem o ponto final da linha com o click do mouse 
        if (drawnLine != null)
            drawnLine.end = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    /// <summary>
    /// Hides every active line so the pool can hand them out again.
    /// </summary>
    public void Clear() {
        // recebe as linhas
        var lines = lineFactory.GetActive();

        //caso receba a linha eliminar
        foreach (var line in lines) {
            line.gameObject.SetActive(false);
        }
    }
}
