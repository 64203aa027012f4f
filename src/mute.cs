using UnityEngine;

/// <summary>
/// Holds no behaviour; muting is done by Som.mutar.
/// </summary>
public class mute : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
