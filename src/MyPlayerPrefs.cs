/*
 * PlayerPrefs key names, kept in one place so saves and loads use the same keys.
 */
using UnityEngine;

public class MyPlayerPrefs {

	public static string levelsUnlocked ="LevelsUnlocked";
	public static string stars = "Stars";
	public static string coins = "Coins";
    public static string fourthPlaza = "fourthPlaza";
}
