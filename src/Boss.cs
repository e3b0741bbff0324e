using System.Collections;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Boss fight as a timed loop of states: 0 Idle, 1 Batida, 2 Cuspida, 3 Prisao, 4 Cansado, then
/// back to Idle.
/// </summary>
public class Boss : MonoBehaviour
{
    //Cada ataque é um Estado diferente.
    [SerializeField]
    private int estadoAtual = 0;

    private float idleT = 0, batidaT = 0, cuspeT = 0, prisaoT = 0, cansadoT = 0;

    private float velocidade; //Velocidade que o bicho vai chegar no chão
    private Animator animacao; //Animator para que ele possa atacar diferente no momento do ataque

    public Rigidbody2D cuspeClone; //Momento que os projeteis nascem
    public Rigidbody2D cuspe; //Os dois projeteis são na mesma posição e tamanho então não há necessidade de instanciar mais de um
    public Transform cuspeSpawn; //Posição só por Fail Safe, caso o bicho mova, o spawn tem que mover

    private int contagemCuspe = 0;

    public GameObject braco; //Como cada ataque tem o mesmo quantidade de braços, usamos apenas um e fazemos a posição mudar
    public Transform[] bracoSpawn; //Posições do braço
    /// <summary>
    /// Static, so shared by every Boss and kept across scene loads.
    /// </summary>
    public static float max = -1, min = 1; //Usamos para mover o braço num efeito de sobe e desce
    private static float t = 0;

    public GameObject aviso; //Shadow de aviso do jogador, quando é para ele estar vigilante
    public Camera tentaculo; //O objeto tentáculo, com as colisões e animações necessárias. A câmera é para caso ele erre a mão

    public GameObject[] machucado; //Shadows do tentáculo
    public static bool podeMatar;
    public static bool matou1, matou2, matou3, matou4;
    public FlickGesture flick1, flick2, flick3, flick4;

    /// <summary>
    /// Starts at 100; each accepted hit removes one, so 100 hits empty it. BarraVidaBoss reads it
    /// every frame.
    /// </summary>
    public static int vidaBoss;
    public Slider barraBoss; //Visual que mostra a vida do boss

    public static bool cansadoB = false;
    public static bool hit = false; //Verificador caso o jogador tenha tocado o Boss, para não passar pelo Boss caso ele acerte seus golpes

    public AudioSource as1;
    public AudioClip[] idle;
    public AudioSource as2;
    public AudioClip cuspeSom;
    public AudioSource as3;
    public AudioClip cansadoSom;
    public AudioSource as4;
    public AudioClip tentaculoSom;
    public AudioSource as5;
    public AudioClip corte;
    public AudioSource as6;
    public AudioClip destroiTudo;

    private static bool isPlaying;
    private static bool isPlaying2;
    private static bool isPlaying3;
    private static bool isPlaying4;
    private static bool isPlaying5;

    // Start is called before the first frame update
    void Start()
    {
        // Flags and life are static and outlive scene loads, so a new fight needs these resets.
        estadoAtual = 0;

        matou1 = false;
        matou2 = false;
        matou3 = false;
        matou4 = false;
        podeMatar = false;

        animacao = GetComponentInChildren<Animator>();

        velocidade = 5f;
        vidaBoss = 100;
        cansadoB = false;
    }

    // Update is called once per frame
    void Update()
    {
        // No state timer advances while JogadorBoss.onIntroAnim is true.
        if (!JogadorBoss.onIntroAnim)
        {
            switch (estadoAtual)
            {
                case 0:
                    Idle();
                    break;
                case 1:
                    Batida();
                    break;
                case 2:
                    Cuspida();
                    break;
                case 3:
                    Prisao();
                    break;
                case 4:
                    Cansado();
                    break;
            }

        }
    }

    public void Idle() //Especificações de um estado Idle
    {
        idleT += Time.deltaTime;
        // Between 1 s and 4 s one voice line plays; at 4 s the state moves to Batida.
        if(idleT > 1 && idleT < 4)
        {
            if (!isPlaying)
            {
                // Upper bound is exclusive, so 0 or 1; idle needs at least two clips.
                int i = Random.Range(0, 2); //Som de fala do Boss é aleatório entre dois
                as1.clip = idle[i];
                as1.Play();
                isPlaying = true;
            }
        }
        else if (idleT >= 4)
        {
            estadoAtual = 1;
            idleT = 0;
            isPlaying = false;
            as1.Stop();
        }
    } 

    public void Batida() //Ataque do tentáculo Clássico
    {
        batidaT += Time.deltaTime;
        max = -1f; min = 1f;

        

        // During the first second the warning marks the arm's height.
        if (batidaT <= 1)
        {
            StartCoroutine(chamaTentaculo());
        }
        else if(batidaT > 1 && batidaT < 4)
        {
            aviso.SetActive(false); //Desliga o aviso para mostrar que agora o dano vai encaixar
            
            // Lerp clamps t to 0..1: with max -1 and min 1, t 0 moves -1, t 0.5 moves 0, t from 1
            // to 2 moves +1 per frame.
            braco.transform.Translate(Mathf.Lerp(max, min, t), 0, 0); //Translação usado valores em floats, já que ele muda e está 
                                                                      //ligado a tempo, que é uma variável ficando cada vez mais longe dos valores max e min
            
            if (!isPlaying2)
            {
                as4.clip = tentaculoSom;
                as4.Play();
                isPlaying2 = true;
            }

            t += 0.5f *Time.deltaTime; //Aumenta o tempo conforme o tempo passa
            if(t>2)
            {
                float temp = max;
                max = min;
                min = temp; //Inverte os valores de max e min, fazendo um efeito de ping pong
                t = 0; //Reseta a variável tempo que está ligado a translação para que o processo possa se repetir
                as4.Stop();
                isPlaying2 = false;
            }
        }
        else if(batidaT >= 4)
        {
            // Index 0 to 2, so bracoSpawn needs three entries; only the height is taken, x stays
            // 17.8.
            Vector3 posicaoA = bracoSpawn[Random.Range(0, 3)].transform.position;
            braco.transform.position = new Vector3(17.8f, posicaoA.y, 0);
            //Muda a posição do braco enquanto está escondidinho, assim não da pra ver a mudança de posição do tentáculo
            //Podíamos instanciar ele, mas está mais organizado da forma que foi feito
            estadoAtual = 2;
            batidaT = 0;
            max = -1f; min = 1f;
            t = 0;
        }
    }

