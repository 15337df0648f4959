using UnityEngine;

/// <summary>
/// A goods category tab of the shop; its button carries the category id.
/// </summary>
public class ShopTypeTag : MonoBehaviour
{
		public int id;
		public UILabel nameLab;
		public NGUIButtonEvent button;
		public Transform selectTra;		//shown while the category is selected

		public void SetInfo(ShopUIInfo.TypeTagUIInfo info)
		{
				id = info.id;
				nameLab.text = info.name;
				button.Tag = info.id.ToString();
		}

		public void BeSelect(int tagId)
		{
				selectTra.localScale = tagId == id ? Vector3.one : Vector3.zero;
		}
}
