/*
 * Slides a water piece left by Velocidade each frame, spawns one new piece from Resources at x
 * 36.1 when it crosses PosXCriar, and destroys itself past PosXDeletar.
 */
using UnityEngine;

public class aguaMov : MonoBehaviour
{
    bool Passou = false;
    GameObject agua;
    public float Velocidade = 0.005f;
    public float PosXCriar = 5.3f;
    public float PosXDeletar = -29;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(transform.position.x - Velocidade, transform.position.y, transform.position.z);

        // Passou limits this to one spawn per piece; movement is per frame, so its speed depends
        // on the frame rate.
        if (transform.position.x < PosXCriar && Passou == false)
        {
            Passou = true;
            agua = (GameObject)Instantiate(Resources.Load("aguaazul"));
            agua.transform.position = new Vector3(36.1f, transform.position.y, transform.position.z);
        }

        if (transform.position.x < PosXDeletar)
        {
            Destroy(gameObject);
        }
    }
}
