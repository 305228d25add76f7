/*
 * Shows the game-complete screen once, on the first entry of a Player-tagged collider; iscomp then
 * stays false so later entries do nothing.
 */
using UnityEngine;
using EVP;

public class StuntFinalPosition : MonoBehaviour
{
    bool iscomp;
	public static bool isOver = false;

	// Use this for initialization
	void Start ()
    {
        iscomp = true;
	}
	
	private void OnTriggerEnter(Collider other)
    {  
        if (other.gameObject.tag.Equals("Player") && iscomp)
        {
            iscomp = false;
            FindObjectOfType<GamePlayScript>().ShowGameComplete();
        }
    }

    private void comp()
    {
        iscomp = false;
    }

    void LoadAd()
    {
        Invoke("GameComplete", 3.5f);
		FindObjectOfType<AdsCalling>().ShowInterstialAd();
    }
}
