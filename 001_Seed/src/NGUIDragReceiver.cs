using UnityEngine;

/// <summary>
/// Target for NGUIDragSender: when a dragged copy comes close, sends ReceiveEvent with the sender's
/// tag.
/// </summary>
public class NGUIDragReceiver : MonoBehaviour {

    public string ReceiveEvent = string.Empty;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Receive( NGUIDragSender sender )
    {
        // With no event name, a drop still destroys the copy but sends nothing.
        if (!string.IsNullOrEmpty(ReceiveEvent))
        { 
            Seed.App.game.guiMgr.sendEvnet(ReceiveEvent, sender.tag);
        }
    }
}
