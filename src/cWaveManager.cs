using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the stage script, spawns the bacteria through the pipes and counts them.
/// </summary>
public class cWaveManager : MonoBehaviour
{
    public List<GameObject> _Barterias = new List<GameObject>();
    public List<cPipe> _cPipe = new List<cPipe>();
    public List<cStageType> _stageList = new List<cStageType>();
    public int _stageIndex;
    public int _monsterLive;
    public int _killMonster;

    public void _AllDie()
    {
        throw new System.NotImplementedException();
    }

    public void _WhatStage(cStageType stage)
    {
        throw new System.NotImplementedException();
    }
}
