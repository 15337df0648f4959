/*
 * Static Instance, assigned in Awake, exposes this component's input field.
 */
using UnityEngine;
public class ActiveCode : MonoBehaviour {

    public UIInput input;
    public static ActiveCode Instance = null;

    void Awake()
    {
        Instance = this;
    }
}
