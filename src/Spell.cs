/*
 * Base class for homing spell projectiles. A subclass calls initializeParamters first, then
 * searchEnemy once to pick a target. Its Update calls projectile each frame after throwSpell has
 * set isSpellThrown. Without a target the spell flies straight along its forward axis.
 */
using UnityEngine;

public class Spell : MonoBehaviour {
    protected ParticleSystem spellParticles;
    protected Transform spellTransform;
    Transform targetEnemy;
    float spellTurnSpeed;
    float projectileSpeed;
    float searchRadius;
    float fieldOfViewAngle;
    protected bool isSpellThrown;
    bool targetFound;
    Vector3 startingPos;

    /// <summary>
    /// Caches the components and sets the fixed tuning values: a turn speed of 3, a search radius
    /// of 150 and a cone of 130 degrees.
    /// </summary>
    public void initializeParamters(float projectileSpeed) {
        spellParticles = GetComponent<ParticleSystem>();
        spellTransform = transform;
        this.projectileSpeed = projectileSpeed;
        spellTurnSpeed = 3.0f;
        searchRadius = 150.0f;
        fieldOfViewAngle = 130.0f;
        isSpellThrown = false;
        targetFound = false;
        startingPos = spellTransform.position;
    }

    public void projectile() {
        if (targetFound) {
            // Steers toward the target at spellTurnSpeed before the move, so each frame's step
            // uses the updated heading.
            UtilityFunctions.lookAtTarget(spellTransform, targetEnemy, spellTurnSpeed);
        }
        // Moves projectileSpeed units per second along the local forward axis. For example, at
        // speed 15 and 0.02 s per frame, that is 0.3 units a frame.
        transform.Translate(Vector3.forward * Time.deltaTime * projectileSpeed);
    }

    public void searchEnemy() {
        Collider[] hitColliders = Physics.OverlapSphere(spellTransform.position, searchRadius);
        for (int i = 0; i < hitColliders.Length; i++) {
            if (hitColliders[i].CompareTag("Enemy")) {
                Vector3 targetDirection = hitColliders[i].transform.position - spellTransform.position;
                float angle = Vector3.Angle(targetDirection, spellTransform.forward);

                // Half the cone is 65 degrees on each side, so an enemy at 70 degrees off forward
                // is skipped. The break keeps the first match in collider order, which is not
                // necessarily the closest.
                if (angle < fieldOfViewAngle * 0.5f) {
                    targetEnemy = hitColliders[i].transform;
                    targetFound = true;
                    break;
                }
            }
        }
    }

    public void throwSpell() {
        // The subclasses read this flag in Update to start moving the spell.
        isSpellThrown = true;
    }
}
