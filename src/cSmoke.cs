using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cSmoke : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(_start());
    }

    /// <summary>
    /// Removes the smoke seven seconds after it starts.
    /// </summary>
    private IEnumerator _start()
    {
        yield return new WaitForSeconds(7.0f);

        Destroy(gameObject);
    }
}
