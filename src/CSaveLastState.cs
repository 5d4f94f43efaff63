/*
 * Puts the stage map on its last open stage when the scene starts. Start walks every chapter's
 * child stages, gives each its 1-based chapter and stage numbers, and keeps the zero-based indices
 * of the last one that reports open. It then scrolls the map, places the house and map effect over
 * that stage, and stores the stage's position in _OldPos. LateUpdate compares _OldPos with the
 * scrolled clip offset each frame to choose the arrow sprite, and _ButtonPositionBack scrolls back
 * to the same stage.
 */
using UnityEngine;

public class cSaveLastState : MonoBehaviour
{
    //ManagerChapter 의 자식 오브젝트인 ManageChapterN 을 저장하는 Transform
    public Transform[] _Chapters;
    public GameObject _ObjHouse;
    public GameObject _ObjHouse2;
    /// <summary>
    /// Index 0 is shown while the arrow's scrolled height is at or above the stage's height, index
    /// 1 otherwise.
    /// </summary>
    public Sprite[] _arrows;
    public UI2DSprite _arrowSprite;
    public UIScrollView _stageview;
    public GameObject _ObjMapEffect;

    //초기 상태 는 1 로 초기화. 마지막 스테이지를 추적하기 위한 변수.
    int _chapter = 1;
    int _stage = 1;
    /// <summary>
    /// Content-space position of the last open stage, set at the end of Start and read by the arrow
    /// check.
    /// </summary>
    Vector2 _OldPos = Vector2.zero;

