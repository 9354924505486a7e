/*
 * Applies a lion's hits to a prey animal and updates its health bar. On the first drop to zero it
 * runs the death sequence and destroys the animal's parent object after 3 seconds.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

using UnityEngine.UI;

public class EnemyHealthSystem : MonoBehaviour {


    public Canvas canvas;
    public Image healthBar;
    public float currentHealth;
    public float maxHealth;
    public float healthDicreaseRate;
    public ParticleEmitter bloodSplash;
    public ParticleEmitter bloodSplash1;
    public ParticleEmitter bloodSplash2;

    private float attackPower;

    private GamePlay gamePlay;
    private Lion lionControle;

    public float attackMove;

    private bool Dead;


    public IEnumerator attack()
    {

        // attackMove is read only after this delay, so if the lion leaves the trigger first, its
        // reset to 0 cancels the hit.
        yield return new WaitForSeconds(0.4f);
        Debug.Log(attackMove);

        if (attackMove == 1)
        {
            attackPower = healthDicreaseRate * 2;
            bloodSplash.emit = true;
            bloodSplash1.emit = true;

        }
        else if (attackMove == 2)
        {

            attackPower = healthDicreaseRate;
            bloodSplash.emit = true;
            bloodSplash1.emit = true;
        }
        else
        {
            attackPower = 0;
        }


        // Example: with maxHealth 100, rate 10 and move 1, a hit takes 20, leaving 80 and a bar at
        // 0.8. Health already at 0 or below is set to 0.
        currentHealth = (currentHealth > 0) ? currentHealth - attackPower : 0;
        healthBar.fillAmount = currentHealth / maxHealth;

        Debug.Log(currentHealth);


        yield return new WaitForSeconds(0.4f);
        bloodSplash.emit = false;
        bloodSplash1.emit = false;

        // Dead makes the death sequence run only once, even when later hits land before the object
        // is destroyed.
        if (currentHealth <= 0 && !Dead)
        {
            canvas.enabled = false;
            Dead = true;
            StartCoroutine(taskComplete());
            Destroy(transform.parent.gameObject, 3f);
        }
    }

    public IEnumerator taskComplete()
    {
        bloodSplash2.emit = true;
        transform.GetComponent<CapsuleCollider>().enabled = false;
        transform.GetComponentInParent<AIAnimal>().dead = true;

        Destroy(transform.GetComponentInParent<NavMeshAgent>());
        transform.GetComponentInParent<AIAnimal>().DeadAnimal();
        transform.GetComponentInParent<bl_MiniMapItem>().DestroyItem(true);


        gamePlay = (GamePlay)FindObjectOfType(typeof(GamePlay));
        // The 2-second wait keeps enemyDown inside the 3-second window before the parent is
        // destroyed.
        yield return new WaitForSeconds(2f);
        gamePlay.enemyDown();
        Debug.Log(transform.parent.name);
    }
}
