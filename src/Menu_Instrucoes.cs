using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

//Script responsável por manter a informação de que o jogador está na tela de instruções

public class Menu_Instrucoes : MonoBehaviour
{

    public AudioClip som;
    public AudioSource botao2;
    private void Start()
    {
        
    }

    public void BotaoInstrucoes() //É chamado pelo botão da tela Menu Principal
    {
        Menu_Jogo.jogo = false; //Salva informação de que o jogador está na tela de Instruções e que ainda não começou a jogar
        botao2.PlayOneShot(som);
        // The 0.4 s wait lets the click sound play before the Instrucoes scene replaces this one.
        StartCoroutine(ChamaCena());
    }

    IEnumerator ChamaCena()
    {
        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadScene("Instrucoes");
    }

}
