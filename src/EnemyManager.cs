/*
 * Spawns enemy formations one after another. Init schedules Instatiate one second later through
 * the static Instance set in Awake, and each Enemy calls Init again as it passes z 3, so spawning
 * keeps chaining. Each spawn also plays a random enemy sound at volume 0.1–0.4.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour 
{
	public static EnemyManager Instance;

	public GameObject[] formationsLeft;
	public GameObject[] formationsReight;
	public GameObject[] formationsCenter;

	public Vector3 InstatiatePosition;
	public Vector3 InstatiatePosition1;

	public AudioClip[] enemySnds;

	private int formType = 0;

	public static void Init()
	{
		Instance.Invoke("Instatiate", 1.0f);
	}

	private void Instatiate()
	{
		int rand = 0;
		// Rerolls until the pick differs from the last one, so no category comes twice running;
		// since formType starts at 0, the first pick is 1 or 2.
		do {
			rand = Random.Range(0,3);
		}
		while(rand == formType);

		formType = rand;

		switch(formType) {
			case 0:

				int idx = Random.Range(0, formationsLeft.Length);

				// In the left and right lists, prefabs 0 and 2 use the alternate spawn point.
				if(idx == 0 || idx == 2) {
					Instantiate(formationsLeft[idx], InstatiatePosition1, Quaternion.identity);
				}
				else {
					Instantiate(formationsLeft[idx], InstatiatePosition, Quaternion.identity);
				}
				break;
			case 1:
				idx = Random.Range(0, formationsReight.Length);
				if(idx == 0 || idx == 2) {
					Instantiate(formationsReight[idx], InstatiatePosition1, Quaternion.identity);
				}
				else {
					Instantiate(formationsReight[idx], InstatiatePosition, Quaternion.identity);
				}
				break;
			case 2:
				idx = Random.Range(0, formationsCenter.Length);
				Instantiate(formationsCenter[idx], InstatiatePosition, Quaternion.identity);
				break;
		}

		int sndID = Random.Range(0, enemySnds.Length);
		AudioSource.PlayClipAtPoint(enemySnds[sndID], Vector3.zero, Random.Range(0.1f, 0.4f));
	}

	void Awake()
	{
		Instance = this;
		Time.timeScale = 1.0f;
	}

	void Update()
	{
	}
}
