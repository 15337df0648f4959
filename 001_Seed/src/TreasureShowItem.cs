/*
 * Holds the equipment and pet widgets of one treasure entry. Drags received on the item are passed
 * to svc so the list scrolls; if svc is null they are dropped.
 */
using UnityEngine;

public class TreasureShowItem : MonoBehaviour {

    public Transform equipTra;
    public Transform petTra;

    public UILabel equipName;
    public UISprite equipBg;
    public DynamicTexture equipIcon;
    public UISprite equipRate;

    public UILabel petName;
    public DynamicTexture petIcon;

    public Transform[] stars = new Transform[6];

    public ScrollViewController svc;

    public NGUIButtonEvent btnEvent;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnDrag(Vector2 delta) {
        if (svc != null) {
            svc.OnDrag(delta);
        }
    }
}
