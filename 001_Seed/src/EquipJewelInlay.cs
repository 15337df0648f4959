using UnityEngine;

/// <summary>
/// The jewel tab's popup beside the selected socket.
/// </summary>
public class EquipJewelInlay : MonoBehaviour
{
	public GameObject btn;
	public NGUIButtonEvent updateBtn;
	public GameObject removeBtn;

	private Vector3 removePos;

	void Awake()
	{
		removePos = removeBtn.transform.localPosition;
	}

	/// <summary>
	/// 0 hides the popup (empty socket), 1 offers removing the jewel, 2 also upgrading it.
	/// </summary>
	public void SetBtn(int state)
	{
		btn.SetActive(state > 0);
		updateBtn.transform.localScale = Vector3.one;
		updateBtn.ButtonEnable = state == 2;
		removeBtn.transform.localPosition = removePos;
	}
}
