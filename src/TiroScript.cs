using UnityEngine;

//Script importante para destruir o projetil ao acertar uma parede ou o jogador
public class TiroScript : MonoBehaviour
{

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // The shot is destroyed on any player contact; Jogador.vidas drops only while levaHit is
        // set.
        if(collision.gameObject.tag == "Player")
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
