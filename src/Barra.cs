using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Script de progresso dos estágios

public class Barra : MonoBehaviour
{
    public Slider barrinha; //slider em tela que informa o quão perto o jogador está de derrotar o chefão
    public float tempo;
    public float tempoBase;
    public float tempoMax;

    /// <summary>
    /// Static, read by SpawnInimigos to stop spawning; reset in Start.
    /// </summary>
    public static bool stageClear;

    // Start is called before the first frame update
    void Start()
    {
        stageClear = false;
        tempoBase = Time.time; //Começa o cronômetro
        tempoMax = 100f; //Define o limite do cronômetro e da barra

    }

    // FixedUpdate para mostrar o progresso do jogador constantemente
    void FixedUpdate()
    {
        // Seconds since this scene loaded, so each stage starts from zero.
        tempo = Time.timeSinceLevelLoad; //Desconta o tempo atual do tempo em que o estágio carregou para contar quanto tempo o jogador já delatou na fase
        barrinha.value = tempo; //Atualiza a barra a cada fixedUpdate conforme o tempo aumenta
        barrinha.maxValue = tempoMax;
        // The slider clamps value to maxValue, so this becomes true once 100 seconds have passed.
        if(barrinha.value == barrinha.maxValue) //Troca para o próximo estágio/chama chefão
        {
            stageClear = true;
            tempo = 0;
            SceneManager.LoadScene("Boss");
        }
    }
}
