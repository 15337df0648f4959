/*
 * Lets Constellation reach a cloned page's star map through GetComponent.
 */
using UnityEngine;

public class ConstellationCopyPage : MonoBehaviour {

    public ConstellationStarMap starMap;
}
