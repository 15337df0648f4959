using UnityEngine;

/// <summary>
/// The screen marker of an actor that ActorBloodFrame keeps over the actor's head; the frame
/// moves it and hangs the chat bubbles on it.
/// </summary>
public class ActorBloodItem : MonoBehaviour
{
}
