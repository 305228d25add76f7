/*
 * Ends the level when a Player-tagged object enters a barrier-tagged trigger, with a static flag
 * so that repeated hits do not restart the game-over sequence.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class FailOnHitScript : MonoBehaviour
{
    public static bool isspawn;
    Vector3 pos;
    // Use this for initialization
    void Start()
    {
        isspawn = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        // isspawn is static and shared by every instance, and each Start sets it back to true, so
        // clearing it here blocks later hits until then.
        if (other.gameObject.GetComponent<Collider>().tag == "barrier" && gameObject.tag == "Player" && isspawn == true)
        {
            print("hit");
            pos = gameObject.transform.position;
            print(pos);
            isspawn = false;
            FindObjectOfType<GamePlayScript>().ShowGameOver();

        }
    }
}
