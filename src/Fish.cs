/*
 * Controls the player fish, which ignores input until GameManager calls Init. Each click, read by
 * screen half, or each arrow/A/D press gives a sideways push and a forward burst, and both decay
 * every frame toward a backward drift. Food grows the fish a size step, which weakens its push,
 * and it shrinks a step 5 s after eating and then every 2.5 s. An enemy touch or OnGrab leads to
 * Kill, which hides the fish, spawns blood and schedules Restart to show the SaveMe screen.
 */
using UnityEngine;

public class Fish : MonoBehaviour 
{
    /// <summary>
    /// LevelRenderSettings reads this to redden the fog; Start clears it.
    /// </summary>
    public static bool killed = false;
	public float topPos;
	public float bottomPos = -3.0f;

	public GameObject blood;
	public GameObject bubblesPrefab;

	public UILabel txtScore;

	public static int score;
	public SaveMe saveMe;

	public AudioClip piranhaSnd;
	public AudioClip pointSnd;
	public AudioClip dieSnd;

	public AudioClip[] bigSplashs;
	public AudioClip[] smallSplashs;

	private bool _active = false;
	private Animator anim;
	private float _speed = 3.0f;
	private float _SpeedMul;

	private GameObject bubles;
	private float horSpeed = 0.0f;
	private bool _grabed;
	private int sizeIdx = 0;

	/// <summary>
	/// Added to _defSize 0.8, so scales run 0.8, 1.0, 1.2, 1.4; sizeIdx stays within 0–3.
	/// </summary>
	private float[] sizeVal = new float[]{0.0f, 0.2f, 0.4f, 0.6f };
	private float _defSize = 0.8f;
	private float _timer;

	private float _clickTimer;
	private int _lastDir;
	private bool _dubleClick;

	public static Fish Instance = null;

	static public float ZPosition {
		get {
			return Instance.gameObject.transform.position.z;
		}
	}

	static public float Speed {
		get {
			return Instance._speed;
		}
	}

	static public void Init()
	{
		Instance._active = true;
	}

	void Awake()
	{
		Instance = this;
		anim = gameObject.GetComponent<Animator>();
		_active = false;
	}

	void BurnFat()
	{
		if(sizeIdx > 0) {
			sizeIdx--;
			float value = _defSize + sizeVal[sizeIdx];
			transform.localScale = new Vector3(value, value, value);
		}
	}

	void BurnAllFat()
	{
		BurnFat();
		if(sizeIdx > 0) {
			Invoke("BurnAllFat", 0.5f);
		}
	}

	void Start() 
	{
        killed = false;
		// A score stored by GameManager.SaveMe continues the run; 0 starts fresh.
		score = PlayerPrefs.GetInt("SaveMe", 0);
		if(score > 0) {
			txtScore.text = score.ToString();
		}
		
		_grabed = false;
	}

	void Restart() {
		saveMe.Show();
		txtScore.gameObject.SetActive(false);
	}

