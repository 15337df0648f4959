/*
 * Registers itself as the static Instance on Awake; Start and Update do nothing.
 */
using UnityEngine;


public class PayConfirm : MonoBehaviour {

    public static PayConfirm Instance = null;
    void Awake() {
        Instance = this;
    }

    void Start () {
	}
	
	void Update () {
		
	}
}
