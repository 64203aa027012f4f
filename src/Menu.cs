/*
 * Drives the main menu by switching between panel objects. Each region button picks the challenge
 * and info sprites by the saved language, stores a scene name, shows the info panel for a set time
 * and then asks the Loading object to load that scene. Start hides the info panel and finds
 * Loading once, and the coroutine depends on that lookup having run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject objeto_Informacao;
    // Aqui ele pega imagens e sons para mudar o menu principal
    [Header("Coloca as imagens do desafio")]
    public Sprite[] desafios;
    public Sprite[] desafiosI;
    public Image img_Desafio;
    [Header("Coloca as imagens das informações")]
    public Sprite[] informacao;
    public Sprite[] informacaoI;
    public Image img_Informacao;
    public string nomeCena;
    Loading loading;
    Loading loading2;
    [Header("Define o tempo de espera das informacoes")]
    public float tempoInformacao;

    public bool carregou;
    
    void Start() {
        objeto_Informacao.SetActive(false);
        loading = FindObjectOfType(typeof(Loading)) as Loading;
    }

    // Funcao sair do jogo
    public void Sair() {
        Application.Quit();
    }

    // Faz a troca de menu
    public void TrocaDeMenu(int index) {

        // Activates only the panel at index and deactivates the rest; with a non-empty array, an
        // index outside it throws on the first comparison.
        foreach (GameObject m in menu)
        {
            if (menu[index] == m)
            {
                m.SetActive(true);

            } else
            {
                m.SetActive(false);
            }

        }
    }

    // Aqui ele passa o nome da cena para ir para a proxima cena
    public void norte() {
        img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios[0] : desafiosI[0];
        img_Informacao.sprite = PlayerPrefs.GetInt("idioma") == 1 ? informacao[0] : informacaoI[0];
        nomeCena = "Scene01";
        StartCoroutine("informacaoRegiao");
    }
    public void centrooeste() {
        img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios[1] : desafiosI[1];
        img_Informacao.sprite = PlayerPrefs.GetInt("idioma") == 1 ? informacao[1] : informacaoI[1];
        nomeCena = "Scene02";
        StartCoroutine("informacaoRegiao");

    }

    public void nordeste() {
        img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios[2] : desafiosI[2];
        img_Informacao.sprite = PlayerPrefs.GetInt("idioma") == 1 ? informacao[2] : informacaoI[2];
        nomeCena = "Scene03";
        StartCoroutine("informacaoRegiao");
    }
    public void sul() {
        img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios[3] : desafiosI[3];
        img_Informacao.sprite = PlayerPrefs.GetInt("idioma") == 1 ? informacao[3] : informacaoI[3];
        nomeCena = "Scene04";
        StartCoroutine("informacaoRegiao");
    }

    public void sudeste() {
        img_Desafio.sprite = PlayerPrefs.GetInt("idioma") == 1 ? desafios[4] : desafiosI[4];
        img_Informacao.sprite = PlayerPrefs.GetInt("idioma") == 1 ? informacao[4] : informacaoI[4];
        nomeCena = "Scene05";
        StartCoroutine("informacaoRegiao");

    }

    // Informação da região, mostrando o que será feito quando aparece a cena
    IEnumerator informacaoRegiao() {
        objeto_Informacao.SetActive(true);
        // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the panel stays up and
        // loading never starts.
        yield return new WaitForSeconds(tempoInformacao);
        objeto_Informacao.SetActive(false);
        loading.carregarLoading(nomeCena);
        carregou = false;
    }
}
