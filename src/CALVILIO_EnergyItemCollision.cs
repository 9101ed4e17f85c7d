/*
 * Forwards trigger entries to the Player-tagged hero's _OnTriggerEnter, skipping them when Start
 * found no CALVILIO_Hero.
 */
using UnityEngine;

public class CALVILIO_EnergyItemCollision : MonoBehaviour
{

	CALVILIO_Hero pHero;
	// Use this for initialization
	void Start ()
	{
		pHero = GameObject.FindGameObjectWithTag ("Player").GetComponent<CALVILIO_Hero>();

	}
		
    void OnTriggerEnter(Collider col)
    {
		if (pHero != null)
		{
			pHero._OnTriggerEnter(col);
		}
    }
}
