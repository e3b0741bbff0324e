using UnityEngine;

//Script responsável por comportamento do inimigo Corrompido mas tem bastante semelhança com o script do canhão

public class Corrompido : MonoBehaviour
{

    private int pontos; //Para atualizar a pontuação do jogador caso seja derrotado e aumentar o progresso da barra
    public Jogador player; //Para identificar se o player encostou no inimigo, e assim chamar a função atingiu()
    public static bool hit = false; //Verificar se o jogador quebrou o vidro e está em estado de Coragem que mata com 1 hit
    private AudioSource idle;

    /// <summary>
    /// Moves left 2 units per second, the fastest of the three enemies.
    /// </summary>
    private Vector2 andar = new Vector2(-2f, 0); //Velocidade de deslocamento

    // Start is called before the first frame update
    public void Awake()
    {
        idle = GetComponent<AudioSource>();
        // Worth 5 points.
        pontos = 5;
    }

    public void FixedUpdate()
    {
        // Sound plays from x 10 rightward and stops from x -11 leftward.
        if (transform.position.x >= 10f && !idle.isPlaying) //Toca o som que identifica que ele está na tela
        {
            idle.Play();
        }
        else if (transform.position.x <= -11f) //Para o som ao sair da tela
        {
            idle.Stop();
        }
        transform.Translate(andar * Time.deltaTime);
    }
    /// <summary>
    /// Called from outside; adds 5 points and one kill, then removes the object after 0.1 s.
    /// </summary>
    public void Morte() //Função para morrer ao encostar em um personagem que está no estado de Coragem
    {
        hit = true;
        Pontuacao.pontuacao += pontos;

        Coragem.inimMortos += 1;

        Destroy(this.gameObject, 0.1f);

    }

    public void OnTriggerEnter2D(Collider2D collision)//Função físico que identifica uma colisão do tipo OnTrigger, ou seja que só toca, mas não "bate" fisicamente nem para o personagem
    {
        // Contact with anything tagged Player calls player.Atingiu.
        if (collision.gameObject.tag == "Player")
        {
            player.Atingiu();
        }
    }
}
