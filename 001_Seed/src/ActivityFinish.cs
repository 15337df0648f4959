/*
 * Holds a time label and bar sprite, reachable through static instance set in Awake.
 */
using UnityEngine;
using Seed;
public class ActivityFinish : MonoBehaviour 
{
    public static ActivityFinish instance;
    public UILabel time;
    public UISprite bar;
    void Awake()
    {
        instance = this;
    }
    void Start () 
    {
        
    }
    void Update() { }
}
