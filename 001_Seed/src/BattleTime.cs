/*
 * Counts BattleTimer down to zero while Pause is false, refreshing the mm:ss label each frame and
 * adding the frame time to usedTime.
 */
using UnityEngine;

public class BattleTime : MonoBehaviour
{
	public UILabel Timer;
	private float timer;
	public bool Pause = true;

	public static BattleTime Instance = null;
	public float BattleTimer
	{
		get
		{
			return timer;
		}

		set
		{
			timer = value;
			TransTimer();
		}
	}

	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start()
	{

	}

    public float usedTime = 0;
	// Update is called once per frame
	void Update()
	{
		if (!Pause && timer > 0)
		{
			timer -= Time.deltaTime;

			if (timer < 0)
			{
				timer = 0;
			}

			TransTimer();

            usedTime += Time.deltaTime;
		}
	}
	
	private void TransTimer()
	{
		float t = timer;
		int hour = (int)(t / 3600);
		t -= hour * 3600;
		int minute = (int)(t / 60);
		t -= minute * 60;
		// Hours are subtracted first and not displayed, so 3725 s shows as 02:05.
		int second = (int)(t);

		Timer.text = (minute < 10 ? "0" + minute : minute.ToString()) + ":" + (second < 10 ? "0" + second : second.ToString());
	}
}
