using UnityEngine;

/// <summary>The calls the first-person kit makes into the game, which the host makes here in its
/// place.</summary>
public static class Kit
{
    /// <summary>An enemy dies: the kit raises PlayerPref.KillEnemy and tells the manager and the
    /// hostage.</summary>
    public static void KillEnemy(GameObject enemy)
    {
        enemy.GetComponent<CharacterDamage>().hitPoints = 0;
        enemy.SetActive(false);
        PlayerPref.KillEnemy++;
        Scenes.Manager.KillEnemy();
        var hostage = Object.FindObjectOfType<Hostage>();
        if (hostage) hostage.Rescue_hostage();
    }
}
