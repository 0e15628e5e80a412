/*
 * Scores and shatters a ShatterTool object when it hits something tagged Player, Floor or Wall
 * fast enough. The pieces that the shatter leaves then run a timed chain: a random constant force
 * for 0.1 seconds, then no force, then removal 5 seconds later.
 */
using UnityEngine;

public class ShatterScatterScript : MonoBehaviour {

    ConstantForce cf;
    /// <summary>
    /// Minimum relative collision speed; at 0.01 nearly any contact counts.
    /// </summary>
    float requiredSpeed = 0.01f;
    void Start () {
        cf = GetComponent<ConstantForce>();
        // The pieces left by a shatter are what scatters.
        if (GetComponent<ShatterTool>().IsLastGeneration)
        {
            startScatter();
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player")|| collision.gameObject.CompareTag("Floor")||collision.gameObject.CompareTag("Wall"))
        {
            if (collision.relativeVelocity.magnitude >= requiredSpeed)
            {
                    foreach (ContactPoint contact in collision.contacts)
                    {
                        // Only a contact with the colliding object's own collider counts, and the
                        // break limits each collision to one score and one shatter.
                        if (contact.otherCollider == collision.collider)
                        {
                            ScoreManager.AddScore(gameObject);
                            GetComponent<ShatterTool>().Shatter(contact.point);
                            break;
                        }
                        
                    }
            }
        }
    }

    public void startScatter()
    {

        float randomX = Random.Range(-0.5f, 0.5f);
        // Y starts at 0, so a piece is never pushed downward.
        float randomY = Random.Range(0.0f, 0.5f);
        float randomZ = Random.Range(-0.5f, 0.5f);
        cf.force = new Vector3(randomX, randomY, randomZ);
        Invoke("stopScatter", 0.1f);
    }

    private void stopScatter()
    {
        cf.force = Vector3.zero;
        Invoke("removePieces", 5f);
    }

    private void removePieces()
    {
        Destroy(gameObject);
    }

    
}
