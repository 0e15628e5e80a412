/*
 * Tracks health as a count that hits lower and each regeneration call raises by one, up to the
 * starting total, and latches a death flag at zero or below.
 */
using UnityEngine;

//used to track the health of the player

public class PlayerHealth
{
    private int currentHealth;
    private int totalhealth;
    private bool isDead;

    //constructor
    public PlayerHealth(int totalhealth)
    {
        this.totalhealth = totalhealth;
        currentHealth = totalhealth;
        isDead = false;
    }

    public int getTotalHealth()
    {
        return totalhealth;
    }

    public int getCurrentHealth()
    {
        return currentHealth;
    }

    public void setCurrentHealth(int health)
    {
        // Only reduceHealth refreshes the death flag, so setting health here leaves the flag
        // unchanged.
        currentHealth = health;
    }

    public void reduceHealth(int healthDecrement)
    {
        // Hits landing at zero or below are ignored, so health can drop below zero by only one
        // hit, e.g. 3 minus 5 leaves -2 and sets death.
        if (currentHealth > 0)
        {
            currentHealth -= healthDecrement;
            isDead = checkDeathStatus();
        }

    }

    public void regenerateHealth()
    {
        if (currentHealth < totalhealth)
        {
            currentHealth++;
        }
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
