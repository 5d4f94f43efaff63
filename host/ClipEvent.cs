// Stand-in for an animation clip that plays each time its object comes alive and, at its end,
// fires its animation event: the named method of the scripts on the same object.
using System.Collections;
using UnityEngine;

namespace Host
{
    public class ClipEvent : MonoBehaviour
    {
        public float _length;
        public string _event;

        private void OnEnable()
        {
            StartCoroutine(_Play());
        }

        private IEnumerator _Play()
        {
            yield return new WaitForSeconds(_length);
            Engine.SendMessage(gameObject, _event);
        }
    }
}
