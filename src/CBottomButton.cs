using UnityEngine;

/// <summary>
/// Holds no behaviour; only its component is attached.
/// </summary>
public class cBottomButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
