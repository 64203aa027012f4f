/*
 * Scrolls two sets of transforms left at velocidade units per second and teleports each back to
 * the right past a threshold, so a few objects loop forever.
 */
using UnityEngine;

public class parlax2 : MonoBehaviour {

	[Header("Determina a velocidade do parallax")]
	public float velocidade;

	[Header("Pega todas as avores e pega o chão e faz o parallax com eles")]
	[Space(5)]
	public Transform[] arvores;

	[Header("Pega todas as avores e pega o chão e faz o parallax com eles")]
	[Space(5)]
	public Transform[] parede;

	void Update () {
		
		for (int a = 0; a < arvores.Length; a++)
		{
			arvores[a].position = new Vector3(arvores[a].position.x - velocidade*Time.deltaTime, arvores[a].position.y, arvores[a].position.z);

			// Trees wrap from -27 to 28 and walls from -15 to 2; any overshoot past the threshold
			// is dropped.
			if(arvores[a].position.x <= -27)
			{
				arvores[a].position = new Vector3(28, arvores[a].position.y, arvores[a].position.z);
			}
		}


		for (int a = 0; a < parede.Length; a++)
		{
			parede[a].position = new Vector3(parede[a].position.x - velocidade*Time.deltaTime, parede[a].position.y, parede[a].position.z);

			if(parede[a].position.x <= -15)
			{
				parede[a].position = new Vector3(2, parede[a].position.y, parede[a].position.z);
			}
		}
	}


}
