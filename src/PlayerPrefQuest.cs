/*
 * Holds one static counter, ClickButton, shared across the game.
 */
using UnityEngine;

public sealed class PlayerPrefQuest
{
   public  static int ClickButton;
}
