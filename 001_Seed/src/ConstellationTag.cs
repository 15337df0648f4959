/*
 * One constellation tag. It loads its icon, switches between locked and unlocked visuals, and
 * stores its id in the button tag. BeSelect is called with the chosen tag, and only that tag is
 * enlarged and lit.
 */
using UnityEngine;

public class ConstellationTag : MonoBehaviour
{
	public DynamicTexture iconSpr;
	public Transform lockTra;
	public Transform unlockTra;
	private bool isLockFlag;

	public GameObject tagEffect;

    public GUIModel guiMod;
	
	
	
	
	public void SetInfo(string iconName,bool islock,int id)
	{
		iconSpr.SetTexture(iconName);
		Lock(islock);
		GetComponent<NGUIButtonEvent>().Tag = id.ToString();
	}
	
	public void Lock(bool isLock)
	{
		isLockFlag = isLock;
		if(isLock == true)
		{
			lockTra.localScale = Vector3.one;
			unlockTra.localScale = Vector3.zero;
		}
		else
		{
			lockTra.localScale = Vector3.zero;
			unlockTra.localScale = Vector3.one;
		}
	}
	
	public void BeSelect(ConstellationTag tag)
	{
		// A locked tag ignores selection and keeps its current look.
		if(isLockFlag == true)	return;
		
		if(tag == this)
		{
			tagEffect.SetActive(true);
            this.guiMod.UpCount = 0;
            // The chosen tag's unlocked visual grows to 1.3 times its size, and every other
            // unlocked tag returns to 1.
            unlockTra.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
		}
		else
		{
			tagEffect.SetActive(false);
            unlockTra.transform.localScale = Vector3.one;
		}
	}
	
    private void OnDrag(Vector2 delta)
    {
        Constellation.Instance.OnDrag(delta);
    }
}
