/*
 * Shows activity description text, and every frame resizes the label's box collider to the label's
 * current size, extending right and down from its origin, so the text stays clickable after
 * SetDesc changes it.
 */
using UnityEngine;

public class CommonActivityDescribe : MonoBehaviour 
{
	public static CommonActivityDescribe Instance;
	public UILabel desc;
	private BoxCollider descBC;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		descBC = desc.gameObject.GetComponent<BoxCollider>();
	}

	void OnDestroy()
	{
		Instance = null;
	}

	void Update()
	{
		// Width and height are ints, so the halves are truncated; a width of 101 gives a centre x
		// of 50.
		descBC.center = new Vector3((float)(desc.width/2),(float)(-desc.height/2),0);
		descBC.size = new Vector3((float)desc.width,(float)desc.height,1);
	}

	public void SetDesc(string descs)
	{
		desc.text = descs;
	}
}
