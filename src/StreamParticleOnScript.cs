/*
 * Acts as a trigger that toggles effects on the player and three enemy bikes. Start hides the
 * first child of the player found by the MainPlayer tag and of each enemy bike. Each entry by a
 * Player-tagged collider flips the player's first child and the four animators under its second
 * child together; each entry by an Enemy-tagged collider flips the first child of all three bikes.
 */
using UnityEngine;

public class StreamParticleOnScript : MonoBehaviour
{
    public static bool isInWater;
    public GameObject Player;
    public GameObject[] EnemyBikes;

	void Start ()
    {
        // Needs an object tagged MainPlayer at Start, with a second child holding at least four
        // children that each have an Animator.
        Player = GameObject.FindWithTag("MainPlayer");
        Player.transform.GetChild(0).gameObject.SetActive(false);

        // EnemyBikes must hold at least three entries; only the first three are used.
        EnemyBikes[0].transform.GetChild(0).gameObject.SetActive(false);
        EnemyBikes[1].transform.GetChild(0).gameObject.SetActive(false);
        EnemyBikes[2].transform.GetChild(0).gameObject.SetActive(false);
	}
	
	private void OnTriggerEnter(Collider other)
    {
        

        if (other.gameObject.tag == "Player")
        {
            print("hurdle");
            // A visible effect is hidden and the animators stopped, a hidden one is shown and the
            // animators restarted, so successive entries alternate.
            if (Player.transform.GetChild(0).gameObject.activeInHierarchy)
            {
                Player.transform.GetChild(0).gameObject.SetActive(false);
                Player.transform.GetChild(1).transform.GetChild(0).GetComponent<Animator>().enabled = false;
                Player.transform.GetChild(1).transform.GetChild(1).GetComponent<Animator>().enabled = false;
                Player.transform.GetChild(1).transform.GetChild(2).GetComponent<Animator>().enabled = false;
                Player.transform.GetChild(1).transform.GetChild(3).GetComponent<Animator>().enabled = false;
            }
            else
            {
                Player.transform.GetChild(0).gameObject.SetActive(true);
                Player.transform.GetChild(1).transform.GetChild(0).GetComponent<Animator>().enabled = true;
                Player.transform.GetChild(1).transform.GetChild(1).GetComponent<Animator>().enabled = true;
                Player.transform.GetChild(1).transform.GetChild(2).GetComponent<Animator>().enabled = true;
                Player.transform.GetChild(1).transform.GetChild(3).GetComponent<Animator>().enabled = true;
            }
        }

        // Any Enemy-tagged entry toggles all three bikes at once, whichever bike entered.
        if (other.gameObject.tag == "Enemy")
        {
            if (!EnemyBikes[0].transform.GetChild(0).gameObject.activeInHierarchy)
            {
                EnemyBikes[0].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                EnemyBikes[0].transform.GetChild(0).gameObject.SetActive(false);
            }
            if (!EnemyBikes[1].transform.GetChild(0).gameObject.activeInHierarchy)
            {
                EnemyBikes[1].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                EnemyBikes[1].transform.GetChild(0).gameObject.SetActive(false);
            }
            
            if (!EnemyBikes[2].transform.GetChild(0).gameObject.activeInHierarchy)
            {
                EnemyBikes[2].transform.GetChild(0).gameObject.SetActive(true);
      
            }
            else
            {
                EnemyBikes[2].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
}
