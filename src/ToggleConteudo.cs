/*
 * Shows the first object in sprites when the saved idioma is 1 and the others when it is 0. The
 * button flips the setting and refreshes every ToggleConteudo in the scene.
 */
using UnityEngine;

public class ToggleConteudo : MonoBehaviour
{
    public string alvo;
    public GameObject[] sprites;

    void Start()
    {
        ToggleElemento();
    }

    private void ToggleElemento()
    {
        if(sprites.Length > 0)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                if (i < 1)
                {
                    sprites[i].SetActive(CastPersonalizado(PlayerPrefs.GetInt("idioma")));
                }
                else
                {
                    // 1 - idioma swaps 0 and 1; any other stored value, such as 2, gives -1 here
                    // and hides every object.
                    sprites[i].SetActive(CastPersonalizado(1 - PlayerPrefs.GetInt("idioma")));
                }
            }
        }
    }

    private bool CastPersonalizado(int val)
    {
        if (val == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ToggleMasterBtn()
    {
        // An unset idioma reads as 0, so the first press stores 1.
        PlayerPrefs.SetInt("idioma", 1 - PlayerPrefs.GetInt("idioma"));
        Debug.Log(PlayerPrefs.GetInt("idioma"));
        ToggleConteudo[] lstElementos = FindObjectsOfType<ToggleConteudo>();

        for (int i = 0; i < lstElementos.Length; i++)
        {
            lstElementos[i].ToggleElemento();
        }
    }
}
