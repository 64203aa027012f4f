using UnityEngine;


public class material : MonoBehaviour
{

    private Material currentMaterial;
    public float speed;
    float offset;

    // Start is called before the first frame update
    void Start() {
        // Renderer.material gives this renderer its own material instance, so the offset does not
        // affect other renderers.
        currentMaterial = GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void Update() {
        // Grows per frame, so the scroll speed depends on the frame rate; speed scales the total
        // offset.
        offset += 0.001f;
        currentMaterial.SetTextureOffset("_MainTex", new Vector2(offset * speed, 0));
    }
}
