using UnityEngine;
using UnityEngine.UI;

//Script que atualiza o valor de pontuação/score do jogador em tempo real, e salva o valor no PlayPrefs

public class Pontuacao : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads; Start zeroes it each time this scene opens, and enemies
    /// add to it.
    /// </summary>
    public static int pontuacao; //Salvar a pontuação em uma variável Pública e Estática para poderem ser acessada por outros scripts se necessário

    public Text texto; //Text na UI usado para mostrar a informação em tela

    // Start is called before the first frame update
    void Start()
    {
        //Garante que ao entrar na cena o score está zerado
        pontuacao = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The value is also written to the PlayerPrefs key Total every frame, which PontuacaoBoss
        // reads.
        texto.text = "Pontos: " + pontuacao; //Atualiza o texto mostrado na UI

        //Salva o valor atual do score
        PlayerPrefs.SetInt("Total", pontuacao);
        
    }
}
