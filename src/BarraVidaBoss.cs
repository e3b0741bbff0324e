using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//Script responsável pela barra de vida aparecer caso entre no Boss, e chama a tela final caso a vida chegue a 0
public class BarraVidaBoss : MonoBehaviour
{
    public Slider barraBoss;
    public float vidas;
    public float vidaMin;
    // Start is called before the first frame update
    void Start()
    {
        // Boss.vidaBoss is set in Boss.Start, so the first read depends on which Start runs first.
        vidas = Boss.vidaBoss;
        vidaMin = 0;
    }

    // Update is called once per frame
    void Update()
    {
        vidas = Boss.vidaBoss;
        vidaMin = 0;

        barraBoss.value = vidas;

        barraBoss.minValue = vidaMin;

        // At zero life, Final runs two seconds later; Invoke finds it by name, so renaming Final
        // breaks it.
        if(barraBoss.value <= barraBoss.minValue)
        {
            Invoke("Final", 2);
        }
    }

    public void Final() //Chama o próximo estágio
    {
        SceneManager.LoadScene("Final");
    }
}
