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
                cJob job = Scenes.Make<cJob>(((cJobManager._eJobNumber)i).ToString(), jobs._scrollView.transform);
                Transform t = job.transform;
                t.localPosition = new Vector3(0f, -i * 400f);
                job._number = (cJobManager._eJobNumber)i;
                job._BorderClose = Scenes.Make("Closed", t);
                job._stateLabel = Scenes.Make<UILabel>("Pay", t);
                job._LabelTime = Scenes.Make<UILabel>("Time", t);
                job._progress = Scenes.Make<UISprite>("Progress", t);
                job._idleButton = Scenes.Make("Idle", t);
                job._startButton = Scenes.Make("Start", t);
                job._startButton.SetActive(false);
                job._stopButton = Scenes.Make("Stop", t);
                job._stopButton.SetActive(false);
                job._ObjectCompletion = Scenes.Make("Completion", t);
                job._ObjectCompletion.SetActive(false);
            }
        }
    }
}
