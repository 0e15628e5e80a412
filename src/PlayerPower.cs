/*
 * Loads the fire and thunder spell prefabs from Resources once at construction and returns the
 * same loaded objects on every getter call, for callers to instantiate.
 */
using UnityEngine;

//manages the power spells

public class PlayerPower
{
    private GameObject fireSpell;
    private GameObject thunderSpell;

    //constructor
    public PlayerPower()
    {
        fireSpell = (GameObject)Resources.Load("Effects/FireBall");
        thunderSpell = (GameObject)Resources.Load("Effects/ThunderBall");
    }

    public GameObject getFireBallSpell()
    {
        return fireSpell;
    }

    public GameObject getThunderSpell()
    {
        return thunderSpell;
    }
}
