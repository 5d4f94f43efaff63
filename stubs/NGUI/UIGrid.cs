// Stand-in for NGUI's UIGrid: lists its children; the layout itself is not modelled.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public UIWidget.Pivot pivot = UIWidget.Pivot.Left;

    /// <summary>The children of the grid's object, in sibling order.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) list.Add(transform.GetChild(i));
        return list;
    }

    /// <summary>NGUI places the children in cells; positions are not modelled here, so nothing moves.</summary>
    public void Reposition()
    {
    }
}
