using UnityEngine;
using UnityEngine.UI;

//Quebra vidro/entra em estado de coragem

public class Coragem : MonoBehaviour
{

    public Slider barraCoragem;
    public static int inimMortos;
    public Jogador jogador;


    // Start is called before the first frame update
    void Start()
    {
        jogador = FindObjectOfType<Jogador>(); //Fail safe caso o script do personagem por algum motivo não funcione
        // Static, so it must be reset when the stage opens.
        inimMortos = 0;
        // Five kills fill the bar; the slider clamps higher counts to 5, so courage stays on past
        // five.
        barraCoragem.maxValue = 5f;
    }

    // FixedUpdate constantemente checa os inimigos mortos do jogador
    void FixedUpdate()
    {
        barraCoragem.value = inimMortos;
        if (barraCoragem.value == barraCoragem.maxValue) //Chama as funcionalidades da coragem caso quebre todos os inimigos
        {
            Jogador.coragemAtivado = true;
        }
        else
        {
            Jogador.coragemAtivado = false;
        }
    }
}
