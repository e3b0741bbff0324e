using UnityEngine;
using UnityEngine.Audio;
public class MusicControl : MonoBehaviour
{

    public float bpm = 128f;
    public AudioMixerSnapshot inicio;
    public AudioMixerSnapshot jogo;
    float transitionIn;
    float QuarterNote;
    // Start is called before the first frame update
    void Start()
    {
        // At 128 bpm a quarter note is 60/128, about 0.47 s, used as the transition time.
        QuarterNote = 60 / bpm;
        transitionIn = QuarterNote;
    }

    // Update is called once per frame
    void Update()
    {
        if (Menu_Jogo.jogo) //Música do jogo enquanto o jogador joga, a do início no menu
        {
            jogo.TransitionTo(transitionIn);
        }
        else
        {
            inicio.TransitionTo(transitionIn);
        }
    }
}
