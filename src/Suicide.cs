/*
 * Each frame, checks the distance to Target. Within 30 units it sets animator layer 1 to weight
 * 0.3 and, the first time only, shows extra text through ExtraItemADs on the GP_Manager object.
 * Within 3 units it calls Attack, which passes its position to GP_manager.Timeover, and then
 * deactivates itself.
 */
using UnityEngine;

public class Suicide : MonoBehaviour {

    public Transform Target;
    private Animator anim;
    public ExplosiveObject exp_obj;
    void Start()
    {
        anim = this.GetComponent<Animator>();
        is_suiciderNearbyShow = false;
    }

    /// <summary>
    /// Set only by Attack when GP_manager is found; once true, Update does nothing.
    /// </summary>
    bool isDead;
    bool is_suiciderNearbyShow;
    float playerDistance;

   

    void Update()
    {
        if (isDead)
        { return; }

        playerDistance = Vector3.Distance(Target.transform.position, transform.position);

        if (playerDistance < 30f)
        {

            anim.SetLayerWeight(1, 0.3f);

            // The layer weight is set every frame in range, but this flag lets the extra text show
            // only once.
            if(!is_suiciderNearbyShow)
            {
                is_suiciderNearbyShow = true;

                if(GameObject.Find("GP_Manager").GetComponent<ExtraItemADs>())
                {
                  GameObject.Find("GP_Manager").GetComponent<ExtraItemADs>().ExtraTextShow_in();
                }
            }
        }

        // Any distance under 3 has already passed the 30-unit check in the same frame.
        if (playerDistance < 3f)
        {
            Attack();
            // Deactivates even when Attack found no GP_manager and left isDead false.
            this.gameObject.SetActive(false);
        }
    }

    public void Attack()
    {

        if(GameObject.Find("GP_Manager").GetComponent<GP_manager>())
        {
          GameObject.Find("GP_Manager").GetComponent<GP_manager>().Timeover(this.transform.position);
            isDead = true;
        }

    }
}
