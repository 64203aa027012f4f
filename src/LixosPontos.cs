using UnityEngine;

// Script que verifica quanto cada lixo irá ficar
// Cada lixo em cada cena possui um script
public class LixosPontos : MonoBehaviour
{
    /// <summary>
    /// Added to the score by colideVara when an object tagged Lixo is hooked.
    /// </summary>
    public int pontosLixo;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
