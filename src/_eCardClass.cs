/*
 * Declares three card class tiers, Normal, Rare and Unique, with ordinal values 0 to 2.
 */
using UnityEngine;

public enum _eCardClass
{
    Normal,
    Rare,
    Unique
}
