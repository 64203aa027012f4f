using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene chosen in the menu or on the end screens.
/// </summary>
public class Loading : MonoBehaviour
{
    // Carrega a cena pelo nome
    public void carregarLoading(string nomeCena) {
        SceneManager.LoadScene(nomeCena);
    }
}
