using UnityEngine;

/// <summary>
/// Turns a model by a drag on ProfileModelControl.
/// </summary>
public delegate void delPetModelControl(Vector2 delta);
