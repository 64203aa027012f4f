/*
 * Moves a ground piece left by Velocidade each frame, spawns one "chao" prefab at the prefab's own
 * position when it crosses PosXCriar, and destroys itself past PosXDeletar.
 */
using UnityEngine;

public class chaoMov : MonoBehaviour
{
    bool Passou = false;
    GameObject chao;
    public float Velocidade = 0.005f;
    public float PosXCriar = 5.3f;
    public float PosXDeletar = -29;
    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x - Velocidade, transform.position.y, transform.position.z);

        // Passou keeps this to a single spawn.
        if (transform.position.x < PosXCriar && Passou == false)
        {
            Passou = true;
            chao = (GameObject)Instantiate(Resources.Load("chao"));

        }

        if (transform.position.x < PosXDeletar)
        {
            Destroy(gameObject);
        }
    }
}
