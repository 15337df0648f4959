/*
 * One tag row in the star map column. It shows an icon, level and name, keeps the tag id for
 * lookups and button clicks, and highlights itself when its id is the selected one.
 */
using UnityEngine;

public class ConstellationStarMapTag : MonoBehaviour
{
	public UISprite iconSpr;
	public UILabel lvLab;
	public UILabel nameLab;
	public Transform selectTra;
	public NGUIButtonEvent buttonEvent;
	
	public int TagId
	{
		get{return tagId;}	
	}
	
	private int tagId;
	
	public void SetInfo(ConstellationUIInfo.StarMapTag info)
	{
		iconSpr.spriteName = info.icon;
		lvLab.text = info.level;
		nameLab.text = info.name;
		tagId = info.tagId;
		// The button carries the id as text so the click handler can tell rows apart.
		buttonEvent.Tag = info.tagId.ToString();
	}
	
	public void isSelect(int id)
	{
		if(tagId == id)
		{
			selectTra.localScale = Vector3.one;
		}
		else
		{
			selectTra.localScale = Vector3.zero;	
		}
	}
	
    /// <summary>
    /// Passes drags on to the star map column, so dragging a row scrolls the list.
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        Constellation.
        Instance.starMapInfoPop.tagCol.OnDrag(delta);
    }
}
