/*
 * World-space TextMesh labels for a portal, showing a name, a level, a custom name and up to
 * members.Count room-member markers.
 */
using UnityEngine;
using System.Collections.Generic;

public class PortalInfo : MonoBehaviour
{
    public TextMesh playerName;
    public TextMesh playerLevel;
    public TextMesh customName;
    public GameObject allMember;
    public GameObject Target;
    Transform SceneCamera;
    public Vector3 Offset = Vector3.zero;
    public List<GameObject> members = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        // Placement happens only here. The object is put at Target plus Offset and the labels copy
        // the scene camera's rotation once, so a Target set later through setInfoUI does not move
        // it.
        SceneCamera = Seed.App.game.sceneMgr.sceneCamera.MainCamera.transform;
        if (Target != null && SceneCamera != null)
        {
            transform.position = Target.transform.position + Offset;
            allMember.transform.eulerAngles = SceneCamera.eulerAngles;
            playerName.transform.eulerAngles = SceneCamera.eulerAngles;
        }
    }

    public void setPlayerName(string text)
    {
        playerName.text = text;
    }

    public void setCustomName(string text)
    {
        customName.text = text;
    }

    public void setPlayerLevel(string text)
    {
        playerLevel.text = text;
    }

    public void setAllMembersActive(bool active)
    {
        allMember.SetActive(active);
    }

    public void setPlayerNameActive(bool active)
    {
        playerName.gameObject.SetActive(active);
    }

    public void setRoomMember(int count)
    {
        for (int i = 0; i < members.Count; i++)
        {
            // The first count markers are shown and the rest hidden; for example, count 2 of 4
            // shows markers 0 and 1.
            members[i].SetActive(i < count ? true : false);
        }
    }

    public void setInfoUI(GameObject obj = null)
    {
        Target = obj;
    }
}
