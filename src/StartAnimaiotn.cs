/*
 * Plays a named Animator state on start and, when Gun is assigned, hides it and shows it again 32
 * seconds later.
 */
using UnityEngine;

public class StartAnimaiotn : MonoBehaviour
{

    private Animator anim;
    public string anim_name;
    public GameObject Gun;

    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();

        anim.Play(anim_name);
        if (Gun != null)
        {
            Gun.SetActive(false);
            // Invoke finds gunshow by its name string, so renaming the method stops the gun from
            // reappearing.
            Invoke("gunshow", 32);
        }
    }

    void gunshow()
    {
        Gun.SetActive(true);
    }
}
