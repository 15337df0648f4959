using UnityEngine;

/// <summary>
/// Turns a pet model by a drag on PetModelControl.
/// </summary>
public delegate void delModelControl(Vector2 delta);
