/*
 * Handlers for the instruction and menu buttons. Each plays the click sound on the shared
 * AudioSource, then starts a coroutine that waits 0.4 seconds before loading its named scene, so
 * the click starts playing before the scene changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Instrucoes : MonoBehaviour
{
    public AudioClip botaoSom;
    public AudioSource botao;
    public void telaInstrucoes()
    {
        botao.PlayOneShot(botaoSom);
        StartCoroutine(I1());
    }

    public void telaInstrucoes2()
    {
        botao.PlayOneShot(botaoSom);
        StartCoroutine(I2());
    }

    public void telaInstrucoes3()
    {
        botao.PlayOneShot(botaoSom);
        StartCoroutine(I3());
    }

    public void menu()
    {
        botao.PlayOneShot(botaoSom);
        StartCoroutine(Menu());
    }

    IEnumerator I1()
    {
         // WaitForSeconds counts scaled time, so this delay lengthens if Time.timeScale is lowered
         // and never ends at zero.
         yield return new WaitForSeconds(0.4f);
         SceneManager.LoadScene("Instrucoes");
    }

    IEnumerator I2()
    {
         yield return new WaitForSeconds(0.4f);
         SceneManager.LoadScene("Instrucoes2");
    }

    IEnumerator I3()
    {
         yield return new WaitForSeconds(0.4f);
         SceneManager.LoadScene("Instrucoes3");
    }

    IEnumerator Menu()
    {
        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadScene("Menu");
        
    }
}
