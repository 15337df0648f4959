using UnityEngine;

/// <summary>
/// Only logs drag deltas.
/// </summary>
public class NGUISelectPanel : MonoBehaviour 
{
    void Start() 
    {
	}

	// Update is called once per frame
	void Update () 
    {
	}

    void OnDrag(Vector2 delta)
    {
        Debug.Log(System.String.Concat("OnDrag: ", delta));
    }
}
