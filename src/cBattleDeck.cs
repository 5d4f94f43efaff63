/*
 * Holds one battle deck slot's rotation tween, index and mushroom.
 */
using UnityEngine;

public class cBattleDeck : MonoBehaviour
{
    public TweenRotation _tweenRotation;
    public int _idx;//덱의 자릿수
    public cMushRoom _base;
}
