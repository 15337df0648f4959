/*
 * Builds a horizontal strip of map cards from a hidden template and scrolls it one card per drag.
 * Each AddMap call places its card one mapWidth to the right of the previous one and records its
 * id in mapList. SetMap shifts the whole content by minus that width, so the chosen card sits at
 * the content origin. Both drags and SetMap use mapIndex as the current position.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creating a team room: the maps side by side (a drag moves to the next one unless matching locks
/// it), each with its drops (a drop's tag is its item id), and matching.
/// </summary>
public class CreateRoom : MonoBehaviour
{
	/// <summary>
	/// Pairs a server map id with the card built for it; a card's index in mapList is its index in
	/// the strip.
	/// </summary>
	public class MapItem
	{
		public int mapId;
		public Transform trans;
	}

	public static CreateRoom Instance = null;

	public List<MapItem> mapList = new List<MapItem>();
	public int mapIndex = 0;
	/// <summary>
	/// While true, OnDrag never changes the map.
	/// </summary>
	public bool LockMoving = false;
	public GameObject copyMap;
	public Transform content;
	public int mapWidth = 500;
	public int dropWidth = 90;
	public GameObject MatchButton;
	public UISprite buttonbg;
	public NGUIButtonEvent InviteButton;
	public GameObject MatchObject;
	public UILabel MatchTitle;
	public UILabel MatchTime;
	public UILabel MatchAverageTime;

	void Awake()
	{
		Instance = this;
		// The template is hidden by zero scale rather than deactivated, and every clone is set
		// back to scale one.
		copyMap.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// drops is "id,bg,icon" triples joined by commas; a locked map is marked.
	/// </summary>
	public void AddMap(int id, string name, string icon, string level, string stamina, string challenge, bool isLock, string drops)
	{
		GameObject obj = Instantiate(copyMap) as GameObject;
		obj.transform.parent = content;
		obj.transform.localScale = Vector3.one;
		// With mapWidth 500, the third map added (Count 2) sits at x = 1000.
		obj.transform.localPosition = new Vector3(mapWidth * mapList.Count, 0, 0);
		Transform map = obj.transform;
		map.GetComponentInChildren<DynamicTexture>().SetTexture(icon);
		map.FindChild("details/Name").GetComponent<UILabel>().text = name;
		map.FindChild("details/Level").GetComponent<UILabel>().text = level;
		map.FindChild("details/Stamina").GetComponent<UILabel>().text = stamina;
		map.FindChild("details/Challenge").GetComponent<UILabel>().text = challenge;
		map.FindChild("Lock").gameObject.SetActive(isLock);
		Transform copyDrop = map.FindChild("details/Drop");
		// The drop template is hidden the same way; clones share its parent so they stay inside
		// the card.
		copyDrop.localScale = Vector3.zero;
		string[] infos = drops.Split(',');
		// Only complete triples are read: a trailing id or id,bg is ignored, and an empty drops
		// string splits to one element and adds no drop.
		for (int i = 0; i + 2 < infos.Length; i += 3)
		{
			GameObject drop = Instantiate(copyDrop.gameObject) as GameObject;
			drop.transform.parent = copyDrop.parent;
			drop.transform.localScale = Vector3.one;
			// dropWidth * i is multiplied before the division, so the fourth triple (i = 6) lands
			// at 90 * 6 / 3 = 180 past the template.
			drop.transform.localPosition = copyDrop.localPosition + new Vector3(dropWidth * i / 3, 0, 0);
			drop.GetComponentInChildren<NGUIButtonEvent>().Tag = infos[i];
			drop.GetComponentInChildren<UISprite>().spriteName = infos[i + 1];
			drop.GetComponentInChildren<DynamicTexture>().SetTexture(infos[i + 2]);
		}
		MapItem item = new MapItem();
		item.mapId = id;
		item.trans = map;
		mapList.Add(item);
	}

	public void SetMap(int index)
	{
		mapIndex = index;
		// Index 2 with mapWidth 500 puts content at x = -1000, which brings the card placed at
		// +1000 to the origin; y and z are kept.
		content.localPosition = new Vector3(-mapWidth * index, content.localPosition.y, content.localPosition.z);
	}

	void OnDrag(Vector2 delta)
	{
		// Dragging left (negative x) moves to the next map, and dragging right moves to the
		// previous one.
		int next = mapIndex + (delta.x < 0 ? 1 : -1);
		// Moves of 5 units or less are ignored. A step past either end is dropped, so from map 0 a
		// right drag does nothing.
		if (!LockMoving && Mathf.Abs(delta.x) > 5 && next >= 0 && next < mapList.Count)
		{
			SetMap(next);
		}
	}
}
