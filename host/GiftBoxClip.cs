// Stand-in for the farm gift box's animator controller: each "_Open" trigger plays the box's
// opening clip, which turns the reveal's sprite animation back on after the clip's length.
using System.Collections;
using UnityEngine;

namespace Host
{
    public class GiftBoxClip : MonoBehaviour
    {
        public GameObject _opening;
        public float _length = 0.2f;
        private int _seen;

        private void Update()
        {
            Animator box = GetComponent<Animator>();
            for (; _seen < box.triggers.Count; _seen++)
            {
                if (box.triggers[_seen] == "_Open") StartCoroutine(_Play());
            }
        }

        private IEnumerator _Play()
        {
            yield return new WaitForSeconds(_length);
            _opening.SetActive(true);
        }
    }
}
