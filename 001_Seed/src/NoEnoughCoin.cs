/*
 * Publishes the latest instance statically so its recharge button can be reached from elsewhere.
 */
using UnityEngine;

public class NoEnoughCoin : MonoBehaviour {
    public static NoEnoughCoin Instance = null;

    void Awake()
    {
        Instance = this;

    }

    public NGUIButtonEvent rechargebutton;

   	// Use this for initialization
	void Start () {
	
	}
}
