/*
 * Plays the reveal animation for a draw of one or more items. CreateItems clones a hidden template
 * once per result, and the item fields that Play reads (such as effectName, Title and
 * needEffectBg) must be set before Play starts a chain of iTween callbacks. Each reveal spawns an
 * effect at endPos, scales the item in after a delay, and then OnMoveComplete shows its title.
 * With several items, a 1.7 second tween leads to OnShakeComplete, which hides that item and
 * starts the next. After the last item, or when StropItween cuts the chain short, ShowAllItems
 * lays every item out on Poses, and receiveEffect holds the one live effect between these steps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OpenTreasureEffect : MonoBehaviour
{
	public static OpenTreasureEffect Instance = null;
    public delegate void PlayOneMusic();
    public delegate void PlayTenMusic();
    public delegate void PlayEffectMusic();
    public GameObject endPos;
    public GameObject[] Poses;
    public UILabel[] itemsLab;
    public GameObject CopyItem;
    public UILabel titleLab;
    public GameObject confirmBtn;
    public GameObject oneBtn;
    public GameObject tenBtn;
    public GameObject effectObj;
    /// <summary>
    /// playEffectMusic is invoked whenever a reveal starts, in Play and for each later item in
    /// OnShakeComplete; playOneMusic is invoked each time an item finishes moving in.
    /// </summary>
    public PlayOneMusic playOneMusic;
    public PlayTenMusic playTenMusic;
    public PlayEffectMusic playEffectMusic;
    public List<OpenTreasureEffectItem> EffectItemsList = new List<OpenTreasureEffectItem>();
    /// <summary>
    /// Prefixed to the title only in a single-item draw whose item has needEffectBg set.
    /// </summary>
    public string congratulation = string.Empty;
    public Transform skip;
    /// <summary>
    /// The effect currently shown at endPos; every code path that spawns a new one, or lays the
    /// items out, destroys the old one first, so at most one exists at a time.
    /// </summary>
    private GameObject receiveEffect;

	
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
    {
	
	}
	
	void Update()
    {
	
	}

    /// <summary>
    /// Every clone is parented beside the template and starts at zero scale with its rotation
    /// script disabled, so nothing is visible until Play scales it in. For a count of 10, this
    /// yields items item_0 to item_9 with ItemID 0 to 9.
    /// </summary>
    public void CreateItems(int count)
    {
        ClearItems();
        for (int i = 0; i < count; i++)
        {
            GameObject item = GameObject.Instantiate(CopyItem) as GameObject;
            item.transform.parent = CopyItem.transform.parent;
            item.transform.localScale = Vector3.zero;
            item.transform.localPosition = Vector3.zero;
            item.transform.localEulerAngles = Vector3.zero;
            RotateInCircle circle = item.transform.GetComponent<RotateInCircle>();
            circle.enabled = false;
            OpenTreasureEffectItem tItem = item.GetComponent<OpenTreasureEffectItem>();
            // ItemID doubles as the index into EffectItemsList, itemsLab and Poses, and the item
            // passes it back through OnMoveComplete and OnShakeComplete, so it must match the
            // item's position in the list.
            tItem.ItemID = i;
            tItem.GetComponent<NGUIButtonEvent>().Tag = i.ToString();
            tItem.name = "item_" + i.ToString();
            EffectItemsList.Add(tItem);
        }
        // The template stays in the scene, so it is only shrunk to hide it.
        CopyItem.transform.localScale = Vector3.zero;
    }
    void OnDestroy()
    {
        ClearItems();
    }
    /// <summary>
    /// Resets the screen: it hides the buttons, destroys all clones, drops any live effect and
    /// blanks the labels. Clones are removed with DestroyImmediate so they are gone before
    /// CreateItems adds new ones to the same parent.
    /// </summary>
    void ClearItems()
    {
        tenBtn.transform.localScale = Vector3.zero;
        confirmBtn.transform.localScale = Vector3.zero;
        oneBtn.transform.localScale = Vector3.zero;
        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            GameObject.DestroyImmediate(EffectItemsList[i].gameObject);
        }
        EffectItemsList.Clear();
        if (receiveEffect != null)
        {
            GameObject.Destroy(receiveEffect);
            receiveEffect = null;
        }
        for (int i = 0; i < itemsLab.Length; i++)
        {
            itemsLab[i].text = string.Empty;
        }
        titleLab.text = string.Empty;
    }
    /// <summary>
    /// Starts the reveal with the first item only, and later items are started one at a time from
    /// OnShakeComplete. With an empty list, this call only plays the effect music.
    /// </summary>
    public void Play()
    {
        if (playEffectMusic != null)
        {
            playEffectMusic.Invoke();
        }
        if (EffectItemsList.Count == 1)
        {
            // The single-item case differs from the multi-item branch below only in enlarging the
            // first item's effect background to 500 by 500.
            EffectItemsList[0].effectBg.width = 500;
            EffectItemsList[0].effectBg.height = 500;
            // The plain white effect shortens the wait before the item appears to 0.7 seconds,
            // while every other effect name waits 3 seconds.
            if (EffectItemsList[0].effectName.Equals("fx_ui_chouka_white_normal"))
            {
                receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
                receiveEffect.transform.parent = endPos.transform;
                receiveEffect.transform.localPosition = Vector3.zero;
                receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[0].gameObject.transform.parent = endPos.transform;
                EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;

                Renderer[] renders = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    // Every renderer of the spawned effect gets the same render queue value, so
                    // the whole effect is drawn in one layer.
                    renders[i].renderer.material.renderQueue = 3081;
                }
                // iTween sends the oncomplete message to the tweened item itself, so it reaches
                // OpenTreasureEffectItem.OnMoveComplete, which calls back here with the item's
                // ItemID.
                iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
            }
            else
            {
                receiveEffect = Seed.App.game.resMgr.Instantiate(EffectItemsList[0].effectName, false) as GameObject;
                receiveEffect.transform.parent = endPos.transform;
                receiveEffect.transform.localPosition = Vector3.zero;
                receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[0].gameObject.transform.parent = endPos.transform;
                EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;

                Renderer[] renders = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    renders[i].renderer.material.renderQueue = 3081;
                }
                iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 3f, "oncomplete", "OnMoveComplete"));
            }
        }
        else if (EffectItemsList.Count > 1)
        {
            if (EffectItemsList[0].effectName.Equals("fx_ui_chouka_white_normal"))
            {
                receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
                receiveEffect.transform.parent = endPos.transform;
                receiveEffect.transform.localPosition = Vector3.zero;
                receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[0].gameObject.transform.parent = endPos.transform;
                EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;

                Renderer[] renders = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    renders[i].renderer.material.renderQueue = 3081;
                }
                iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
            }
            else
            {
                receiveEffect = Seed.App.game.resMgr.Instantiate(EffectItemsList[0].effectName, false) as GameObject;
                receiveEffect.transform.parent = endPos.transform;
                receiveEffect.transform.localPosition = Vector3.zero;
                receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[0].gameObject.transform.parent = endPos.transform;
                EffectItemsList[0].gameObject.transform.localPosition = Vector3.zero;

                Renderer[] renders = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    renders[i].renderer.material.renderQueue = 3081;
                }
                iTween.ScaleTo(EffectItemsList[0].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 3f, "oncomplete", "OnMoveComplete"));
            }
        }
    }
    /// <summary>
    /// Runs when an item's 1.7 second hold ends, in multi-item draws only. For 10 items, an index
    /// of 0 to 8 hides that item and reveals the next, and an index of 9 lays everything out.
    /// </summary>
    public void OnShakeComplete(int index)
    {
        if (index + 1 == EffectItemsList.Count)
        {
            ShowAllItems();
            skip.localScale = Vector3.zero;
        }
        if (index + 1 < EffectItemsList.Count)
        {
            titleLab.text = string.Empty;
            // The item is deactivated rather than destroyed because ShowAllItems reactivates it
            // for the final layout.
            EffectItemsList[index].gameObject.SetActive(false);
            if (receiveEffect != null)
            {
                GameObject.Destroy(receiveEffect);
                receiveEffect = null;
            }

            if (EffectItemsList[index+1].effectName.Equals("fx_ui_chouka_white_normal"))
            {
                // A new effect is created for every item; the previous one is destroyed above and
                // the last one is destroyed in ShowAllItems.
                receiveEffect = Seed.App.game.resMgr.Instantiate("fx_ui_chouka_white_normal", false) as GameObject;
                receiveEffect.transform.parent = endPos.transform;
                receiveEffect.transform.localPosition = Vector3.zero;
                receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[index + 1].gameObject.transform.parent = endPos.transform;
                EffectItemsList[index + 1].gameObject.transform.localPosition = Vector3.zero;

                Renderer[] renders = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    renders[i].renderer.material.renderQueue = 3081;
                }
                iTween.ScaleTo(EffectItemsList[index + 1].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 0.7f, "oncomplete", "OnMoveComplete"));
            }
            else
            {
                receiveEffect = Seed.App.game.resMgr.Instantiate(EffectItemsList[index + 1].effectName, false) as GameObject;
                receiveEffect.transform.parent = endPos.transform;
                receiveEffect.transform.localPosition = Vector3.zero;
                receiveEffect.transform.localScale = Vector3.one;

                EffectItemsList[index + 1].gameObject.transform.parent = endPos.transform;
                EffectItemsList[index + 1].gameObject.transform.localPosition = Vector3.zero;

                Renderer[] renders = receiveEffect.transform.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < renders.Length; i++)
                {
                    renders[i].renderer.material.renderQueue = 3081;
                }
                iTween.ScaleTo(EffectItemsList[index + 1].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.3f, "delay", 3f, "oncomplete", "OnMoveComplete"));
            }
            if (playEffectMusic != null)
            {
                playEffectMusic.Invoke();
            }
        }
    }
    /// <summary>
    /// Runs when an item has finished scaling in. For a single item, it shows the final title and
    /// the confirm and repeat buttons and ends the chain. For several items, it starts a hold tween
    /// that leads to OnShakeComplete.
    /// </summary>
    public void OnMoveComplete(int index)
    {
        if (EffectItemsList[index].needEffectBg)
        {
            EffectItemsList[index].effectBg.enabled = true;
            EffectItemsList[index].effectPs.Play();
        }
        if (EffectItemsList.Count == 1)
        {
            if (EffectItemsList[index].needEffectBg)
            {
                titleLab.text = congratulation + EffectItemsList[index].Title;
            }
            else
            {
                titleLab.text = EffectItemsList[index].Title;
            }
            confirmBtn.transform.localScale = Vector3.one;
            oneBtn.transform.localScale = Vector3.one;
        }
        else
        {
            itemsLab[index].text = EffectItemsList[index].Title;
            // The item's own label is filled in but kept hidden until ShowAllItems scales it back
            // up.
            itemsLab[index].gameObject.transform.localScale = Vector3.zero;
            titleLab.text = EffectItemsList[index].Title;
            // The item is already at scale one, so this tween only adds a 1.7 second pause before
            // OnShakeComplete fires.
            iTween.ScaleTo(EffectItemsList[index].gameObject, iTween.Hash("scale", Vector3.one, "time", 1.7f, "oncomplete", "OnShakeComplete"));
        }
        if (playOneMusic != null)
        {
            playOneMusic.Invoke();
        }
    }
    /// <summary>
    /// Skips the rest of the sequence: stopped tweens never fire their oncomplete messages, so the
    /// callback chain ends here and the final layout is shown at once.
    /// </summary>
    public void StropItween()
    {
        skip.localScale = Vector3.zero;
        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            iTween.Stop(EffectItemsList[i].gameObject);
        }
        ShowAllItems();
    }
    /// <summary>
    /// Builds the final layout, reached either after the last item's hold ends or from StropItween.
    /// Item i moves under Poses[i] and uses itemsLab[i], so both arrays need at least as many
    /// entries as EffectItemsList.
    /// </summary>
    public void ShowAllItems()
    {
        titleLab.text = string.Empty;
        // Poses[0]'s parent is the container of all positions, so the whole grid is shifted down
        // 150 units as one group.
        Poses[0].transform.parent.transform.localPosition = new Vector3(0f, -150f, 0f);
        for (int i = 0; i < EffectItemsList.Count; i++)
        {
            EffectItemsList[i].transform.parent = Poses[i].transform;
            EffectItemsList[i].transform.localPosition = Vector3.zero;
            EffectItemsList[i].gameObject.SetActive(true);
            EffectItemsList[i].transform.localScale = Vector3.one;
            itemsLab[i].gameObject.transform.localScale = Vector3.one;
            itemsLab[i].text = EffectItemsList[i].Title;
            EffectItemsList[i].transform.localEulerAngles = Vector3.zero;
            RotateInCircle circle = EffectItemsList[i].transform.GetComponent<RotateInCircle>();
            circle.enabled = false;
            if (EffectItemsList[i].needEffectBg)
            {
                EffectItemsList[i].effectBg.enabled = true;
                EffectItemsList[i].effectPs.Play();
            }
        }
        // The multi-item layout ends with the confirm and ten-draw buttons; a single-item draw
        // ends in OnMoveComplete with the one-draw button instead.
        confirmBtn.transform.localScale = Vector3.one;
        tenBtn.transform.localScale = Vector3.one;
        if (receiveEffect != null)
        {
            GameObject.Destroy(receiveEffect);
            receiveEffect = null;
        }
    }
}
