/*
 * Unlocks pickups as the score rises. Awake collects every child into foodList in hierarchy order
 * and hides them and burnFatTablet. Start re-enables whatever the current Fish.score already
 * qualifies for, so a continued run keeps its pickups. Update then watches for Fish.score changes
 * and enables items or gold at exact thresholds, and GetObj returns gold through the static
 * instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConsumableManager : MonoBehaviour 
{
	private static ConsumableManager _instance;
	public List<Transform> foodList = new List<Transform>();
    public GameObject burnFatTablet;
    public GameObject gold;



	private int lastScore;
	private int gCnt = 50;

	void Awake()
	{
		_instance = this;
		// Start and Update use foodList[0] to foodList[9], so ten or more children are needed.
		foreach(Transform obj in transform) {
			obj.gameObject.SetActive(false);
			foodList.Add(obj);
		}
		burnFatTablet.SetActive(false);
	}

	void Start () 
	{
		if(Fish.score >= 5) {
			foodList[0].gameObject.SetActive(true);
			foodList[1].gameObject.SetActive(true);
		}

		if(Fish.score >= 10) {
			foodList[2].gameObject.SetActive(true);
			foodList[3].gameObject.SetActive(true);
		}

		if(Fish.score >= 15) {
			foodList[4].gameObject.SetActive(true);
            burnFatTablet.SetActive(true);
        }

		if(Fish.score >= 25) {
			foodList[5].gameObject.SetActive(true);
		}

		if(Fish.score >= 40) {
			foodList[6].gameObject.SetActive(true);
		}

        if (Fish.score >= 60) {
            foodList[7].gameObject.SetActive(true);
        }

        if (Fish.score >= 80) {
            foodList[8].gameObject.SetActive(true);
        }

        if (Fish.score >= 100) {
            foodList[9].gameObject.SetActive(true);
        }
    }

	void Update ()
	{
		if(lastScore != Fish.score) {
			// Only exact matches trigger. Gold is switched on at 50 and at every further 50 up to
			// 300, and Gold hides itself again after it passes or resets.
			switch(Fish.score) {
	        	case 5:
					foodList[0].gameObject.SetActive(true);
					foodList[1].gameObject.SetActive(true);
					break;
				case 10:
					foodList[2].gameObject.SetActive(true);
					foodList[3].gameObject.SetActive(true);
					break;
				case 15:
					foodList[4].gameObject.SetActive(true);
					burnFatTablet.SetActive(true);
					break;

				case 25:
					foodList[5].gameObject.SetActive(true);
					break;
				case 40:
					foodList[6].gameObject.SetActive(true);
					break;
				case 50:
					gold.SetActive(true);
					break;
				case 60:
					foodList[7].gameObject.SetActive(true);
					break;
				case 80:
					foodList[8].gameObject.SetActive(true);
					break;
				case 100:
					foodList[9].gameObject.SetActive(true);
					gold.SetActive(true);
					break;
				case 150:
					gold.SetActive(true);
					break;
				case 200:
					gold.SetActive(true);
					break;
				case 250:
					gold.SetActive(true);
					break;
				case 300:
					gold.SetActive(true);
					break;
			}
			// Recorded after the switch, so each score value is handled once.
			lastScore = Fish.score;
		}
	}

	public static GameObject GetObj()
	{
		return _instance.gold;
	}
}
