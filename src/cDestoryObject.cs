/*
 * Acts as a trigger zone that removes what enters it and settles the outcome. A monster on
 * Ground_MonsterLayer is sorted by its eBarteriaNUMBER. A coin pays its gold and is reset. Any
 * other kind changes the player's life and progression by its _Damager: gift, life and rich kinds
 * play their own sound and effect, and the rest spray a splat on screen. Plain objects are
 * switched off, and a bomb owned by a head coin is handed back to it first.
 */
using UnityEngine;
using System.Collections;

public class cDestoryObject : MonoBehaviour
{
	AudioSource _sound;
	/// <summary>
	/// Indexed up to 5 below, so it must hold at least six clips: 0 to 2 for random hits, 3 for
	/// life, 4 for gift and 5 for coin.
	/// </summary>
	public AudioClip[] _clip;
    void Start()
    {
		_sound = GetComponent<AudioSource>();
    }

	void	_SprayOnTheScreen()
	{
		GameObject splat = null;
		// The integer Range excludes its maximum, so this picks 0 or 1 with equal odds.
		switch(Random.Range(0,2))
		{
			case 0:
				splat = cObjectPool.SharedInstance.GetPooledObject("PlayerDamager1");
				break;
			case 1:
				splat = cObjectPool.SharedInstance.GetPooledObject("PlayerDamager2");
				break;
		}
		if(splat != null)
		{
			// Viewport values from 0.2 to 0.8 keep the splat inside the middle 60% of the screen,
			// and the next line forces its z to 0.
			splat.transform.localPosition  = Camera.main.ViewportToWorldPoint(new Vector2(Random.Range(0.2f,0.8f),Random.Range(0.2f,0.8f)));
			splat.transform.localPosition = new Vector3(splat.transform.localPosition.x,splat.transform.localPosition.y,0);
			splat.SetActive(true);
		}
		_sound.PlayOneShot(_clip[Random.Range(0,3)]);
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.layer == LayerMask.NameToLayer("Ground_MonsterLayer"))
		{
			cBarteriaBase barteria = other.GetComponent<cBarteriaBase>();
			
			if(barteria._number == eBarteriaNUMBER.Coin)
			{
				cMainGame._GetInst()._BarteriaKillGoldAdd(barteria._GetGold());
				barteria._Init();
				_sound.PlayOneShot(_clip[5]);
				// Coins return early, so they cost no life, add no progression and are not counted
				// out of the wave.
				return;
			}
			else
			if(barteria._number == eBarteriaNUMBER.gift)
			{
				_sound.PlayOneShot(_clip[4]);
				cMainGame._GetInst()._BarteriaKillGoldAdd(200);
				StartCoroutine(_IEffect(4,cGameUIManager._GetInst()._ObjCoinEffect));
			}
			else
			if(barteria._number == eBarteriaNUMBER.life)
			{
				_sound.PlayOneShot(_clip[3]);
				StartCoroutine(_IEffect(4,cGameUIManager._GetInst()._ObjHeartEffect));
			}
			else
			if(barteria._number == eBarteriaNUMBER.rich)
			{
				_sound.PlayOneShot(_clip[Random.Range(0,3)]);
			}
			else
			{
				_SprayOnTheScreen();
			}
			cMainGame._GetInst()._LifeUpDown(barteria._Damager);
			cGameUIManager._GetInst()._ProGression(barteria._Damager);
			// Split monsters are left to run their own Die state, while every other kind leaves
			// the live count and goes to the waste basket.
			if(barteria._number == eBarteriaNUMBER.split)
			{
				barteria._state = eBarteriaSTATE.Die;
			}
			else
			{
				cMainGame._GetInst()._waveManager._monsterLive--;
				cWasteBasketManager._GetInst()._ObjectInMonster(barteria);
			}
		}
		
		else
		if(other.gameObject.layer == LayerMask.NameToLayer("Objects"))
		{
			other.gameObject.SetActive(false);
		}
		else
		if(other.gameObject.layer == LayerMask.NameToLayer("ObjectLayer"))
		{
			cBarteriaBase barteria = other.GetComponent<cBarteriaBase>();
			if(barteria.GetType() == typeof(cSkillBoom) && (barteria as cSkillBoom)._headcoin != null)
			{
				(barteria as cSkillBoom)._headcoin._ReTrunBomb(barteria as cSkillBoom);
			}
			other.gameObject.SetActive(false);
		}
	}
	IEnumerator	_IEffect(int time,GameObject effect)
	{
		effect.SetActive(true);
		yield return new WaitForSeconds(time);
		effect.SetActive(false);
	}
}
