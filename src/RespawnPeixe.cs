using UnityEngine;

// COm esse script nos respawnamos um peixe para simular uma vida do jogo
/// <summary>
/// Spawns a named fish from Resources every 50 frames, at a random height and side.
/// </summary>
public class RespawnPeixe : MonoBehaviour
{
    public string inicial = "peixe";
    int contador = 0;
    int quant = 0;
    int tempo = 0;
    GameObject peixe;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        contador += 1;
        tempo += 1;

        // faz os peixes aparecerem em determinados tempos

        float spawn = 50;

        // Counts frames, not time; at 60 frames per second a fish appears about every 0.83
        // seconds.
        if (contador >= spawn)
        {
            quant += 1;
            contador = 0;

            // Instancia o prefab do peixe
            peixe = (GameObject)Instantiate(Resources.Load("Fish"));
            // Names run peixe1, peixe2 and so on, because quant only grows.
            peixe.name = inicial + quant.ToString();

            // The upper bound is exclusive, so sorteio is 1 to 6.
            int sorteio = UnityEngine.Random.Range(1, 7);

            float y = -3.5f;

            // Define a altura do peixe
            if (sorteio == 2 || sorteio == 5)
            {
                y = -4.7f;

            }
            else if (sorteio == 3 || sorteio == 6)
            {
                y = -6;

            }

            float x = 0;

            // Muda o lado com essa variante
            if (sorteio > 3)
            {
                peixe.GetComponent<Peixe>().isEsquerda = false;

                Vector3 aux = peixe.transform.localScale;
                aux.x *= -1;

                // Troca a escala
                peixe.transform.localScale = aux;
                x = peixe.GetComponent<Peixe>().SpawnEsquerda;

            }
            else
            {
                peixe.GetComponent<Peixe>().isEsquerda = true;
                x = peixe.GetComponent<Peixe>().SpawnDireita;

            }

            // Troca a posição
            peixe.transform.position = new Vector3(x, y, peixe.transform.position.z);
        }
    }
}
