/*
 * Scrolls three groups of transforms (trees, ground and waves) leftward every frame at per-group
 * speeds. Each item is moved back to a right-hand x once it passes a left-hand limit, so a fixed
 * set of objects loops endlessly.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
    [Header("Determina a velocidade do parallax")]
    public float velocidadearvores;
    [Header("Determina velocidade das ondas")]
    public float ondasmov;
    [Header("Limite onda -15")]
    public float ondalimite;
    [Header("Limite onda 15")]
    public float limiteonda;
    [Header("Determina velocidade do chao")]
    public float velocidadechao;
    [Header("Limite do chao ex -30")]
    public float limetechao;
    [Header("Limite do chao ex 32")]
    public float chaolimite;
    [Header("Limite do Arvore ex -30")]
    public float arvore1;
    [Header("Limite do arvore ex 32")]
    public float arvore2;
   
    
    [Header("Pega todas as avores e pega o chão e faz o parallax com eles")]
    [Space(5)]
    public Transform[] arvores;
    
    [Space(5)]
    [Header("Pega todas as avores e pega o chão e faz o parallax com eles")]
    public Transform[] chao;
    
    [Space(5)]
    [Header("Pega todas as avores e pega o chão e faz o parallax com eles")]
    public Transform[] ondas;

    
    void Update()
    {
        
        //arvores
        for (int i = 0; i < arvores.Length; i++)
        {
            // Speed is multiplied by Time.deltaTime, so it is in units per second: at
            // velocidadearvores 2 and a 0.5 s frame, the tree moves 1 unit left.
            arvores[i].position = new Vector3(arvores[i].position.x - velocidadearvores * Time.deltaTime, arvores[i].position.y, arvores[i].position.z);

            // With arvore1 at -30 and arvore2 at 32, a tree reaching x -30.1 jumps to 32; any
            // overshoot past the limit is dropped, not carried over.
            if (arvores[i].position.x <= arvore1)
            {
                arvores[i].position = new Vector3(arvore2, arvores[i].position.y,arvores[i].position.z);
            }

        }

        //chao
        for (int i = 0; i < chao.Length; i++)
        {
            // The ground loop follows the same rule, using velocidadechao, limetechao and
            // chaolimite.
            chao[i].position = new Vector3(chao[i].position.x - velocidadechao * Time.deltaTime, chao[i].position.y, chao[i].position.z);

            if (chao[i].position.x <= limetechao)
            {
                chao[i].position = new Vector3(chaolimite, chao[i].position.y, chao[i].position.z);
            }

        }

        //ondas
        for (int i = 0; i < ondas.Length; i++)
        {
            // Waves use ondasmov with the limit pair ondalimite and limiteonda.
            ondas[i].position = new Vector3(ondas[i].position.x - ondasmov * Time.deltaTime, ondas[i].position.y, ondas[i].position.z);

            if (ondas[i].position.x <= ondalimite)
            {
                ondas[i].position = new Vector3(limiteonda, ondas[i].position.y, ondas[i].position.z);
            }

        }

    }
}
