using UnityEngine;

//스크롤 뷰 이동 확장 함수
public static class cScrollViewExtension
{
    // Moves the view back to its start (no clip offset) and then by the offset, so the offset is
    // taken from the start: Vector2.zero shows the start of the view.
    public static void _MoveRelative(this UIScrollView scrollView, Vector3 relative)
    {
        scrollView.MoveRelative(scrollView.panel.clipOffset);
        scrollView.MoveRelative(relative);
    }
}
