/*
 * Awake caches the score block's starting position. SetPositionByType restores it for type 1 and
 * moves it 65 units lower for any other type.
 */
using UnityEngine;

public class Battle_PVP_Score : MonoBehaviour
{
    public static Battle_PVP_Score Instance = null;
    public UILabel OursScore, TheirsScore;

    public Transform trans;
    private Vector3 pos = Vector3.zero;

	// Use this for initialization
	void Awake ()
    {
        Instance = this;
        if (trans != null)
        {
            pos = trans.localPosition;
        }
	}
	void Start()
	{
		
	}

    public void SetPositionByType(int type)
    {
        if (trans != null)
        {
            if (type == 1)
            {
                trans.localPosition = pos;
            }
            else
            {
                trans.localPosition = new Vector3(pos.x, pos.y - 65, pos.z);
            }
        }
    }
}
