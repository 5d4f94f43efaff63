using UnityEngine;

/// <summary>
/// Pool of the cannonballs that carry cSkill13.
/// </summary>
public class cSkill13Manager : MonoBehaviour
{
    public static cSkill13Manager _GetInst()
    {
        if (_inst == null)
        {
            _inst = FindObjectOfType(typeof(cSkill13Manager)) as cSkill13Manager;
        }
        return _inst;
    }

    public GameObject _Get13SkillObject()
    {
        throw new System.NotImplementedException();
    }

    private static cSkill13Manager _inst = null;
}
