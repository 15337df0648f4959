/*
 * Scrolls queued messages across a banner one at a time. AddNotice appends; when idle, Update
 * shows the oldest message starting at x 300 and moves it left 80 units per second. Once its right
 * edge reaches x −300, the message is removed, and the banner is hidden if nothing else is queued.
 */
using UnityEngine;
using System.Collections.Generic;

public class Notice : MonoBehaviour {

    public static Notice Instance = null;
    public UILabel details;
    private List<string> noticelist = new List<string>();

    public Transform trans;

    private bool isBegin = false;

    void Awake()
    {
        Instance = this;

        trans.localScale = Vector3.zero;
        details.transform.localPosition = new Vector3(300, -2, 0);
    }

   	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (isBegin)
        {
            details.transform.localPosition += new Vector3(-80 * Time.deltaTime, 0, 0);
            // Example: a 200-wide label ends at x −500, 800 units from the start, after 10
            // seconds.
            if (details.transform.localPosition.x + details.width <= -300)
            {
                isBegin = false;
                noticelist.RemoveAt(0);
                if (noticelist.Count <= 0)
                {
                    trans.localScale = Vector3.zero;
                }
            }
        }
        else
        {
            if (noticelist.Count > 0)
            {
                isBegin = true;
                details.text = noticelist[0];
                details.transform.localPosition = new Vector3(300, -2, 0);

                trans.localScale = new Vector3(1, 1, 1);
            }
        }
	}

    public void AddNotice( string msg )
    {
        noticelist.Add(msg);
    }

}
