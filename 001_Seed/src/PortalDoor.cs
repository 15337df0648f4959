/*
 * Singleton holder for a portal prompt's UI camera and its enter and cancel buttons.
 */
using UnityEngine;

public class PortalDoor : MonoBehaviour
{
    public static PortalDoor Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public Camera uiCamera;
    public GameObject buttonEnter;
    public GameObject buttonCancle;
}
