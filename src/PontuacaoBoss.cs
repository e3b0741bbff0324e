using UnityEngine;
using UnityEngine.UI;

//Script responsável por identificar o valor de score salvo dos estágios anteriores e mostrar na UI

public class PontuacaoBoss : MonoBehaviour
{
    //Mudar o GetInt para string perdia o valor, devido as parenteses dentro da string
    public int total; //Salva o valor de pontos
    public Text textoP; //Se refere ao Text que mostra o score


    // Update is called once per frame
    void Update()
    {
        // Total is written every frame by Pontuacao. Without the key, total becomes 0 but the text
        // keeps its previous content.
        if (PlayerPrefs.HasKey("Total")) //Verifica se existe o valor de pontos do jogador
        {
            total = PlayerPrefs.GetInt("Total"); //Salva em uma variável local o valor de pontos que estava salvo em PlayerPrefs
            textoP.text = "Pontos: " + total; //Seta o valor em uma UI
        }


        else
        {
            Debug.Log("Non Existing Key");
            total = 0; //Coloca o valor como 0, pois deu algum problema com o score do jogador
        }
    }
}
