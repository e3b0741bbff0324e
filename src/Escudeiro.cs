using TouchScript.Gestures;
using UnityEngine;

//Script responsável por comportamento do inimigo Escudeiro mas tem bastante semelhança com o script do canhão

public class Escudeiro : MonoBehaviour
{

    private int pontos;
    public Jogador player;
    public static bool hit = false;

    private bool EscudoAtivo;
    public GameObject escudo;

    public FlickGesture flick;

    [SerializeField]
    private Animator animacao;

    public AudioSource as1;
    public AudioClip idle;
    public AudioSource as2;
    public AudioClip escudoSom;

    /// <summary>
    /// Slowest enemy: 0.8 units per second.
    /// </summary>
    private Vector2 andar = new Vector2(-0.8f, 0); //Velocidade de deslocamento

    // Start is called before the first frame update
    public void Awake()
    {
        pontos = 15;
        EscudoAtivo = true;
        // Replaces any Animator set in the inspector with the first one found in children.
        animacao = GetComponentInChildren<Animator>();
    }

    private void OnEnable() //Enable da função de flick para poder chamar quando o jogador cortar o escudiero
    {
        // Subscribed on enable, removed on disable, so a re-enabled enemy handles each flick once.
        flick.Flicked += Morte;
    }

    private void OnDisable() //Disable da função de flick
    {
        flick.Flicked -= Morte;
    }

    public void FixedUpdate()
    {
        transform.Translate(andar * Time.deltaTime);
        if(transform.position.x >= 12f && !as1.isPlaying)
        {
            as1.Play();
        }
        else if(transform.position.x <= -11f)
        {
            as1.Stop();
        }
    }

    //Diferente dos outros scripts, a função morte é chamada pelo gesto de flick que identifica se o jogador cortou o inimigo mas passa algumas informações importantes para a mesma
    public void Morte(object sender, System.EventArgs e)
    {
        // Flicks do nothing while the shield is up; PerdeEscudo must run first. Worth 15 points
        // once exposed.
        if (!EscudoAtivo)
        {
            hit = true;

            Pontuacao.pontuacao += pontos;

            Coragem.inimMortos += 1;

            Destroy(this.gameObject, 0.1f);
        }
    }

    /// <summary>
    /// Sets hit, switches the animator to SemEscudo and hides the shield, which opens it to flicks.
    /// </summary>
    public void PerdeEscudo()
    {
        hit = true;
        animacao.SetBool("SemEscudo", true);
        as2.PlayOneShot(escudoSom);

        EscudoAtivo = false;
        escudo.SetActive(false);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            player.Atingiu();
        }
    }
}
