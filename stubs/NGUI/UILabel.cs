// Stand-in for NGUI's UILabel: holds its text; no rendering.
using UnityEngine;

public class UILabel : UIWidget
{
    private string _text = "";

    /// <summary>Null is kept as an empty text, as NGUI does.</summary>
    public string text
    {
        get { return _text; }
        set { _text = value ?? ""; }
    }
}