	void Update () 
	{
		if(_active == false) {
			return;
		}

		bool _action = false;

		if(Input.GetMouseButtonDown(0))
			_action = true;

		if(_timer > 0) {
			_timer -= Time.deltaTime;
		}
		else {
			_timer = 2.5f;
			BurnFat();
            // Game speed rises 0.5% per point, capped at 1.2 from score 40: score 20 gives 1.1.
            Time.timeScale = Mathf.Clamp(1f + score * 0.005f, 1f, 1.2f);
        }

		if(_clickTimer > 0) {
			_clickTimer -= Time.deltaTime;
		}

		int dir = 0;
		int keyDir = 0;
		if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
			keyDir = -1;
		else if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
			keyDir = 1;
		 

		if(_action || keyDir != 0) {
		
			if(_grabed == false) {
				float mpl = 1.0f;

				if(Input.mousePosition.x < Screen.width * 0.5f) {
					dir = -1;
				}
				else {
					dir = 1;
				}

				if(keyDir != 0) {
					dir = keyDir;
				}

				// A same-direction press within 0.26 s dashes at 1.5×, or 0.95× near x ±1.7, and a
				// quick reverse gives 0.3×. _dubleClick stops a third press from chaining.
				if(_clickTimer > 0.0f && dir == _lastDir && _dubleClick == false) {
					mpl = 1.5f;
					if(dir < 0) {
						if(this.transform.position.x <= -1.7f) {
							mpl = 0.95f;
						}
					}
					if(dir > 0) {
						if(this.transform.position.x >= 1.7f) {
							mpl = 0.95f;
						}
					}
					PlaySplash(true);
					_dubleClick = true;
				}
				else if(_clickTimer > 0.0f && dir != _lastDir && _dubleClick == false) {
					mpl = 0.3f;
					_dubleClick = true;
				}
				else {
					_dubleClick = false;
				}

				if(dir == -1) {
					// Size weakens the push: at sizeIdx 3 a left dash is -4.5 + 0.3 = -4.2.
					horSpeed = -3.0f * mpl + sizeVal[sizeIdx] * 0.5f;
				}
				else {
					horSpeed = 3.0f * mpl - sizeVal[sizeIdx] * 0.5f;
				}

				anim.SetFloat("fSpeed", 1.0f);

				// Taps and reversals burst forward at 5.5, a dash only at 2.5.
				if(mpl <= 1.0f) {
					_speed = 5.5f;
				}
				else {
					_speed = 2.5f;
				}

				// Below 30 FPS the burst scales up: 20 FPS gives ×1.5, so 5.5 becomes 8.25. Before
				// the first FPS sample, 30/0 is infinity, which the clamp caps at 3.
				if(FPSDisplay.FPS < 30) {
					float mplSpeed = 30.0f / FPSDisplay.FPS;
					mplSpeed = Mathf.Clamp(mplSpeed, 1.0f, 3.0f);
					_speed = _speed * mplSpeed;
				}

				Terrain.Speed = _speed;

				bubles = Instantiate(bubblesPrefab, transform.position, Quaternion.identity) as GameObject;
				bubles.transform.parent = transform;

				Invoke("Reset", 0.75f);

				_clickTimer = 0.26f;
				_lastDir = dir;
			}

		}

		if(_grabed) {
			horSpeed = 0.0f;
			_speed = -3.0f;
			anim.SetFloat("fSpeed", 0.0f);
		}

		float speed = 4.5f;

		// Forward speed eases toward -4.4, a steady backward drift; sideways speed eases to 0 and
		// snaps there below 0.05.
		if(_speed > -4.4f) {
			_speed = Mathf.Lerp(_speed, -4.4f, Time.deltaTime * speed);
		}

		if(Mathf.Abs(horSpeed) > 0.05f) {
			horSpeed = Mathf.Lerp(horSpeed, 0.0f, Time.deltaTime * 2.7f);
		}
		else {
			horSpeed = 0.0f;
		}

		anim.SetFloat("iDirection", horSpeed);
		anim.SetFloat("fSpeed", _speed);
		transform.Translate(horSpeed * Time.deltaTime, 0, _speed * Time.deltaTime);

		Vector3 pos = transform.position;
		pos.x = Mathf.Clamp(pos.x, -1.85f, 1.85f);
		pos.z = Mathf.Clamp(pos.z, bottomPos, topPos);

		transform.position = pos;
	}

	private void PlaySplash(bool big) {

		int idx = Random.Range(0, bigSplashs.Length);
		AudioSource.PlayClipAtPoint(bigSplashs[idx], Vector3.zero, Random.Range(0.5f, 0.9f));
	}

	/// <summary>
	/// Stops the tension clips, sets killed for the red fog, and calls Kill after 0.5 s.
	/// </summary>
	public void OnGrab()
	{
		_grabed = true;

		GameManager.Instance.StopMusic();
		killed = true;
		Invoke("Kill", 0.5f);
	}

	private void Kill()
	{
        killed = true;
		AudioSource.PlayClipAtPoint(dieSnd, Vector3.zero, 0.5f);
		_active = false;
		gameObject.SetActive(false);

		Instantiate(blood, transform.position, Quaternion.identity);

		Invoke("Restart", 1.0f);
	}

	void Reset()
	{
		anim.SetFloat("fSpeed", 0.0f);
	}

	private void OnTriggerEnter(Collider other)
	{
	
		if(other.gameObject.tag == "Enemy") {
			// Sets Eat on the enemy's Animator before the piranha sound and Kill.
			anim =  other.gameObject.GetComponent<Animator>();
			anim.SetBool("Eat", true);

			AudioSource.PlayClipAtPoint(piranhaSnd, Vector3.zero);
			Kill();
		}
		else if(other.gameObject.tag == "Food") {
			other.gameObject.SendMessage("Reset");
			// Growth stops at the largest size, and each step restarts the shrink timer at 5 s.
			if(sizeIdx < sizeVal.Length - 1) {
				sizeIdx ++;
				float value = _defSize + sizeVal[sizeIdx];
				_timer = 5.0f;
				transform.localScale = new Vector3(value, value, value);
			}
		}
		else if(other.gameObject.tag == "TabletBurnFat") {
			Invoke("BurnAllFat", 0.5f);
			other.gameObject.SendMessage("Reset");
		}
        else if(other.gameObject.tag == "Gold") {
        	Debug.Log("Gold");
            // Adds a coin to gold_coins, the balance that GameData and GameManager read.
            PlayerPrefs.SetInt("gold_coins", PlayerPrefs.GetInt("gold_coins", 0) + 1);
            other.gameObject.SendMessage("Reset");
        }
	}
}
