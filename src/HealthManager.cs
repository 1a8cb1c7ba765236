/*
 * Tracks hit points for one character, shows them as a fill bar, and handles hits and death. Each
 * hit spawns the spoil_pref prefab, and reaching zero health runs die() and tells LevelConroller2
 * through EnemyDead(). The death path plays a "dead" animation when one exists, shows the fail
 * dialog for the object tagged "Player", and destroys objects whose isPlayer is false after four
 * seconds. LateUpdate fades a damage overlay in while applyingDamage and damageDelay are both
 * true, and delayed_Damage switches damageDelay in two-second cycles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour
{
    public float totalHealth;
    /// <summary>
    /// Set from totalHealth in Awake and used as the denominator in UpdateHealth.
    /// </summary>
    private float maxHealth;
    public Image HealthFiller;
    public AudioClip dieSound;
    public bool once;
    public bool explosionDamageOnce;
    public bool applyingDamage;
    public bool damageDelay;

    public bool isPlayer;
    public bool isDead;
    public bool onceDead;
    public bool onceFail;
    public GameObject damageImage;

    public Transform spoilPosition;
    public GameObject spoil_pref;

    public GameObject player;
    bool oneLoop;

    void Awake()
    {
        // Runs before any damage, so the fill ratio is measured against the starting health set in
        // the Inspector.
        maxHealth = totalHealth;
    }

    void LateUpdate()
    {

        if (damageImage != null && applyingDamage && damageDelay)
        {
            // Raises only the alpha by 0.001 each frame, so going from 0 to fully opaque takes
            // 1000 frames.
            damageImage.GetComponent<Image>().color = new Color(damageImage.GetComponent<Image>().color.r, damageImage.GetComponent<Image>().color.g, damageImage.GetComponent<Image>().color.b, damageImage.GetComponent<Image>().color.a + .001f);

        }

        else if (damageImage != null && !applyingDamage && !damageDelay)
        {
            StopCoroutine("delayed_Damage");
            // Resets alpha to zero so the next time the overlay is shown it starts transparent and
            // fades in again.
            damageImage.GetComponent<Image>().color = new Color(damageImage.GetComponent<Image>().color.r, damageImage.GetComponent<Image>().color.g, damageImage.GetComponent<Image>().color.b, 0);
            damageImage.SetActive(false);
        }

     
}

    IEnumerator delayed_Damage()
    {
        if (applyingDamage)
        {
           
            // While damage is being applied, damageDelay stays true for 2 seconds, then drops and
            // a new cycle starts, which re-checks applyingDamage.
            damageDelay = true;
            yield return new WaitForSeconds(2f);
            damageDelay = false;
            StartCoroutine(delayed_Damage());
        }

        else
        {
            damageDelay = false;
            yield return new WaitForSeconds(.01f);

        }



    }

    
    public void UpdateHealth()
    {
        // For example, 30 of 120 health gives a fill of 0.25.
        HealthFiller.fillAmount = totalHealth / maxHealth;

    }

    public void applyDamage(float damageAmount)
    {
        // Health is only reduced while positive, but one hit can push it below zero, for example
        // 10 - 25 = -15.
        if (totalHealth > 0)
        {
            totalHealth -= damageAmount;
            Instantiate(spoil_pref, spoilPosition.position, Quaternion.identity);
            gameObject.GetComponent<EnemyShooting_AI>().petroling = true;
        }

        if (totalHealth <= 0)
        {


            // onceDead makes sure die and EnemyDead run a single time, even if more hits land
            // before the object is destroyed.
            if (!onceDead)
            {
                onceDead = true;
                die();

                FindObjectOfType<LevelConroller2>().EnemyDead();
                GetComponent<AudioSource>().Stop();
            }
     
            }
           
        }
    


    void die()
    {


        if (GetComponent<Animation>() != null && !GetComponent<Animation>().IsPlaying("dead"))
        {
            GetComponent<Animation>().Play("dead");

            // A "Player" object whose dead animation starts shows the fail dialog here; onceFail
            // stops the later check from starting it a second time.
            if (gameObject.CompareTag("Player") && !onceFail)
            {
                onceFail = true;
                isDead = true;
                StartCoroutine(ShowLevelfailDialog());
            }
            if (!gameObject.CompareTag("Player"))
            {
                isDead = true;
            }
        }
        // Covers a "Player" object with no Animation, or one whose dead clip is already playing.
        if (gameObject.CompareTag("Player") && !onceFail)
        {
            onceFail = true;
            isDead = true;
            StartCoroutine(ShowLevelfailDialog());
        }
        StartCoroutine(delayedDestroy());

    }

    IEnumerator ShowLevelfailDialog()
    {
        yield return new WaitForSeconds(1f);
        FindObjectOfType<LevelConroller2>().showLevelFail();
    }
    public void explosionDamage(float damageAmount)
    {

        if (!explosionDamageOnce)
        {
            explosionDamageOnce = true;
            this.applyDamage(damageAmount);
            // Clears the gate after 3 seconds, so explosion hits during that window are ignored.
            StartCoroutine(delayedExplosion_Disabler());

        }

    }

    IEnumerator delayedExplosion_Disabler()
    {

        yield return new WaitForSeconds(3f);
        explosionDamageOnce = false;

    }


    IEnumerator delayedDestroy()
    {
        yield return new WaitForSeconds(4f);
        // The object flagged as player stays in the scene after death.
        if (!isPlayer)
        {
            applyingDamage = false;
            Destroy(gameObject);
        }

    }

}
