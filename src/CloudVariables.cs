/*
 * Static money and bar-level arrays, created when this Unity component wakes.
 */
using UnityEngine;

public class CloudVariables : MonoBehaviour
{
    public enum _CloudVariablesKey
    {
        MONEY,
        BARINFO
    }
    public static _CloudVariablesKey _key;
    public static int[] _Money { get; set; }
    public static int[] _BarLevel { get; set; }

    private void Awake()
    {
        // Null until Awake runs; each Awake resets both to zeros.
        _Money = new int[3];
        _BarLevel = new int[6];
    }
}
