// The lobby's Job page: cJobManager with its scroll view and the three cJob slots, named after
// cJobManager._eJobNumber (Part1..Part3), each with its cover, labels, progress, buttons (Part1Idle,
// Part1Start, Part1Stop, and the completion sign Part1Completion) and the three rooms that take the
// working mushrooms (Part1Room0..Part1Room2; the room count is the host's choice, the code takes
// any). The manager's popups: the card deck (one card per mushroom, JobHead..JobBoomerang, with
// the job's own mushroom marked), the stop question (StopJob, KeepJob) and the pay (JobPayOk).
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private const int JobRooms = 3;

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
                job._stateLabel = Scenes.Make<UILabel>(name + "Pay", t);
                job._LabelTime = Scenes.Make<UILabel>(name + "Time", t);
                job._progress = Scenes.Make<UISprite>(name + "Progress", t);
                job._idleButton = Scenes.Button(name + "Idle", t, job, "_Idle");
                job._startButton = Scenes.Button(name + "Start", t, job, "_StartWork");
                job._startButton.SetActive(false);
                job._stopButton = Scenes.Button(name + "Stop", t, job, "_StopWork");
                job._stopButton.SetActive(false);
                job._ObjectCompletion = Scenes.Button(name + "Completion", t, job, "_ImmedateCommit");
                job._ObjectCompletion.SetActive(false);
                for (int r = 0; r < JobRooms; r++)
                {
                    cJobRoom room = Scenes.Make<cJobRoom>(name + "Room" + r, t);
                    room.transform.localPosition = new Vector3((r - 1) * 160f, -120f);
                    room.gameObject.AddComponent<BoxCollider2D>();
                    room._job = job;
                    room._idx = r;
                    job._listRoom.Add(room);
                }
                job._BorderClose = Scenes.Make(name + "Closed", t);
            }
            jobs._popupCardDeck = Engine.Asset(PopupJobCardDeck).GetComponent<cPopupJobCardDeck>();
            jobs._popupStop = Engine.Asset(PopupJobStop);
            jobs._popupCompletion = Engine.Asset(PopupJobCompletion);
        }

        // The cards to choose from: every mushroom's card, as in the collection; the deck shows
        // only those in the card deck.
        private static GameObject PopupJobCardDeck()
        {
            cPopupJobCardDeck popup = Scenes.Make<cPopupJobCardDeck>("PopupJobCardDeck");
            popup._grid = Scenes.Make<UIGrid>("JobCards", popup.transform);
            for (int i = 0; i < 18; i++)
            {
                cMushRoom card = Card((_eMushRoomNUMBER)i, popup._grid.transform);
                card.name = "Job" + card.name;
                card._isJobDeck = true;
                card.gameObject.AddComponent<cJobDeck>();
            }
            popup._ShowObject = Scenes.Make("JobMushRoomMark", popup.transform);
            Scenes.Button("CloseDeck", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        // The stop question (its script is named after the farm, but it stops the job).
        private static GameObject PopupJobStop()
        {
            cPopupFarmWorkStop popup = Scenes.Make<cPopupFarmWorkStop>("PopupJobStop");
            Scenes.Button("StopJob", popup.transform, popup, "_Stop");
            Scenes.Button("KeepJob", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        private static GameObject PopupJobCompletion()
        {
            cPopupJobCompletion popup = Scenes.Make<cPopupJobCompletion>("PopupJobCompletion");
            popup._LabelGold = Scenes.Make<UILabel>("JobGold", popup.transform);
            popup._LabelForce = Scenes.Make<UILabel>("JobForce", popup.transform);
            popup._SpriteKind = Scenes.Make<UISprite>("JobSpore", popup.transform);
            Scenes.Button("JobPayOk", popup.transform, popup, "_Close");
            return popup.gameObject;
        }
    }
}
