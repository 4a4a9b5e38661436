// Stand-in for the first-person shooter kit the game plays through: only the members the game's
// scripts read. Where the kit would call into the game (an enemy's death, a shot at a computer, a
// headshot, a thrown grenade), the example and the tests make that call, as the kit would.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public float maxHitPoints = 100f;
    public WeaponEffects WeaponEffectsComponent;

    public void HealPlayer(float healAmt)
    {
        hitPoints = Mathf.Min(hitPoints + healAmt, maxHitPoints);
        ShowHealth();
    }

    public void ApplyDamage(float damage, Transform attacker, bool isExplosion)
    {
        hitPoints = Mathf.Max(hitPoints - damage, 0f);
        ShowHealth();
    }

    // The kit hands each new value to the game's HUD, which keeps PlayerPref.Health.
    void ShowHealth()
    {
        GameObject.Find("GP_Manager").GetComponent<GP_manager>().Health(hitPoints);
    }
}

public class WeaponEffects : MonoBehaviour
{
    public void ExplosionEffect(Vector3 position)
    {
        new GameObject("Explosion").transform.position = position;
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;

    void Start()
    {
        PlayerPref.CurrentGun = weaponOrder[PlayerPref.CurrentGunIndex];
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public int maxAmmo;
    public int bulletsLeft;
}

public class CameraControl : MonoBehaviour
{
    public GameObject playerObj;
    public GameObject weaponObj;
}

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100f;
}

public class ExplosiveObject : MonoBehaviour { }
