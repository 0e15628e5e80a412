/*
 * Once at scene start, activates every NPC whose collider lies within a fixed radius of the tagged
 * player, and turns on animators for those whose name lacks the fish-group text.
 */
using UnityEngine;

public class NPCManager : MonoBehaviour
{
    private const float detectionSphereRadius = 150f;
    private const string tropicalFishGroup = "TropicalFishGroup";
    // Start is called before the first frame update
    void Start()
    {
        GameObject player = GameObject.FindWithTag("Player");
        // An NPC with several colliders in range is activated once per collider.
        Collider[] colliders = Physics.OverlapSphere(player.transform.position, detectionSphereRadius);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders[i].gameObject.GetComponent<NPC>())
            {
                colliders[i].gameObject.GetComponent<NPC>().setActiveStatus(true);
                {
                    // Substring match on the object's name, so any name containing the group text
                    // skips its animator.
                    if (!colliders[i].name.Contains(tropicalFishGroup))
                    {
                        colliders[i].gameObject.GetComponent<NPC>().getNPCAnimation().turnOnAnimator();
                    }
                }
            }
        }
    }
}
