// Stand-in for the animation of the stage's start UI (cGameStart): the "_Start" clip (ready, set,
// go) ends with the event cGameStart._GameStart; the "_Continue" clip calls _ContinueAniEvent and
// then _GameStart. Its time runs in game time.
using UnityEngine;

namespace Host
{
    public class StartClip : MonoBehaviour
    {
        public float _length = 1.5f;
        private int _played;
        private string _clip;
        private float _time;

        private void Update()
        {
            Animator animator = GetComponent<Animator>();
            if (animator.triggers.Count > _played)
            {
                _played = animator.triggers.Count;
                _clip = animator.triggers[_played - 1];
                _time = 0f;
            }
            if (_clip == null) return;
            _time += Time.deltaTime;
            if (_time < _length) return;
            cGameStart start = GetComponent<cGameStart>();
            if (_clip == "_Continue") start._ContinueAniEvent();
            _clip = null;
            start._GameStart();
        }
    }
}
