using UnityEngine;
using UnityEngine.SceneManagement;

//Script do jogador: vidas, dano recebido e estado de coragem

public class Jogador : MonoBehaviour
{
    public static int vidas; //Vidas do jogador, descontadas pelos inimigos e projeteis
    public static bool levaHit; //Se falso, o jogador não perde vida ao ser atingido
    public static bool coragemAtivado; //Ligado pela barra de Coragem ao completar 5 inimigos mortos

    // Start is called before the first frame update
    void Start()
    {
        //Estáticas sobrevivem à troca de cena, então são zeradas ao entrar na cena
        vidas = 3;
        levaHit = true;
        coragemAtivado = false;
    }

    // Update is called once per frame
    void Update()
    {
        levaHit = !coragemAtivado; //Em estado de coragem o jogador não perde vida

        if (vidas <= 0) //Sem vidas chama a primeira tela do final ruim
        {
            SceneManager.LoadScene("Final Ruim 1");
        }
    }

    public void Atingiu() //Chamado pelos inimigos ao encostarem no jogador
    {
        if (levaHit)
        {
            vidas -= 1;
        }
    }
}
