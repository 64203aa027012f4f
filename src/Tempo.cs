/*
 * Counts tempo down by one each second on a Text label and calls colideVara.feedback when it
 * reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tempo : MonoBehaviour
{
    public Text txt_Tempo;
    public int tempo = 60;
    colideVara colideVaraa;

    // Start is called before the first frame update
    void Start()
    {
        txt_Tempo.text = tempo.ToString();
        StartCoroutine("tempoGame");
        colideVaraa = FindObjectOfType(typeof(colideVara)) as colideVara;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each run waits one scaled second, decrements and restarts itself, so the countdown halts
    /// while timeScale is 0. Starting at 60 reaches feedback after 60 seconds.
    /// </summary>
    IEnumerator tempoGame() {

        if(tempo <= 0)
        {
            colideVaraa.feedback();

        }
        else
        {
            yield return new WaitForSeconds(1);
            tempo -= 1;
            txt_Tempo.text = tempo.ToString();
            StartCoroutine("tempoGame");
        }


    }
}