    public void Cuspida() //Estado onde o Boss fica brabinho e começa a cuspir em cima do jogador
    {
        cuspeT += Time.deltaTime;
        animacao.SetBool("CuspeOn", true); //Player dele entra na animação
        // Count 0 to 4 gives five shots one second apart; one second after the fifth the state
        // moves to Prisao.
        if(cuspeT > 1 && contagemCuspe <= 4)
        {
            cuspeClone = Instantiate(cuspe, cuspeSpawn.position, cuspeSpawn.rotation); //Criação dos cuspes
            as2.PlayOneShot(cuspeSom, 0.5f);
            cuspeClone.velocity = -transform.right * velocidade; //Define a velocidade do cuspe e a direção do mesmo
            contagemCuspe++;
            // Shots not destroyed earlier are removed after 6 s.
            Destroy(cuspeClone.gameObject, 6f);
            cuspeT = 0;
        }
        else if (cuspeT > 1 && contagemCuspe > 4)
        {
            animacao.SetBool("CuspeOn", false);
            estadoAtual = 3;
            cuspeT = 0;
            contagemCuspe = 0;
        }
    }

    public void Prisao() //Ataque Especial
    {
        prisaoT += Time.deltaTime;
        
        // From 1 s to 6 s the four flicks count; at 6 s any uncut part costs one
        // JogadorBoss.vidasP.
        if(prisaoT > 1 && prisaoT < 6)
        {
            podeMatar = true;
            tentaculo.gameObject.SetActive(true);
        }
        else if(prisaoT >= 6)
        {
            if(matou1 == false || matou2 == false || matou3 == false || matou4 == false)
            {
                JogadorBoss.vidasP--;
            }
            else if(matou1 == true && matou2 == true && matou3 == true && matou4 == true && !isPlaying5)
            {
                as6.clip = destroiTudo;
                as6.Play();
                isPlaying5 = true;
            }
            isPlaying5 = false;
            tentaculo.gameObject.SetActive(false);
            estadoAtual = 4;
            prisaoT = 0;
            podeMatar = false;
            matou1 = false;
            matou2 = false;
            matou3 = false;
            matou4 = false;
            // machucado needs four entries, one per flick gesture.
            for(int i = 0; i<4; i++)
            {
                machucado[i].SetActive(false);
            }
        }
    }

    public void Cansado() //Após tomar uma série de hits, é o ponto de fraqueza do boss
    {
        cansadoT += Time.deltaTime;
        // Only in this window, 1 s to 5 s, does bateBoss take life.
        if(cansadoT > 1 && cansadoT < 5)
        {
            if (!isPlaying3)
            {
                as3.clip = cansadoSom;
                as3.Play();
                isPlaying3 = true;
            }
            animacao.SetBool("CansadoOn", true);
            cansadoB = true;
        }
        else if( cansadoT >= 5)
        {
            animacao.SetBool("CansadoOn", false);
            estadoAtual = 0;
            cansadoT = 0;
            cansadoB = false;
            isPlaying3 = false;
            as3.Stop();
        }
    }

    public void bateBoss() //Chama a mudança da barra de vida do Boss
    {
        // Hits outside the tired window do nothing.
        if (cansadoB == true)
        {
            hit = true;
            vidaBoss--;
        }
    }

    //Enabler dos cortes
    //Since the cuts are applied to a specific territory, we need to enable and disable them individually
    private void OnEnable()
    {
        // Added on enable and removed on disable in pairs, so re-enabling does not attach a
        // handler twice.
        flick1.Flicked += Machucou1;
        flick2.Flicked += Machucou2;
        flick3.Flicked += Machucou3;
        flick4.Flicked += Machucou4;
    }

    private void OnDisable()
    {
        flick1.Flicked -= Machucou1;
        flick2.Flicked -= Machucou2;
        flick3.Flicked -= Machucou3;
        flick4.Flicked -= Machucou4;
    }

    public void Machucou1(object sender, System.EventArgs e)
    {
        // Flicks outside the Prisao window are ignored.
        if (podeMatar)
        {
            as5.PlayOneShot(corte);
            machucado[0].SetActive(true);
            matou1 = true;
        }        
    }

    public void Machucou2(object sender, System.EventArgs e)
    {
        if (podeMatar)
        {
            as5.PlayOneShot(corte);
            machucado[1].SetActive(true);
            matou2 = true;
        }
    }

    public void Machucou3(object sender, System.EventArgs e)
    {
        if (podeMatar)
        {
            as5.PlayOneShot(corte);
            machucado[2].SetActive(true);
            matou3 = true;
        }
    }

    public void Machucou4(object sender, System.EventArgs e)
    {
        if (podeMatar)
        {
            as5.PlayOneShot(corte);
            machucado[3].SetActive(true);
            matou4 = true;
        }
    }

    private IEnumerator chamaTentaculo()
    {
        // The warning goes to x 9.74 at the arm's height.
        aviso.transform.position = new Vector2(9.74f, braco.transform.position.y);
        aviso.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        
    }

    
}
