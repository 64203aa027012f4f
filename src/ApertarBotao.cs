using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the press animation and clears the flag half a second later.
/// </summary>
public class ApertarBotao : MonoBehaviour
{
    public Animator animator;
    // coloca o button
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    //Configurando botao para quando for apertado mudar a animação
    public void button() {
        animator.SetBool("Apertou", true);
        // The coroutine is started by name, so the string must match the method name.
        StartCoroutine("tempoAnimacao");

    }



    IEnumerator tempoAnimacao() {
        // Uses scaled time, so while timeScale is 0 the flag stays set.
        yield return new WaitForSeconds(0.5f);
        animator.SetBool("Apertou", false);

    }
}
