/*
 * Holds static values shared across scenes; GamePlayScript resets counter to zero at each level
 * start.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour
{
    public static int counter;
    public static bool soomlaInit = false;
}
