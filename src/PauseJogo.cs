using UnityEngine;
using UnityEngine.SceneManagement;

//Script que faz com que a cena com as opções de pause seja acessivel, e as funcionalidades são controladas pelo PauseCena



public class PauseJogo : MonoBehaviour
{
    public static bool isLoaded; 
    public static AsyncOperation UnloadSceneAsync;
    public AudioSource as1;
    public AudioClip botao;


   public static string sceneName = "Pause";

    void Start()
    {
        isLoaded = false; //Estática, então a cena de pause ainda não foi carregada neste estágio
    }

    public void Pause()
    {
        //Por estarmos usando Additive load, estamos instanciando a cena sobre o que está aberto, então se não estiver aberto ainda, chama
        if (isLoaded == false)
        {
            // Skipped once PauseCena has marked the scene as loaded.
            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        }
        //Caso já esteja aberto o pause, apenas permanece o tempo como 0, já que a cena tem mais a ver com visual 
        as1.PlayOneShot(botao);
        // At time scale 0 FixedUpdate stops and deltaTime is 0, freezing movement, spawns and
        // timers; audio still plays.
        Time.timeScale = 0f;

    }

}
