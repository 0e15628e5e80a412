/*
 * Thunderball spell built on Spell. It works like the fireball but moves faster, at speed 25, and
 * deals 4 per hit. Awake loads its explosion prefab, initializes, plays the particles and searches
 * for a target. On touching an enemy it spawns the explosion and destroys itself.
 */
using UnityEngine;
using RenleRa.Json.Examples;

public class ThunderBallController : Spell {
    GameObject thunderBallExplosion;
	void Awake() {
        thunderBallExplosion = (GameObject)Resources.Load("Effects/ThunderBallExplosion");
        // This must run before Play and searchEnemy, because it caches spellParticles and
        // spellTransform.
        initializeParamters(25.0f);
        spellParticles.Play();
        searchEnemy();
	}

	void Update() {
        if (isSpellThrown) {
            projectile();
        }
	}

    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Enemy")) {
            obj.GetComponent<NPCEnemy>().getHit(4);
            Instantiate(thunderBallExplosion, transform.position, transform.rotation);
            Destroy(spellTransform.gameObject);
        }
    }
}
