/*
 * Holds a bar number paired with an integer value, with no behaviour.
 */
using UnityEngine;

public class cBarInfoHandOver {
    public _eBarNUMBER _barnumber;
    public int _value;
}
