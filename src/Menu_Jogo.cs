using UnityEngine;
using UnityEngine.SceneManagement;

//Script responsável pela troca de cena, enquanto ajusta a variável jogo para true

public class Menu_Jogo : MonoBehaviour
{

    public AudioClip som;
    public AudioSource botao1;
    /// <summary>
    /// Static, so it keeps its value across scene loads; every menu and game-over button sets it
    /// before changing scene.
    /// </summary>
    public static bool jogo; //Para a troca de cena verificar se o botão foi pressionado ou o jogador está de volta ao menu após perder

    public void BotaoJogo() // Botão da tela principal que troca a cena para o jogo
    {
        jogo = true; //Salva a informação de que o jogador já é novamente do jogo após iniciar o jogo ou de que vai iniciar o jogo
        botao1.PlayOneShot(som);
        SceneManager.LoadScene("Jogo");
    }

}
