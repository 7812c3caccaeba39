/*
 * Runs level start, continues and background tension clips. Update waits for a click or Enter,
 * unless a stored SaveMe score skips the wait, then CountDown ticks and Init activates the fish
 * and enemy spawning. SaveMe pays goldAmountNeeded from the gold_coins balance, stores Fish.score
 * and reloads scene 1, where Fish.Start resumes from it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	public static GameManager Instance;
	public Transform player;
	public UILabel txtStartCounter;
	public GameObject Instruction;

	public AudioClip[] tensionSnds;

	public UILabel goldLabel1;
	public UILabel goldLabel2;

	public UILabel price_5;
	public UILabel price_15;
	public UILabel price_50;
	public UILabel price_150;
	public UILabel price_500;

	private int cnt = 3;
	private bool _started = false;
	private bool _toStart = false;

	private float minNextTime = 15.0f;
	private float maxNextTime = 30.0f;

	private float musicTimer = 0.0f;
	private int musicCnt = 0;

	private int _code = 0;

	private void Awake()
	{
		Application.targetFrameRate = 25;
		Instance = this;
		txtStartCounter.gameObject.SetActive(false);
	}

	public int goldAmountNeeded
    {
        get
        {
			return PlayerPrefs.GetInt("goldAmounNeeded");
        }

        // The setter only checks for zero: 0 resets the price to 1, and anything else advances it
        // 1 → 2 → 4 → 8.
        set
        {
            if(value == 0)
            {
                PlayerPrefs.SetInt("goldAmounNeeded", 1);
            }
            else
            {
                int s = PlayerPrefs.GetInt ("goldAmounNeeded");
                if(s == 1)
                {
                    PlayerPrefs.SetInt("goldAmounNeeded", s + 1);
                }
                else
                {
                    PlayerPrefs.SetInt("goldAmounNeeded", s * 2);
                }
            }
        }
    }

    public int gAmount
    {
        get
        {
            // Same key as GameData.gold and the gold pickups in Fish, so all share one balance.
            return PlayerPrefs.GetInt("gold_coins", 0);
        }

        private set
        {
            PlayerPrefs.SetInt("gold_coins", value);
        }
    }

    public bool SaveMe()
    {
        if(goldAmountNeeded <= gAmount)
        {
            gAmount = gAmount - goldAmountNeeded;
            PlayerPrefs.SetInt ("SaveMe", Fish.score);
            Application.LoadLevel(1);
            return true;
        }
			
        return false;
    }

	private void Start()
	{
		// A stored score marks a continue: the countdown starts at once and the next continue
		// costs more; otherwise the price resets to 1.
		int _save = PlayerPrefs.GetInt("SaveMe", 0);
		if(_save > 0) {
			_started = false;
			_toStart = true;
			Instruction.SetActive(false);
			goldAmountNeeded = 1;
		}
		else {
			goldAmountNeeded = 0;
		}

		// Shows the price against the balance, e.g. 2/7.
		goldLabel2.text = goldAmountNeeded.ToString() + "/" + gAmount;
	}

    /// <summary>
    /// Quitting resets the price and the stored score, so the next session starts fresh.
    /// </summary>
    private void OnApplicationQuit()
    {
        goldAmountNeeded = 0;
        PlayerPrefs.SetInt("SaveMe", 0);
    }

	private void CountDown()
	{
		// cnt goes 2, 1, 0 (shown as GO), then -1 calls Init, one step per 0.5 s, so play begins 2
		// s after Update schedules the first call.
		cnt --;

		if(cnt > 0) 
			txtStartCounter.text = cnt.ToString();
		else 
			txtStartCounter.text = "GO";
			

		if(cnt > -1)
			Invoke("CountDown", 0.5f);
		else
			Init();
	}

	private void Init()
	{
		txtStartCounter.gameObject.SetActive(false);
		Fish.Init();
		EnemyManager.Init();
	}

	void Update ()
	{
		if(_started == false && _toStart == true) {
			Invoke("CountDown", 0.5f);
			Instruction.SetActive(false);
			txtStartCounter.gameObject.SetActive(true);
			_started = true;
			UpdateMusic();
		}

		if(_toStart == false) {
			if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
				_toStart = true;
			}
		}
	}

	private void UpdateMusic() {
		musicTimer -= Time.deltaTime;
		// Runs once, at countdown start; musicTimer starts at 0, so it always schedules a burst of
		// 1–3 clips, since integer Range excludes 4.
		if(musicTimer <= 0.1f) {
			musicTimer = Random.Range(minNextTime, maxNextTime);
			musicCnt = UnityEngine.Random.Range(1,4);
			Invoke("PlayTension", 1.0f);
		}
	}

	public void StopMusic() {
		musicCnt = 0;
	}

	private void PlayTension() {
		if(musicCnt == 0) {
			return;
		}

		// Plays one random clip per call, 5 s apart, until musicCnt reaches 0; StopMusic zeroes it
		// so pending calls return early.
		musicCnt --;
		int idx = Random.Range(0, tensionSnds.Length);
		AudioSource.PlayClipAtPoint(tensionSnds[idx], Vector3.zero, Random.Range(0.3f, 0.8f));

		if(musicCnt > 0) {
			Invoke("PlayTension", 5.0f);
		}
	}
}
