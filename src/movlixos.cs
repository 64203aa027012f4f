/*
 * Moves a trash group left each frame, instantiates one "lixos" prefab at its stored position when
 * it crosses PosXCriar, then destroys itself past PosXDeletar.
 */
using UnityEngine;

public class movlixos : MonoBehaviour
{
    bool Passou = false;
    GameObject lixos;
    public float Velocidade = 0.005f;
    public float PosXCriar = 5.3f;
    public float PosXDeletar = -29;
    // Update is called once per frame

    // Ele move o lixo
    void Update()
    {
        // The step is not scaled by deltaTime: at 0.005 and 60 frames a second, the group moves
        // 0.3 units per second.
        transform.position = new Vector3(transform.position.x - Velocidade, transform.position.y, transform.position.z);

        if (transform.position.x < PosXCriar && Passou == false)
        {
            Passou = true;
            lixos = (GameObject)Instantiate(Resources.Load("lixos"));

        }

        if (transform.position.x < PosXDeletar)
        {
            Destroy(gameObject);
        }
    }
}
