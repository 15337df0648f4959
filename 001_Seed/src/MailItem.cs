using UnityEngine;

/// <summary>
/// One row of the mail list; Mail fills its widgets.
/// </summary>
public class MailItem : MonoBehaviour
{
	public UISprite mailstate;		//read or unread
	public UISprite mailcontent;	//attachment mark
	public UISprite mailsystem;		//system mail mark
	public UILabel mailname;
	public UILabel mailtime;
}
