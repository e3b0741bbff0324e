/*
 * Button handlers load the game or instructions scene immediately, without sound or delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public void BotaoJogo()
    {
        SceneManager.LoadScene("Jogo");
    }

    public void BotaoInstrucoes()
    {
        SceneManager.LoadScene("Instrucoes");
    }

}
