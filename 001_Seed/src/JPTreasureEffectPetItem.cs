/*
 * Has no fields and empty Start and Update, so attaching it changes nothing.
 */
using UnityEngine;

public class JPTreasureEffectPetItem : MonoBehaviour {

    #region define parameter

    #endregion
    #region define property

    #endregion
    #region define function

    void Start () {
	
	}

    void Update () {
	
	}


    #endregion
}
