/*
 * Lays out a floor's footstep sprites along the line through two marker transforms. Init clones
 * the first marker nine times, places each clone on that line and collects their UISprites. It
 * then destroys both markers, so Init can run only once per instance. SamsaraFloorItem reads the
 * Footsteps list by index to recolour steps and to seat the character on them.
 */
using UnityEngine;
using System.Collections.Generic;

public class SamsaraFloorFunction : MonoBehaviour {

    public Transform Point1;
    public Transform Point2;
    private List<UISprite> footsteps = new List<UISprite>();
    public List<UISprite> Footsteps { get { return footsteps;  } }
    public void Init()
    {
        // k is the slope of the line from Point1 to Point2, and subx is the x gap between the two
        // markers.
        float k = (Point2.localPosition.y - Point1.localPosition.y) / (Point2.localPosition.x - Point1.localPosition.x);
        float subx = Point1.localPosition.x - Point2.localPosition.x;
        for (int i = 0; i < 9; i++)
        {
            GameObject obj = Instantiate(Point1.gameObject) as GameObject;
            obj.transform.parent = Point1.transform.parent;
            obj.transform.localScale = new Vector3(1, 1, 1);
            // Each clone moves one gap further from Point1 toward and past Point2: i = 0 lands on
            // Point1, i = 1 on Point2, and i = 8 lands seven gaps beyond Point2. y keeps every
            // clone on the same line.
            float x = Point1.localPosition.x - subx * i;
            float y = k * (x - Point1.localPosition.x) + Point1.localPosition.y;
            obj.transform.localPosition = new Vector3(x, y, 0);
            footsteps.Add(obj.GetComponent<UISprite>());
           
        }
        // The last clone, the one farthest from Point1, is drawn two depth levels below the
        // others.
        footsteps[footsteps.Count - 1].depth -= 2;
        Destroy(Point1.gameObject);
        Destroy(Point2.gameObject);
    }

   
}
