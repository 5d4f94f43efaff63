/*
 * A flying bacterium whose collision with the MiniGame_Layer shows a pooled burst tinted by its
 * kind and sends it back to the pool. Its movement and _Init overrides are empty, so _Init leaves
 * its HP, state and velocity as they are.
 */
using UnityEngine;


public class cBarteriaAir : cBarteriaBase
{
    public override void _PhysicMove()
    {
    }
    public override void _Init()
    {
    }
    /// <summary>
    /// Unity calls this Start rather than the base one, so only the AudioSource is fetched here and
    /// _rigidbody stays unset.
    /// </summary>
    void Start()
    {
        _sound = GetComponent<AudioSource>();
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("MiniGame_Layer"))
        {
            GameObject boom = cObjectPool.SharedInstance.GetPooledObject("Air_boom");
            if (boom != null)
            {
                boom.transform.position = transform.position;
                cSpriteRenders renders = boom.GetComponent<cSpriteRenders>();
                // Kinds other than air_1 to air_3 leave the burst with the colors from its last
                // use.
                switch (_number)
                {
                    case eBarteriaNUMBER.air_1:
                        for (int i = 0; i < renders._render.Count; i++)
                        {
                            renders._render[i].color = new Color32(255, 233, 71, 255);
                        }
                        break;
                    case eBarteriaNUMBER.air_2:
                        for (int i = 0; i < renders._render.Count; i++)
                        {
                            renders._render[i].color = new Color32(14, 177, 234, 255);
                        }
                        break;
                    case eBarteriaNUMBER.air_3:
                        for (int i = 0; i < renders._render.Count; i++)
                        {
                            renders._render[i].color = new Color32(235, 27, 17, 255);
                        }
                        break;
                }
                boom.SetActive(true);
            }
            // This runs even when the pool had no burst, and no kill or gold is counted, unlike
            // the base death.
            cWasteBasketManager._GetInst()._ObjectInMonster(this);
        }
    }

}
