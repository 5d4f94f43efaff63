// The lobby's Job page: cJobManager with its scroll view and the three cJob slots, named after
// cJobManager._eJobNumber (Part1..Part3), each with its cover, labels, progress and buttons. The
// rooms that take the working mushrooms are not placed yet.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static void PlaceJob(cManagerMainScene main, Transform page)
        {
            cJobManager jobs = Scenes.Make<cJobManager>("JobManager", page);
            main._jobManager = jobs;
            jobs._scrollView = Scenes.Make<UIScrollView>("JobView", jobs.transform);
            jobs._scrollView.gameObject.AddComponent<UIPanel>();
            for (int i = 0; i < 3; i++)
            {
                string name = ((cJobManager._eJobNumber)i).ToString();
                cJob job = Scenes.Make<cJob>(name, jobs._scrollView.transform);
                Transform t = job.transform;
                t.localPosition = new Vector3(0f, -i * 400f);
                job._number = (cJobManager._eJobNumber)i;
                job._BorderClose = Scenes.Make(name + "Closed", t);
                job._stateLabel = Scenes.Make<UILabel>(name + "Pay", t);
                job._LabelTime = Scenes.Make<UILabel>(name + "Time", t);
                job._progress = Scenes.Make<UISprite>(name + "Progress", t);
                job._idleButton = Scenes.Make(name + "Idle", t);
                job._startButton = Scenes.Make(name + "Start", t);
                job._startButton.SetActive(false);
                job._stopButton = Scenes.Make(name + "Stop", t);
                job._stopButton.SetActive(false);
                job._ObjectCompletion = Scenes.Make(name + "Completion", t);
                job._ObjectCompletion.SetActive(false);
            }
        }
    }
}
