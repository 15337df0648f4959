/*
 * Holds the gear screen's tab group, tab panels, money labels and lock objects, and lets callers
 * show or hide the lock of each tab.
 */
using UnityEngine;

/// <summary>
/// The gear screen: the tabs, their panels and the money labels. A tab whose level is not reached
/// shows its lock.
/// </summary>
public class Equipment : MonoBehaviour
{
	public static Equipment Instance = null;

	public UITapGroup TapGroup;
	public EquipStrength strength;
	/// <summary>
	/// The tab panels; callers reach them through Instance.
	/// </summary>
	public EquipPromote promote;
	public EquipSynthesise synthesise;
	public EquipJewelInlay jewelInlay;
	public NGUIButtonEvent tipEvent;
	public UILabel Moneylabel;
	public UILabel Coinlabel;

	public Transform PromoteLab;
	public Transform SynthesiseLab;
	public Transform JewelInlayLab;
	public Transform devourTagTra;
	public Transform gildTagTra;
	public GameObject promoteLock;
	public GameObject synthesiseLock;
	public GameObject jewelInlayLock;
	public GameObject devourLock;
	public GameObject gildLock;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Each SetOpen method inverts its flag: an open tab hides its lock object, and a closed tab
	/// shows it.
	/// </summary>
	public void SetOpenPromote(bool isOpen)
	{
		promoteLock.SetActive(!isOpen);
	}

	public void SetOpenSynthesise(bool isOpen)
	{
		synthesiseLock.SetActive(!isOpen);
	}

	public void SetOpenJewelInlay(bool isOpen)
	{
		jewelInlayLock.SetActive(!isOpen);
	}

	public void SetOpenDevour(bool isOpen)
	{
		devourLock.SetActive(!isOpen);
	}

	public void SetOpenGild(bool isOpen)
	{
		gildLock.SetActive(!isOpen);
	}
}
