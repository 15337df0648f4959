/*
 * Win panel singleton: SetInfo fills the player's leader and up to four pets as the battle preview
 * does, and the close button stays hidden until two seconds after Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassWin : MonoBehaviour {

    public PassInfoSoldier minePlayer;
    public Transform closeButtonTra;
    public PassInfoSoldier[] minePets = new PassInfoSoldier[4];
    private float closeButtonCountdown = 2f;
    public static PassWin Instance = null;
    void Awake() {
        Instance = this;
        closeButtonTra.localScale = Vector3.zero;
    }

    public void SetInfo(PassUIInfo.Soldier mineP, List<PassUIInfo.Soldier> minePetList) {
        minePlayer.SetPlayerInfo(mineP.name, mineP.icon, mineP.level, mineP.hp, mineP.mp);

        for (int i = 0; i < minePets.Length; i++) {
            if (i < minePetList.Count) {
                minePets[i].SetPetInfo(true, minePetList[i].bg, minePetList[i].icon, minePetList[i].level, minePetList[i].hp);
            } else {
                minePets[i].SetPetInfo(false);
            }
        }
    }

    void Update() {
        // Counts down once; after reaching zero it returns early each frame. Example: at a steady
        // 60 fps, the button appears after about 120 frames.
        if (closeButtonCountdown <= 0) {
            return;
        }
        closeButtonCountdown -= Time.deltaTime;
        if (closeButtonCountdown <= 0) {
            closeButtonTra.localScale = Vector3.one;
        }
    }
}
