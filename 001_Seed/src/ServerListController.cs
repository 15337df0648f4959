/*
 * Builds a three-column grid of server entries from a template and scrolls it vertically by drag.
 * AddServer copies the template for each server and places it by its index. ServerItem forwards
 * drags to OnDrag, which moves the container only when EnableMove is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ServerListController : MonoBehaviour
{
    private const float serverWidth = 265f;
    private const float serverHeight = 70f;

    public GameObject CopyItem;
    public Transform bottom;

    public bool EnableMove = false;

    List<ServerItem> serverList = new List<ServerItem>();

    void Awake()
    {
        // The template stays hidden at zero scale; copies get scale 1.
        CopyItem.transform.localScale = Vector3.zero;
    }

    public void AddServer(string serverID, string name)
    {
        int count = serverList.Count;

        GameObject item = Object.Instantiate(CopyItem) as GameObject;
        item.transform.parent = CopyItem.transform.parent;
        item.transform.localScale = new Vector3(1f, 1f, 1f);

        float posX = 0;
        float posY = CopyItem.transform.localPosition.y;
        // Column is count % 3 and row is count / 3, so the fifth server (count 4) goes to x 0, one
        // row of 70 below the template's y.
        switch (count % 3)
        {
            case 0:
                posX = -ServerListController.serverWidth;
                break;
            case 1:
                posX = 0;
                break;
            case 2:
                posX = ServerListController.serverWidth;
                break;
            default:
                break;
        }
        
        posY -= ServerListController.serverHeight * (count / 3);
        item.transform.localPosition = new Vector3(posX, posY, 1f);

        ServerItem script = item.GetComponent<ServerItem>();
        script.ServerId = serverID;
        script.Name.text = name;
        // The selection marker starts hidden at zero scale.
        script.SelectTrans.localScale = Vector3.zero;
        serverList.Add(script);
    }

    public void OnDrag(Vector2 delate)
    {
        if (!EnableMove)
        {
            return;
        }

        // The container moves twice the drag. A move that lifts the last entry above bottom in
        // world space is undone, and local y is kept at 0 or more so the list never goes below its
        // start.
        transform.localPosition += new Vector3(0f, delate.y * 2f, 0f);
        if (serverList[serverList.Count-1].transform.position.y > bottom.position.y)
        {
            transform.localPosition -= new Vector3(0f, delate.y * 2f, 0f);
        }
        if (transform.localPosition.y < 0f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 0f, transform.localPosition.z);
        }
    }
}
