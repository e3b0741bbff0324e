using UnityEngine;

//Script importante para destruir o projetil ao acertar uma parede ou o jogador
public class TiroBoss : MonoBehaviour
{

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Hitting the player always destroys the shot; a life is lost only while Jogador.levaHit
        // is true.
        if (collision.gameObject.tag == "Player")
        {
            if (Jogador.levaHit)
            {
                Jogador.vidas -= 1;
                Destroy(this.gameObject);
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }

}
