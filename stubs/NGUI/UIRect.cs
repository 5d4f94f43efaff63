// Stand-in for NGUI's UIRect: the base of widgets and panels; finds the UIRect above it in the tree.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>The nearest UIRect on a parent object, walking up the transform tree.</summary>
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect rect = t.GetComponent<UIRect>();
                if (rect != null) return rect;
            }
            return null;
        }
    }
}
