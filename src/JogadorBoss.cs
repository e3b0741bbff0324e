using UnityEngine;
using UnityEngine.SceneManagement;

//Script do jogador na cena do Boss: animação de entrada e vidas da Prisão

public class JogadorBoss : MonoBehaviour
{
    public static bool onIntroAnim; //Enquanto verdadeiro o Boss espera a entrada do jogador
    public static int vidasP; //Vidas perdidas quando o jogador não corta o tentáculo na Prisão

    // Start is called before the first frame update
    void Start()
    {
        vidasP = 3;
        onIntroAnim = true;
        Invoke("FimIntro", 3); //A animação de entrada dura 3 segundos
    }

    // Update is called once per frame
    void Update()
    {
        if (vidasP <= 0) //Sem vidas chama a primeira tela do final ruim
        {
            SceneManager.LoadScene("Final Ruim 1");
        }
    }

    void FimIntro()
    {
        onIntroAnim = false;
    }
}
