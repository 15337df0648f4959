/*
 * Sends a tap as a "Chat_PrivateChat" GUI event carrying netId as text, and passes drags to the
 * controller when one is assigned.
 */
using UnityEngine;

public class PrivateChatItem : MonoBehaviour {

    public PrivateChatController chatController;
    public long netId = 0;
    public UISprite Icon;
    public UILabel Name;
    public UILabel Level;
    public Transform New;
	void OnClick()
    {
        Seed.App.game.guiMgr.sendEvnet("Chat_PrivateChat", netId.ToString());
	}
    void OnDrag(Vector2 delate)
    {
        if (chatController != null)
        {
            chatController.OnDrag(delate);
        }
    }
}
