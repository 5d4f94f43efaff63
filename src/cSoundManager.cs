/*
 * Holds the game's sound clips and its one-shot audio source, and on Start picks background music
 * for the loaded scene from cRoot. Ball and defence games use their own entries of _BGM, and other
 * scenes go by the prefix of the stage name before its first underscore.
 */
using UnityEngine;
					
public class cSoundManager : MonoBehaviour {

	public AudioClip[] _bacInPipeOut = new AudioClip[4];
	public AudioClip _pipeStart;
	public AudioClip _Bac_Coll;
	public AudioClip _Bac_Recovery;
	public AudioClip _Bac_Poision;
	public AudioClip _Bac_Fire;

	public AudioClip[] _dieClip = new AudioClip[2];

	public AudioClip _GameMushin;
	public AudioClip[] _BGM = new AudioClip[3];
	public AudioSource	_bgmSource;
	public AudioClip	_BacCoin;
	public AudioClip	_GameMushSet_UI;

	public AudioClip	_GameClear;
	public AudioClip	_GameFail;
	public AudioClip	_GameRSG;
	public AudioClip	_GameClearBoom;
	public AudioClip	_GameDeath;
	public AudioClip	_UI_rubyget;
	public AudioClip	_OkButton;
	AudioSource	_sound;

	void Start()
	{
		_sound = this.GetComponent<AudioSource>();
		switch(cRoot._GetInst()._loadScene)
		{
		case _eGameRule.BallGame: 
			_bgmSource.clip = _BGM[3];
			_bgmSource.Play();
			break;
		case _eGameRule.Defence:
			_bgmSource.clip = _BGM[4];
			_bgmSource.Play();
			break;
		default:
			string[] split = cRoot._GetInst()._stageName.Split('_');
			// A name such as "2_5" gives "2" and _BGM[1]; a prefix other than 1, 2 or 3 leaves the
			// music source untouched.
			switch(split[0])
			{
			case "1":
				_bgmSource.clip = _BGM[0];
				_bgmSource.Play();
				break;
			case "2":
				_bgmSource.clip = _BGM[1];
				_bgmSource.Play();
				break;
			case "3":
				_bgmSource.clip = _BGM[2];
				_bgmSource.Play();
				break;
			}
			break;
		}
	}
	public AudioClip _BacInPipeOut()
	{
		// The integer Range excludes its maximum, so this returns one of the first four clips.
		return _bacInPipeOut[Random.Range(0,4)];
	}
	public AudioClip _Bac_DeathRandom()
	{
		return _dieClip[Random.Range(0,2)];
	}
	public void _PlaySoundGameMushSet()
	{
		_sound.PlayOneShot(_GameMushSet_UI);
	}
	public AudioSource _GetSound()
	{
		return _sound;
	}
}
