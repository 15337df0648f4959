/*
 * One server entry: a click sends the ServersList_Select event with ServerId to the GUI manager,
 * and drags go to the owning list so it can scroll.
 */
using UnityEngine;

public class ServerItem : MonoBehaviour
{
    public ServerListController serverController;
    public UILabel Name;
    public UnityEngine.Transform SelectTrans;
    public string ServerId = string.Empty;
    
    void Start()
    {
    
    }

    void Update()
    {

    }

    void OnClick()
    {
        Seed.App.game.guiMgr.sendEvnet("ServersList_Select", ServerId);
    }

    void OnDrag(Vector2 delate)
    {
        if (serverController != null)
        {
            serverController.OnDrag(delate);
        }
    }
}
