// Stand-in for NGUI's UICamera: the UI event camera of the scene; no input handling or raycasts.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum EventType
    {
        UI_3D,
        UI_2D,
        World_3D,
        World_2D,
    }

    public EventType eventType = EventType.UI_3D;

    /// <summary>The UICamera of the active scene objects, or null.</summary>
    public static UICamera eventHandler
    {
        get { return FindObjectOfType(typeof(UICamera)) as UICamera; }
    }

    /// <summary>The Camera on the event handler's object, or null.</summary>
    public static Camera mainCamera
    {
        get
        {
            UICamera handler = eventHandler;
            return handler != null ? handler.GetComponent<Camera>() : null;
        }
    }

    /// <summary>Whether UI lies under the screen point: never here, as no UI is drawn.</summary>
    public static bool Raycast(Vector3 inPos)
    {
        return false;
    }
}
