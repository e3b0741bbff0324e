using UnityEngine;

//Script responsável pela geração randômica de inimigos nos estágios

public class SpawnInimigos : MonoBehaviour
{
    public Transform[] spawns; //Vetor para criação de inimigos em posições diferentes
    public GameObject[] inimigos; //Vetor para a identificação de quais inimigos podem nascer
    private float ultimoSpawnT; //Last Spawn Time, utilizado para identificar o tempo desde o último spawn
    public float coolDown; //Tempo que deve passar até que o próximo spawn possa ocorrer
    private int inimigoRandom, spawnRandom; //Geração randômica para os inimigos e os pontos de spawn
    private GameObject inimAtual; //Variável que vai ser instanciada a cada nascimento de monstro
    int ultimoInimigo; //salva o valor de qual inimigo saiu mais recentemente
    int ultimoSpawn; //mesma coisa que inimigo

    // Start is called before the first frame update
    void Start()
    {
        ultimoSpawnT = Time.time; //Inicia a variavel tempo para que ela comece a contar
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!Barra.stageClear)
        {
            // coolDown is overwritten each step with seconds since the last spawn, so its
            // inspector value has no effect.
            coolDown = Time.time - ultimoSpawnT; //Desconta o tempo atual menos o tempo que contou até o último spawn para fins de identificar quanto tempo já passou após o último spawn

            // A new enemy about every 5 seconds, until Barra.stageClear is set.
            if (coolDown > 5)
            {
                // Upper bounds are exclusive: enemy 0 to 2 and spawn 0 to 3, so inimigos needs
                // three entries and spawns four.
                inimigoRandom = Random.Range(0, 3); //Gera número randômico para definição de inimigo
                spawnRandom = Random.Range(0, 4); //Gera número randômico para local do spawn
                
                // A repeat is shifted: 0 and 1 become the next index, 2 becomes 1.
                if(inimigoRandom == ultimoInimigo) //Trecho responsável por evitar repetição de inimigos, e assim gerar sempre diferentes
                {
                    if(inimigoRandom >= 2)
                    {
                        inimigoRandom--;
                    }
                    else if(inimigoRandom < 2)
                    {
                        inimigoRandom++;
                    }
                }
                
                // A repeated spawn point 3 becomes 2; points 0 to 2 move up by one.
                if(spawnRandom == ultimoSpawn) //Mesmo trecho de código, porém para os pontos de spawn, para o inimigo não nascer duas vezes no mesmo local
                {
                    if(spawnRandom > 2)
                    {
                        spawnRandom--;
                    }
                    else if(spawnRandom <= 2)
                    {
                        spawnRandom++;
                    }
                }

                //Finalização da criação do inimigo na cena
                //Instanciando o objeto do inimigo, no local de spawn ao lado direito da tela
                //Valor de Quaternion.identity por que não tem problema ele nascer em diferentes ângulos
                inimAtual = Instantiate(inimigos[inimigoRandom], spawns[spawnRandom].position, Quaternion.identity);

                // Both start at 0, so the first spawn never uses enemy 0 or spawn point 0.
                ultimoInimigo = inimigoRandom;
                ultimoSpawn = spawnRandom;

                ultimoSpawnT = Time.time; //Atualiza o tempo do último spawn com o tempo atual, para o cooldown poder voltar a zero e contar corretamente para o próximo
            }
        }
    }
}
