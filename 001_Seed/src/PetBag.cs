/*
 * Registers itself as the static Instance on Awake and holds the petBagTypes reference; Start and
 * Update are empty.
 */
using UnityEngine;

public class PetBag : MonoBehaviour {
    public PetBagTypes petBagTypes;
    public static PetBag Instance = null;
    void Awake () {
        Instance = this;
	}

    void Start()
    {
    }
	
	void Update () {
	
	}
}
