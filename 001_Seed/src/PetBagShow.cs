/*
 * A card-reveal screen with a static Instance set in Awake. displayReceiveEffect must be set
 * before Start: when true, the receive layout is shown and the card pops in; otherwise only the
 * plain layout is shown. accTime counts seconds in receive mode and is never reset here.
 */
using UnityEngine;

public class PetBagShow : MonoBehaviour {
	
	public static PetBagShow Instance;
	
	public Transform btnTrans;
	public GameObject card;
	public static bool displayReceiveEffect = true;
	public UIWidget backWidget;
	public UIWidget frontWidget;
	
	public GameObject backgroundEffect;
	public GameObject starEffect;
	public GameObject receiveEffect;
	
	public float accTime = 0;

	public Transform receiveDisplay;
	public Transform onlyDisplay;

	public PetBagItem receiveItem;
	public PetBagItem lookupItem;
	
	public UILabel petName;

	public Transform blastEffect;

	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{
		if(displayReceiveEffect)
		{
			receiveDisplay.localScale = Vector3.one;
			onlyDisplay.localScale = Vector3.zero;

			// After a 1 s delay the card grows from zero over 0.2 s. iTween then calls
			// OnMagnifyEnd by name, so renaming that method breaks the callback.
			iTween.ScaleFrom(card, iTween.Hash("scale", Vector3.zero, "time", 0.2f
			                          , "delay", 1f, "oncompletetarget", gameObject
			                          , "oncomplete", "OnMagnifyEnd"));
		}
		else
		{
			receiveDisplay.localScale = Vector3.zero;
			onlyDisplay.localScale = Vector3.one;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(displayReceiveEffect){
			accTime += Time.deltaTime;
		}
	}

	void OnMagnifyEnd()
	{
	  	iTween.ScaleTo(card, iTween.Hash("scale", Vector3.one, "time", 0.3f));
	}

	public void ChangePetRotation(GameObject go)
	{
		// Rotation to 90° about z and scaling to 2.5 run at the same time over one second.
		iTween.RotateTo(go, iTween.Hash("rotation", new Vector3(0,0,90), "time", 1f));
		iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(2.5f,2.5f,1f), "time", 1f));
	}
}
