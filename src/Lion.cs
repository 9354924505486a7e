/*
 * Lets the lion damage a deer or cow it touches while an attack clip plays. It records the
 * target's EnemyHealthSystem, copies attackMode into attackMove and runs the target's attack
 * coroutine on this component; leaving the target resets attackMove to 0.
 */
using UnityEngine;

public class Lion : MonoBehaviour {

    public float attackMode;

    /// <summary>
    /// Holds only the last target entered, and any deer or cow leaving clears it.
    /// </summary>
    private EnemyHealthSystem healthSystem;

    // Use this for initialization
    void Start () {
        // With 0 a hit deals no damage; 1 doubles healthDicreaseRate and 2 applies it once.
        attackMode = 0;
	}

    private void OnTriggerEnter(Collider collider)
    {

        if (collider.gameObject.tag == "deer")
        {
            healthSystem = collider.gameObject.GetComponent<EnemyHealthSystem>();

            // A touch outside dino_attack or Lion_Attack stores the target but deals no damage.
            if (transform.GetComponentInChildren<Animation>().IsPlaying("dino_attack") || transform.GetComponentInChildren<Animation>().IsPlaying("Lion_Attack"))
            {

                attack();
            }

        }
        if (collider.gameObject.tag == "cow")
        {
            healthSystem = collider.gameObject.GetComponent<EnemyHealthSystem>();

            if (transform.GetComponentInChildren<Animation>().IsPlaying("dino_attack") || transform.GetComponentInChildren<Animation>().IsPlaying("Lion_Attack"))
            {

                attack();
            }

        }

    }

    private void OnTriggerExit(Collider collider)
    {

        if (collider.gameObject.tag == "deer")
        {
            Debug.Log(collider.gameObject.name);

            if (healthSystem == null)
                return;

            healthSystem.attackMove = 0;
            healthSystem = null;
        }
        if (collider.gameObject.tag == "cow")
        {
            Debug.Log(collider.gameObject.name);

            if (healthSystem == null)
                return;

            healthSystem.attackMove = 0;
            healthSystem = null;
        }
    }

    public void attack()
    {
        Debug.Log(attackMode);
        // Unity's object test is false for null and for a destroyed component.
        if (healthSystem)
        {
            healthSystem.attackMove = attackMode;
            StartCoroutine(healthSystem.attack());

        }
    }

}
