/*
 * Per-page header that sets the star-map texture and name. starTra is the parent for the stars and
 * lines Constellation builds.
 */
using UnityEngine;

public class ConstellationStarMap : MonoBehaviour {

    public DynamicTexture starMap;
    public UILabel nameLab;

    public Transform starTra;

    public void SetInfo(string icon, string name)
    {
        starMap.SetTexture(icon);

        nameLab.text = name;
    }
}
