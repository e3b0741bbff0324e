using UnityEngine;

//Script responsável por comportamento geral do inimigo canhão

public class Canhao : MonoBehaviour
{

    /// <summary>
    /// pontos is the reward, 50 points, set in Start.
    /// </summary>
    private int pontos; //Para atualizar a pontuação do jogador caso seja derrotado e aumentar o progresso da barra

    public Jogador player; //Para identificar se o player encostou no inimigo, e assim chamar a função atingiu()
    public static bool hit = false; //Verificar se o jogador quebrou o vidro e está em estado de Coragem que mata com 1 hit
    public Rigidbody2D tiro; //O prefab do tiro
    public Transform tiroSpawn; //Onde o tiro é criado, mesmo conforme o inimigo anda, a criação de tiro acompanha
    private Rigidbody2D tiroClone;
    private AudioSource idle; //Som que toca enquanto o bicho está na tela, para dar uma ambientação melhor e parecer que é uma máquina de verdade
    public AudioSource tiroSom;
    public AudioClip som;

    public float velocidade = 5f; //Velocidade que o tiro faz após ser disparado
    public float Cooldown; //Para o canhão não atirar rapidamente o tempo todo e sim espaçadamente
    private float ultimoTiro; //Variável guarda tempo desde o último tiro
    /// <summary>
    /// Moves left 1.1 units per second; inside FixedUpdate, Time.deltaTime returns the fixed step.
    /// </summary>
    private Vector2 andar = new Vector2(-1.1f, 0); //Velocidade de deslocamento

    // Start is called before the first frame update
    public void Start()
    {
        pontos = 50;
        ultimoTiro = 0;
        idle = GetComponent<AudioSource>();
    }

    // Todo objeto com personalidade tem seu fixed update e algo acontecendo a cada frame, para atributos como a movimentação dele
    public void FixedUpdate()
    {
        transform.Translate(andar * Time.deltaTime); //Faz com que o objeto de fato se mova

        if(transform.position.x >= 12f && !idle.isPlaying) //Quando o inimigo entra na cena, o som da aeronave começa a tocar
        {
            idle.Play();   
        }
        else if(transform.position.x <= -11f) //Quando o bicho saí da cena, o som para, pois ele vai ser deletado a qualquer momento
        {
            idle.Stop();
        }
        
        // ultimoTiro counts down toward zero and is set back to Cooldown on each shot.
        if(ultimoTiro > 0)
        {
            ultimoTiro -= Time.deltaTime; //Quando o canhão não tiver atirando, desconta do cooldown para poder disparar somente depois que chegar em 0 cooldown
        }

        // Fires only once left of x 10.5, and then as often as the cooldown allows.
        if (transform.position.x < 10.5) //O vidro divide a tela ao meio e é depois da divisão que o canhão dispara os tiros
        {
            Tiro();
        }
        

    }

    //Função responsável por acabar com seu personagem e fazer ganhar pontos
    public void Morte()
    {
        hit = true;
        // Adds 50 points and one kill to the shared statics that the score and courage bars read.
        Pontuacao.pontuacao += pontos; //Aumenta total de pontos da fase

        Coragem.inimMortos += 1; //Acrescenta 1 no total de inimigos mortos e da barra de progresso

        // The 0.1 s delay keeps the object alive briefly after the kill is counted.
        Destroy(this.gameObject, 0.1f); //Termina de fato a existência do inimigo
    }

    public void Tiro() //Função responsável pela criação e disparo da bala de fato
    {
        // Fires when less than one step remains; with Cooldown 2, shots come about two seconds
        // apart.
        if (ultimoTiro < Time.deltaTime)
        {
            tiroClone = Instantiate(tiro, tiroSpawn.position, tiroSpawn.rotation); //instanciando o tiro e onde ele nasce
            tiroSom.PlayOneShot(som);
            tiroClone.velocity = -transform.right * velocidade; //definição de velocidade e direção
            ultimoTiro = Cooldown;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision) //Função físico que identifica uma colisão do tipo OnTrigger, ou seja que só toca, mas não "bate" fisicamente nem para o personagem
    {
        // Touching anything tagged Player calls player.Atingiu, so player must be assigned.
        if (collision.gameObject.tag == "Player")
        {
            player.Atingiu(); //Se o objeto responsável pela colisão for o player, chama a função para morrer
        }
    }

}
