using UnityEngine;

public class barcoBalanco : MonoBehaviour
{
    float i = 0;
    bool direita = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rocks between about -3 and 6 degrees at 0.05 per frame. Each swing of 9 degrees takes
        // about 180 frames.
        if(direita)
        {
            i += 0.05f;
            if(i > 6)
            {
                direita = false;
            }
        } 
        else
        {
            i -= 0.05f;
            if(i < -3)
            {
                direita = true;
            }
        }

        GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, i);
    }
}
