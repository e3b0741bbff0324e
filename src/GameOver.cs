using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Script responsável pelo aparecimento do Game Over e retorno ao Menu


public class GameOver : MonoBehaviour
{
    /// <summary>
    /// total is read every frame from the PlayerPrefs key Total, where Pontuacao saves the score.
    /// </summary>
    public Text texto; //Se refere ao Text que mostra o score
    public int total; //Salva o valor de pontos do jogador a ser usado no Game Over

    // Update is called once per frame, garante que a UI mostre o score constantemente
    void Update()
    {
        total = PlayerPrefs.GetInt("Total"); //Pontuação salva pelo script Pontuacao
        texto.text = total + " pontos"; //Confere o score do jogador e atualiza a UI com a informação
    }

    public void VoltaMenu() //Chamado durante o Game Over pelo botão de voltar ao menu
    {
        Menu_Jogo.jogo = false; // Variável é setada para false pois não iniciou o jogo
        // The object named Scripts Final survives scene loads, so it is removed by name before
        // leaving; renaming it in the scene breaks this lookup.
        Destroy(GameObject.Find("Scripts Final")); //Procura e destroi o objeto dontdestroyonload
        SceneManager.LoadScene("Menu"); //Carrega o menu para o jogador
    }

    public void VoltaJogo() // Mesmo que o de cima, porém volta para o jogo ao invés do menu
    {
        Menu_Jogo.jogo = true; // Variável é setada para true pois volta para o jogo
        Destroy(GameObject.Find("Scripts Final"));
        SceneManager.LoadScene("Jogo");
    }

    public void FinalBom3()
    {
        SceneManager.LoadScene("Final Bom 2");
    }

    public void FinalBom2()
    {
        SceneManager.LoadScene("Final Bom 1");
    }

    public void FinalRuim2()
    {
        SceneManager.LoadScene("Final Ruim 2");
    }

    public void FinalRuim3()
    {
        SceneManager.LoadScene("Final Ruim 3");
    }

}
