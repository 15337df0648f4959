// Stand-in for the NGUI widget library: UISpriteData, one sprite of an atlas.
[System.Serializable]
public class UISpriteData
{
	public string name;
	public int paddingLeft;
	public int paddingRight;
	public int paddingTop;
	public int paddingBottom;
}
