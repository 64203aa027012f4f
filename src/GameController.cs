using UnityEngine;

/// <summary>
/// Sets the global pause state and the frame rate cap.
/// </summary>
public class GameController : MonoBehaviour
{
    public GameState currentState;
    public bool usandoOpcoes;
    
    // Caso o estado seja inventario ou interação pausa a escala de tempo
    public void changeState(GameState newState) {
        currentState = newState;

        // Inventory and interaction freeze all scaled time; every other state resumes normal
        // speed.
        if (currentState == GameState.INVENTARIO || currentState == GameState.INTERACAO)
        {
            Time.timeScale = 0;
        }
        else {
            Time.timeScale = 1;
        }
    }

    // Seta o hardware resources
    void LateUpdate() {
        // The frame rate target only applies with vSync off, so both are set together every frame.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }

}
