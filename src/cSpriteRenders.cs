/*
 * Holds a list of SpriteRenderer references assigned on the component.
 */
using System.Collections.Generic;
using UnityEngine;

public class cSpriteRenders : MonoBehaviour
{
    public List<SpriteRenderer> _render;
}
