/*
 * Fireball spell built on Spell. Awake loads the explosion prefab, sets a projectile speed of 15,
 * starts the particles and looks once for a target. The ball only moves after throwSpell, and on
 * touching an enemy it deals 2, spawns the explosion and removes itself.
 */
using UnityEngine;
using RenleRa.Json.Examples;
public class FireBallController : Spell {
    GameObject fireBallExplosion;
	void Awake() {
        fireBallExplosion = (GameObject)Resources.Load("Effects/FireBallExplosion");
        // This must run before the next two lines, because it caches spellParticles and
        // spellTransform, which Play and searchEnemy use.
        initializeParamters(15.0f);
        spellParticles.Play();
        searchEnemy();
	}

	void Update() {
        // isSpellThrown stays false until Spell.throwSpell is called.
        if (isSpellThrown) {
            projectile();
        }
	}

    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Enemy")) {
            obj.GetComponent<NPCEnemy>().getHit(2);
            Instantiate(fireBallExplosion, transform.position, transform.rotation);
            Destroy(spellTransform.gameObject);
        }
    }
}
