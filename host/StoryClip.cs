// Stand-in for the intro's animation clip: each tap on the story plays its next step, whose
// animation event shows the next line (cIntro._ChangeLabel); after the eighth line it ends the
// story (cIntro._ChangeScene).
using UnityEngine;

namespace Host
{
    public class StoryClip : MonoBehaviour
    {
        public cIntro _intro;
        private int _step;

        private void Start()
        {
            _intro._ChangeLabel();
        }

        private void OnClick()
        {
            _step++;
            if (_step < 8) _intro._ChangeLabel();
            else if (_step == 8) _intro._ChangeScene();
        }
    }
}
