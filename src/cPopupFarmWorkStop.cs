/*
 * Buttons of the stop-work confirm popup. _Stop answers true so the job manager stops the
 * remembered job, and _Close answers false so the job keeps running. _StopJob pops the top popup
 * in both cases, and _Close pops once more if any popup remains.
 */
using UnityEngine;

public class cPopupFarmWorkStop : MonoBehaviour
{
    public void _Close()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._jobManager._StopJob(new cJobManager._JobStop(() => { return false; }));
        if (cPopupAndBackKey._GetInst()._stackObject.Count >= 1)
            Destroy(cPopupAndBackKey._GetInst()._stackObject.Pop());
    }
    public void _Stop()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        cManagerMainScene._GetInst()._jobManager._StopJob(new cJobManager._JobStop(() => { return true; }));
    }
}
