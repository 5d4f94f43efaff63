// Stand-in for NGUI's UIDragScrollView: holds the scroll view that a drag on this object would move; no dragging.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
