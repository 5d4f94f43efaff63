// Stand-in for NGUI's UIAtlas: a sprite atlas asset, here only a reference that sprites hold.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
