/*
 * Static level number that levelSelection writes before loading the gameplay scene.
 */
using UnityEngine;

public class MyGameConstants
{
    public static int currentLevel = 0;
}
