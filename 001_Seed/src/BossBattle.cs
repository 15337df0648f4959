/*
 * Drives a boss battle panel: Awake publishes the component through the static instance, Play
 * zooms obj in, and the item slots can be fetched by index or all hidden.
 */
using UnityEngine;

public class BossBattle : MonoBehaviour
{
	public static BossBattle instance;

	public UILabel desc;

	public UILabel value;

	public GameObject obj;

	public BossBattleItem[] BossBattleItemGroup = new BossBattleItem[4];

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Play()
	{
		// Starts five times larger so the tween shrinks it to normal size over 0.8 seconds.
		obj.transform.localScale = new Vector3(5f, 5f, 1f);

		iTween.ScaleTo(obj, iTween.Hash(new object[]
		{
			"scale", new Vector3(1f, 1f, 1f),
			"time", 0.8f,
			"islocal", true,
			"easetype", iTween.EaseType.easeInOutExpo,
			"oncomplete", "OnComplete1",
			"oncompletetarget", base.gameObject
		}));
	}

	private void OnComplete1()
	{
	}

	public BossBattleItem GetItemByIndex(int index)
	{
		// An index at or past the array length yields null.
		if (index < this.BossBattleItemGroup.Length)
		{
			return this.BossBattleItemGroup[index];
		}

		return null;
	}

	public void ResetItems()
	{
		for (int i = 0; i < this.BossBattleItemGroup.Length; i++)
		{
			BossBattleItem current = this.BossBattleItemGroup[i];
			current.gameObject.SetActive(false);
		}
	}
}
