/*
 * Moves a fish along x by speed each frame, unscaled by time, in the direction isEsquerda sets,
 * and returns it to mudarPosicao once it passes the x limits.
 */
using UnityEngine;

public class Peixe : MonoBehaviour
{
    [Space(5)]
    [Header("Coloca os prefab do peixe aqui e instancia ele")]
    public GameObject fish;
    public Transform mudarPosicao;
    public bool isEsquerda = true;
    public float speed = 0.0001f;
    public float SpawnEsquerda = -15;
    public float SpawnDireita = 18;
    public float LimiteEsquerda = -20;
    public float LimiteDireita = 23;
    void Start()
    {
        
    }

    // Update is called once per frame
    // Move o peixe no X e o reposiciona ao passar dos limites
    void Update()
    {
        // Fixes the sign: with isEsquerda true, 0.03 becomes -0.03, so the fish moves left.
        if (isEsquerda && speed > 0 || !isEsquerda && speed < 0)
        {
            speed = speed * -1;
        }

        transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);

        if (transform.position.x > LimiteDireita || transform.position.x < LimiteEsquerda)
        {
            transform.position = mudarPosicao.position;
            // If the fish faces left, the next frame's sign check flips this positive value.
            speed = 0.03f;
        }
    }
}
