/*
 * Keeps two parallel lists, with one target and one cloned arrow per AddMonsterGuide call. Each
 * frame it projects every target through uiCamera to decide whether that target's arrow shows and
 * which way it turns. Entries whose target has been destroyed are dropped from both lists at the
 * same index.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Arrows at the screen's center pointing at the monsters that are off screen; an arrow goes away
/// with its monster.
/// </summary>
public class MonsterGuide : MonoBehaviour
{
    public static MonsterGuide Instance = null;

    public Camera uiCamera;
    public GameObject copyArrow;

    private List<GameObject> targets = new List<GameObject>();
    private List<GameObject> arrows = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        copyArrow.SetActive(false);
    }

    public void AddMonsterGuide(GameObject target)
    {
        GameObject arrow = Instantiate(copyArrow) as GameObject;
        arrow.transform.parent = copyArrow.transform.parent;
        arrow.transform.localScale = Vector3.one;
        arrow.transform.localPosition = copyArrow.transform.localPosition;
        targets.Add(target);
        arrows.Add(arrow);
    }

    void Update()
    {
        // Walks backwards so that RemoveAt does not shift entries that have not been visited yet.
        for (int i = targets.Count - 1; i >= 0; i--)
        {
            // Unity's == treats a destroyed GameObject as null.
            if (targets[i] == null)
            {
                Destroy(arrows[i]);
                targets.RemoveAt(i);
                arrows.RemoveAt(i);
                continue;
            }
            Vector3 pos = uiCamera.WorldToViewportPoint(targets[i].transform.position);
            // Viewport coordinates run from 0 to 1 across the screen; a negative z means the
            // target is behind the camera.
            arrows[i].SetActive(pos.z < 0 || pos.x < 0 || pos.x > 1 || pos.y < 0 || pos.y > 1);
            // Angle in degrees from the viewport center (0.5, 0.5) to the target; a target at (1,
            // 1) gives 45.
            arrows[i].transform.localEulerAngles = new Vector3(0, 0, (float)(System.Math.Atan2(pos.y - 0.5f, pos.x - 0.5f) * 180 / System.Math.PI));
        }
    }
}
