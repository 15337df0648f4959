/*
 * Fills the battle preview panel: each side's leader goes through SetPlayerInfo, and each side's
 * four pet slots take entries from a list by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassInfo : MonoBehaviour {

    public UILabel tipLab;
    public PassInfoSoldier enemyPlayer;
    public PassInfoSoldier minePlayer;
    public PassInfoSoldier[] enemyPets = new PassInfoSoldier[4];
    public PassInfoSoldier[] minePets = new PassInfoSoldier[4];

    public void SetInfo(PassUIInfo.Soldier enemyP, List<PassUIInfo.Soldier> enemyPetList, PassUIInfo.Soldier mineP, List<PassUIInfo.Soldier> minePetList, string tipString) {
        enemyPlayer.SetPlayerInfo(enemyP.name, enemyP.icon, enemyP.level, enemyP.hp, enemyP.mp);

        // Slots beyond the list are hidden, and entries beyond the slot count are ignored.
        // Example: two enemy pets fill slots 0 and 1 and hide slots 2 and 3.
        for (int i = 0; i < enemyPets.Length; i++) {
            if (i < enemyPetList.Count) {
                enemyPets[i].SetPetInfo(true, enemyPetList[i].bg, enemyPetList[i].icon, enemyPetList[i].level, enemyPetList[i].hp);
            } else {
                enemyPets[i].SetPetInfo(false);
            }
        }

        minePlayer.SetPlayerInfo(mineP.name, mineP.icon, mineP.level, mineP.hp, mineP.mp);

        for (int i = 0; i < minePets.Length; i++) {
            if (i < minePetList.Count) {
                minePets[i].SetPetInfo(true, minePetList[i].bg, minePetList[i].icon, minePetList[i].level, minePetList[i].hp);
            } else {
                minePets[i].SetPetInfo(false);
            }
        }

        tipLab.text = tipString;
    }
}
