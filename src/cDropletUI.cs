/*
 * Writes an integer count onto the assigned UILabel.
 */
using UnityEngine;

public class cDropletUI : MonoBehaviour
{
    public UILabel _labelcount;

    public void _SetCount(int count)
    {
        _labelcount.text = count.ToString();
    }
}
