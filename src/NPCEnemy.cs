/*
 * Base for hostile NPCs: a circling patrol, a chase toward the player, a vertical bob, and attacks
 * that damage the Player component. Patrol and chase stop once NPCHealth reports death.
 * setComponents must run before chasePlayer or navigate, since both read npcHealth, and getPlayer
 * must run before chasing or attacking.
 */
using UnityEngine;

public class NPCEnemy : NPC {

	protected EventHandler eventHandler;
	protected NPCHealth npcHealth;

	private float casualMoveSpeed;
	private float chaseMoveSpeed;
	private float turnSpeed;
	private float verticalSinFactor;

	private Vector3 turnAngle;

	private int attackDamage;
	protected float attackDuration;
	protected float attackTimeStamp;

	public virtual void getHit(int damage)
	{
	}

	public void setParameters(float casualSpeed, float chaseSpeed)
	{
		casualMoveSpeed = casualSpeed;
		chaseMoveSpeed = chaseSpeed;

		turnSpeed = 1.0f;
		turnAngle.Set (0.0f, 10.0f, 0.0f);
	}

	public void setComponents(int health)
	{
		eventHandler = GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ();
		npcHealth = new NPCHealth (health);
	}

	public void setAttackAttributes (int attackDamage, float attackInterval)
	{
		this.attackDamage = attackDamage;
		attackDuration = attackInterval;

		// Starts the attack clock now, so a check against attackTimeStamp plus attackDuration
		// waits a full interval before the first attack.
		attackTimeStamp = Time.time;
	}

	public void chasePlayer()
	{
		if (!npcHealth.getDeathStatus ()) {
			if (!NPCAnim.currentAnimationEquals ("IsLocomotion")) {
				NPCAnim.locomotionAnimation ();
			}
			UtilityFunctions.lookAtTarget (NPCTransform, playerTransform, turnSpeed);
			NPCRigidbody.MovePosition (NPCTransform.position + NPCTransform.forward * Time.deltaTime * chaseMoveSpeed);
		}
	}
		
	public override void navigate()
	{
		if (!npcHealth.getDeathStatus ()) {
			if (!NPCAnim.currentAnimationEquals ("IsLocomotion")) {
				NPCAnim.locomotionAnimation ();
			}
			NPCRigidbody.MovePosition (NPCTransform.position + NPCTransform.forward * Time.deltaTime * casualMoveSpeed);
			// The angle is Time.deltaTime, so the patrol turns about one degree per second
			// whatever turnSpeed is.
			NPCRigidbody.MoveRotation (NPCTransform.rotation * Quaternion.Euler (turnAngle.normalized * Time.deltaTime));
		}

	}

	public void verticalNavigation()
	{
		// chaseMoveSpeed acts as the amplitude and casualMoveSpeed as the frequency, applied per
		// call in local space. Example: casual 2 at 0.785 s gives sin(1.57), about 1, so the NPC
		// moves one full chaseMoveSpeed up.
		NPCTransform.Translate(0.0f, chaseMoveSpeed * Mathf.Sin(Time.time * casualMoveSpeed), 0.0f); 
	}

	public void deliverAttack(int playerHitTrigger)
	{
		playerObject.GetComponent<Player> ().GetHit (attackDamage, playerHitTrigger);
		NPCAnim.attackAnimation ();
	}
}
