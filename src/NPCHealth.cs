/*
 * Tracks one NPC's health. reduceHealth subtracts damage and marks the NPC dead at zero or below;
 * for example, 100 minus 60 and then 40 ends at 0 and dead.
 */
using UnityEngine;

public class NPCHealth {

	private int totalHealth;
	private int currentHealth;

	private bool isDead;

	public NPCHealth(int totalHealth)
	{
		this.totalHealth = totalHealth;
		currentHealth = totalHealth;
		isDead = false;
	}

	public int getTotalHealth()
	{
		return totalHealth;
	}

	public int getCurrentHealth()
	{
		return currentHealth;
	}

	public void setCurrentHealth(int health)
	{
		// Leaves isDead as it is; only reduceHealth recomputes it.
		currentHealth = health;
	}

	public void reduceHealth(int healthDecrement)
	{
		currentHealth -= healthDecrement;

		isDead = checkDeathStatus ();
	}

	public bool getDeathStatus()
	{
		return isDead;
	}

	private bool checkDeathStatus()
	{
		if (currentHealth <= 0) 
		{
			return true;
		}

		return false;
	}
}
