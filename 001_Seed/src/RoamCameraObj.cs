/*
 * Relays three completion notifications, for roam rotation, position and target, to the scene
 * camera reached through the global game's scene manager; Start and Update do nothing.
 */
using UnityEngine;

/**
 * 相机
 */
public class RoamCameraObj : MonoBehaviour
{
    private void Start()
    {
    }
    private void Update()
    {

    }

    private void OnCompleteRoamRotation()
    {
        Seed.App.game.sceneMgr.sceneCamera.OnCompleteRoamRotation();
    }

    private void OnCompleteRoamPos()
    {
        Seed.App.game.sceneMgr.sceneCamera.OnCompleteRoamPos();
    }
    private void OnCompleteRoamTarget()
    {
        Seed.App.game.sceneMgr.sceneCamera.OnCompleteRoamTarget();
    }
}
