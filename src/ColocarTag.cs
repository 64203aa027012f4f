using UnityEngine;

// Marca o objeto como lixo
public class ColocarTag : MonoBehaviour
{
    void Start()
    {
        // The tag must be defined in the project; colideVara scores only objects tagged this way.
        gameObject.tag = "Lixo";
    }

    void Update()
    {

    }
}
