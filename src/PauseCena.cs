using UnityEngine;
using UnityEngine.SceneManagement;

//Script responsável por focar na cena aberta somente para funcionalidades de pause que funcionam independente dos estágios



public class PauseCena : MonoBehaviour
{

    public GameObject pause;
    public AudioSource as1;
    public AudioClip botao;

    // Update is called once per frame
    void Update()
    {
        // Any time scale other than exactly 1 shows the pause panel, including the 0 set by
        // PauseJogo.
        if (Time.timeScale == 1)
        {
            pause.SetActive(false);
        }
        else
        {
            pause.SetActive(true);
        }
    }

    public void VoltaMenu() 
    {
        Menu_Jogo.jogo = false;
        SceneManager.LoadScene("Menu");
        Time.timeScale = 1f;
        as1.PlayOneShot(botao);
    }

    public void VoltaJogo() //Como o jogo ainda está "ativo" em realidade envolta da cena somente, o tempo que é ajustado
    {
        Time.timeScale = 1f;
        // The additive Pause scene stays loaded, so PauseJogo must not load it again.
        PauseJogo.isLoaded = true;
        as1.PlayOneShot(botao);
    }

}
