/*
 * Shows one harassment entry: a type label, and a message indented by spaceCount spaces.
 */
using UnityEngine;

public class HomelandMolestItem : MonoBehaviour
{
    public int spaceCount;
	public UILabel molestTypeLabel;
	public UILabel messageLabel;

    public void setMolestType(string type)
    {
        molestTypeLabel.text = type;
    }

    public void setMessage(string message)
    {
        string spaceString ="";
        // For example, spaceCount 3 and "hi" give "   hi".
        for(int i=0;i<spaceCount;i++)
        {
            spaceString += " ";
        }
        messageLabel.text = spaceString+message;
    }
}
