/*
 * Switches a login screen between sets of login buttons by turning their GameObjects on and off.
 * Awake stores the component in the static Instance and shows the default panel.
 * DisplayLoginButton turns two hide flags into a call to one of four display methods. Each display
 * method checks every reference for null, so any slot left unassigned is skipped.
 */
using UnityEngine;
using ProtoBuf;

public class LoginPlatformSelect : MonoBehaviour
{
	public GameObject Tencent;

	public GameObject Korea;

	public GameObject KoreaGoogle;

	public GameObject KoreaGuest;

	public GameObject KoreaObsidian;

	public static LoginPlatformSelect Instance = null;

	void Awake ()
	{
		Instance = this;
		DisplayTencent();
	}

	// Use this for initialization
	void Start ()
	{
		
	}

	public void DisplayTencent()
	{
		if(null != Tencent)
		{
			Tencent.SetActive(true);
		}
		
		if(null != Korea)
		{
			Korea.SetActive(false);	
		}
	}

	public void DisplayOnlyGoogleLogin()
	{
		if(null != Tencent)
		{
			Tencent.SetActive(false);
		}
		if(null != Korea)
		{
			Korea.SetActive(true);
		}
		if(null != KoreaGuest)
		{
			KoreaGuest.SetActive(false);
		}
		if(null != KoreaObsidian)
		{
			KoreaObsidian.SetActive(false);
		}
		if(null != KoreaGoogle)
		{
			KoreaGoogle.SetActive(true);
			// Moves this button to x = 0 and keeps its y and z, because it is the only button
			// shown in this layout.
			KoreaGoogle.transform.localPosition = new Vector3(0f, KoreaGoogle.transform.localPosition.y, KoreaGoogle.transform.localPosition.z);
		}
	}

	public void DisplayGoogleAndGuestLogin()
	{
		if(null != Tencent)
		{
			Tencent.SetActive(false);
		}
		if(null != Korea)
		{
			Korea.SetActive(true);
		}
		if(null != KoreaGoogle)
		{
			KoreaGoogle.SetActive(true);
		}
		if(null != KoreaGuest)
		{
			KoreaGuest.SetActive(true);
		}
		if(null != KoreaObsidian)
		{
			KoreaObsidian.SetActive(true);
		}
	}

	public void DisplayOnlyGuestLogin()
	{
		if(null != Tencent)
		{
			Tencent.SetActive(false);
		}
		if(null != Korea)
		{
			Korea.SetActive(true);
		}
		if(null != KoreaGoogle)
		{
			KoreaGoogle.SetActive(false);
		}
		if(null != KoreaGuest)
		{
			KoreaGuest.SetActive(true);
		}
		if(null != KoreaObsidian)
		{
			KoreaObsidian.SetActive(true);
			// Puts this button where the hidden sibling button sits, so it takes over that
			// button's slot.
			KoreaObsidian.transform.localPosition = KoreaGoogle.transform.localPosition;
		}
	}

	/// <summary>
	/// Only the two outer groups are hidden, and their child buttons keep whatever state they had.
	/// </summary>
	public void DisplayNoneLogin()
	{
		if(null != Tencent)
		{
			Tencent.SetActive(false);
		}
		
		if(null != Korea)
		{
			Korea.SetActive(false);	
		}
	}

	/// <summary>
	/// The four branches cover all four flag pairs, so exactly one of them runs. For example,
	/// (false, true) leaves only the guest buttons showing.
	/// </summary>
	public void DisplayLoginButton(bool hideguestlogin, bool hidemainlogin)
	{
		if(hideguestlogin == true && hidemainlogin == false)
		{
			DisplayOnlyGoogleLogin();
		}
		if(hideguestlogin == false && hidemainlogin == false)
		{
			DisplayGoogleAndGuestLogin();
		}
		if(hideguestlogin == false && hidemainlogin == true)
		{
			DisplayOnlyGuestLogin();
		}
		if(hideguestlogin == true && hidemainlogin == true)
		{
			DisplayNoneLogin();
		}
	}

}
