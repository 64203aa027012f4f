using UnityEngine;

public class Som : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    public void mutar() {
        // Pauses or resumes all audio at once; pressing twice restores the sound.
        AudioListener.pause = !AudioListener.pause;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