	void Start ()
    {

        //반복문 처리로 마지막 스테이지의 위치 값을 _stageview 의 clipOffset 에 넣어주게 된다.
        for (int i = 0; i < this._Chapters.Length; i++)
        {
            // Child order within a chapter is taken as stage order, so a later open stage
            // overwrites an earlier one; if none reports open, both indices keep their starting
            // value of 1.
            for (int j = 0; j < this._Chapters[i].childCount; j++)
            {
                //Stage 에게 챕터와 스테이지의 정보를 넣어주는 역할
                this._Chapters[i].GetChild(j).GetComponent<cStage>()._Initialization(i + 1, j + 1);

                //그 해당하는 스테이지의 오픈 여부를 물어보는 함수
                if (this._Chapters[i].GetChild(j).GetComponent<cStage>()._GetOpen())
                {
                    //오픈되어있는 스테이지라면 인덱스를 저장
                    this._chapter = i;
                    // Stored zero-based, while _Initialization above got i + 1 and j + 1; for
                    // example, chapter 2 stage 5 is stored as 1 and 4.
                    this._stage = j;
                }

            }
        }

        //마지막 스테이지일 때는 집과 맵 이펙트를 고정된 위치로 처리
        if ((cRoot._GetInst()._chapter == 3 && cRoot._GetInst()._stage == 30) ||
            (_chapter == 2 && _stage == 29) )        
        {
            // Moving by the negated y of chapter plus stage brings that stage to the view's
            // origin; the house and effect then get fixed positions rather than ones taken from
            // the stage.
            base.GetComponent<UIScrollView>().MoveRelative(new Vector2(0, ((_Chapters[_chapter].transform.localPosition.y +
                                   _Chapters[_chapter].GetChild(_stage).transform.localPosition.y)) * -1));
            _ObjHouse.transform.localPosition = new Vector3(0, -(21050));
            _ObjMapEffect.transform.localPosition = new Vector3(0, -(21072));
        }
        else
        {
            // With only the first stage open, that stage is the one flagged by _NewOpenStage and
            // marked by the house and effect.
            if (_chapter == 0 && _stage == 0)
            {
                _ObjHouse.transform.localPosition = (_Chapters[0].transform.localPosition + _Chapters[0].GetChild(0).transform.localPosition) + new Vector3(0, 52);
                _ObjMapEffect.transform.localPosition = (_Chapters[0].transform.localPosition + _Chapters[0].GetChild(0).transform.localPosition) + new Vector3(0, 30);
                this._Chapters[0].GetChild(0).GetComponent<cStage>()._NewOpenStage();
            }
            else
            {
                this._Chapters[this._chapter].GetChild(this._stage).GetComponent<cStage>()._NewOpenStage();
            }


            // If cRoot's stage differs from the last open indices, the view scrolls to cRoot's
            // stage read as 1-based (chapter - 1, stage - 1), or to the last open stage when cRoot
            // holds 0 and 0; if they match, cRoot's values are used directly as indices.
            if (cRoot._GetInst()._chapter != _chapter || cRoot._GetInst()._stage != _stage)
            {
                if (cRoot._GetInst()._chapter == 0 && cRoot._GetInst()._stage == 0)
                {
                    base.GetComponent<UIScrollView>().MoveRelative(new Vector2(0, ((_Chapters[_chapter].transform.localPosition.y +
                                    _Chapters[_chapter].GetChild(_stage).transform.localPosition.y)) * -1));
                }
                else
                {
                    base.GetComponent<UIScrollView>().MoveRelative(new Vector2(0, ((_Chapters[cRoot._GetInst()._chapter - 1].transform.localPosition.y +
                                    _Chapters[cRoot._GetInst()._chapter - 1].GetChild(cRoot._GetInst()._stage - 1).transform.localPosition.y)) * -1));
                }
            }
            else
            {
                base.GetComponent<UIScrollView>().MoveRelative(new Vector2(0, ((_Chapters[cRoot._GetInst()._chapter].transform.localPosition.y +
                                _Chapters[cRoot._GetInst()._chapter].GetChild(cRoot._GetInst()._stage).transform.localPosition.y)) * -1));
            }

            // The house sits 52 units and the effect 30 units above the last open stage.
            _ObjHouse.transform.localPosition = (_Chapters[_chapter].transform.localPosition + _Chapters[_chapter].GetChild(_stage).transform.localPosition) + new Vector3(0, 52);
            _ObjMapEffect.transform.localPosition = (_Chapters[_chapter].transform.localPosition + _Chapters[_chapter].GetChild(_stage).transform.localPosition) + new Vector3(0, 30);
        }

        this._OldPos = _Chapters[_chapter].transform.localPosition + _Chapters[_chapter].GetChild(_stage).transform.localPosition;

        this._ObjHouse.SetActive(true);
        // Random.Range with int arguments excludes the upper bound, so each animator gets 0, 1 or
        // 2.
        this._ObjHouse.GetComponent<Animator>().SetInteger("_random", Random.Range(0, 3));
        this._ObjHouse2.GetComponent<Animator>().SetInteger("_random", Random.Range(0, 3));
        this._ObjMapEffect.SetActive(true);

        // This is the first arrow choice; LateUpdate repeats it so the arrow follows the scroll.
        if (this._stageview.panel.clipOffset.y + this._arrowSprite.transform.localPosition.y >= this._OldPos.y)
        {
            this._arrowSprite.sprite2D = this._arrows[0];
        }
        else
        {
            this._arrowSprite.sprite2D = this._arrows[1];
        }
	}

    /// <summary>
    /// Runs after every Update of the frame, so the comparison uses that frame's clip offset.
    /// </summary>
    void LateUpdate()
    {
        if (this._stageview.panel.clipOffset.y + this._arrowSprite.transform.localPosition.y >= this._OldPos.y)
        {
            this._arrowSprite.sprite2D = this._arrows[0];
        }
        else
        {
            this._arrowSprite.sprite2D = this._arrows[1];
        }
    }

    /// <summary>
    /// Uses the same negated offset as Start to return to the last open stage found there.
    /// </summary>
    public void _ButtonPositionBack()
    {
        cManagerMainScene._GetInst()._GetAudioSource().PlayOneShot(cManagerMainScene._GetInst()._OkButton);
        base.GetComponent<UIScrollView>()._MoveRelative(new Vector2(0, ((_Chapters[_chapter].transform.localPosition.y +
                                   _Chapters[_chapter].GetChild(_stage).transform.localPosition.y)) * -1));
    }
}
