/*
 * Swings a fishing rod about z while idle, and btnJogar casts it, sending the hook along the rod's
 * downward axis and back. On return every caught child is destroyed and scored into an energy bar.
 * The swing pauses during a cast, so the direction of travel stays fixed.
 */
using UnityEngine;

public class varaBalanco : MonoBehaviour {

	[Space(2)]
	[Header("Serve para falar o quanto a barra sobe")]
	public float alterarBar;

	[Header("velocidade que a vara vai até os itens")]
	public float velocidadeVara;

	[Header("Mostra o limite da vara")]
	public int limiteVara;

	[Header("Velocidade pendulo")]
	public int pendulo;

	private float i;
	private bool direita = true;
	private bool pescando;
	private int contPesc;
	private int mult;
	private Vector3 posicaoInicial;

	ApertarBotao apertarBotao;
	BarraVida barraVida;

	[Header("Mostra a energia maxima da barra")]
	public float barCarga = 100;

	[Header("Pega a vara")]
	public GameObject vara;

	public AudioSource audioSource;
	public AudioClip[] audioClip;

	void Start () {
		apertarBotao = FindObjectOfType (typeof(ApertarBotao)) as ApertarBotao;
		barraVida = FindObjectOfType (typeof(BarraVida)) as BarraVida;
		audioSource = GetComponent<AudioSource> ();
	}

	void Update () {

		if (pescando) {

			// The cast counts frames: with limiteVara 3, contPesc rises 1..4 over four frames and
			// then falls 3..0 over four more, so mult -1 moves the hook out and mult 1 brings it
			// back.
			if (contPesc <= limiteVara && mult == -1) {
				contPesc++;
			} else {
				contPesc--;
				mult = 1;

				if (contPesc == 0) {
					pescando = false;

					vara.GetComponent<colideVara> ().isPescando = pescando;
					vara.GetComponent<SpriteRenderer> ().sortingOrder = -70;

					Transform[] t = vara.GetComponentsInChildren<Transform>();

					foreach (Transform x in t)
					{
						// Every transform under the rod except one named like the rod is a catch;
						// Lixo drains the bar by alterarBar, Peixe fills it, and others are just
						// destroyed.
						if(x.name != vara.name)
						{
							Destroy(x.gameObject);
							if(x.tag == "Lixo")
							{
								barCarga -= alterarBar;
								barraVida.updateEnergyBar(barCarga);
							}
							else if(x.tag == "Peixe")
							{
								barCarga += alterarBar;
								barraVida.updateEnergyBar(barCarga);
							}
						}	

					}
					
				}
			}

			vara.transform.position += transform.up * mult * Time.deltaTime * velocidadeVara;
			// A ida e a volta contam quadros, mas o passo depende do deltaTime: no fim o anzol volta ao ponto de saida
			if (!pescando) {
				vara.transform.position = posicaoInicial;
			}
		} else {
			if (direita) {
				i = i + pendulo;
				if (i > 60) {	
					direita = false;			
				}		
			} else {
				i = i - pendulo;
				if (i < -60) {
					direita = true;
				}
			}
			GetComponent<Transform>().localEulerAngles = new Vector3 (0,0,i); 
		}
	}

	public void btnJogar()
	{
		// Presses during a cast are ignored, and posicaoInicial is saved here for the reset.
		if (!pescando) {

			audioSource.PlayOneShot(audioClip[0]);
			apertarBotao.button();

			pescando = true;
			vara.GetComponent<SpriteRenderer> ().sortingOrder = 70;
			vara.GetComponent<colideVara> ().isPescando = pescando;
			contPesc = 0;
			mult = -1;
			posicaoInicial = vara.transform.position;
		}
	}
}
