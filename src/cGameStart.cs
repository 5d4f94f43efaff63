/*
 * Start panel: _Init caches the AudioSource and the Animator that _SetAni needs. _GameStart starts
 * whichever game singleton it finds first (main, then ball, then defence) before hiding the panel.
 */
using UnityEngine;

public class cGameStart : MonoBehaviour {

    private AudioSource _sound;
    private Animator _animator;
    public void _Init()
    {
        _sound = GetComponent<AudioSource>();
        _animator = GetComponent<Animator>();
    }
    public void _SetAni(string triggerstr)
    {
        _animator.SetTrigger(triggerstr);
    }
    public void _GameStart()
    {
        if (cMainGame._GetInst() != null)
        {
            cMainGame._GetInst()._Start = true;
        }
        else if (cBallGame._GetInst() != null)
        {
            cBallGame._GetInst()._GameStart = true;
            cBallGame._GetInst()._StartGame();
        }
        else if(cDefenceGame._GetInst() != null)
        {
            cDefenceGame._GetInst()._Start();
        }
        gameObject.SetActive(false);
      
    }

    /// <summary>
    /// Reruns the current stage of the wave manager, read at _stageIndex, and reactivates the wave
    /// manager; this needs a main game.
    /// </summary>
    public void _ContinueAniEvent()
    {
        cMainGame._GetInst()._waveManager._WhatStage(cMainGame._GetInst()._waveManager._stageList[cMainGame._GetInst()._waveManager._stageIndex]);
        cMainGame._GetInst()._waveManager.gameObject.SetActive(true);
    }

    public void _DefenceStart()
    {
        // Unlike _GameStart, this leaves the panel visible when there is no defence game.
        if (cDefenceGame._GetInst() != null)
        {
            cDefenceGame._GetInst()._Start();
            gameObject.SetActive(false);
        }
    }

    public void _Sound()
    {
       
    }
    public void _TouchStart()
    {

    }

}
