/*
 * Scales the bar image vertically by a 0–100 energy value, clamped to 0–1.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarraVida : MonoBehaviour
{
    public Image barraVida;
    float porcentagemBattery;

    public void updateEnergyBar(float alterarBarra) {

        // Example: 75 gives 0.75; 150 clamps to 1, and -10 clamps to 0.
        porcentagemBattery = (alterarBarra / 100);
        if (porcentagemBattery > 1)
        {
            porcentagemBattery = 1;
        } else if (porcentagemBattery < 0)
        {
            porcentagemBattery = 0;
        }

        barraVida.transform.localScale = new Vector3(1f, porcentagemBattery, 1f);
    }
}
