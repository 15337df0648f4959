using UnityEngine;
using Seed;

/// <summary>
/// The message box of the start flows. They run before the database opens and any frame can be
/// shown, so the box is a prefab of its own (Resources/Prefab/MsgBox), as the loading bar is. Its
/// buttons answer as the SDK's alert view does: ALTER_RES.ENTER for the first, CANCEL for the
/// second. A box shown with hide false stays up after the answer.
/// </summary>
public class MsgBox : MonoBehaviour
{
	public static MsgBox Instance = null;

	public UILabel titleLab;
	public UILabel msgLab;
	public GameObject button1;
	public UILabel button1Lab;
	public GameObject button2;
	public UILabel button2Lab;

	MsgCallBack callBack;
	bool hide;

	void Awake()
	{
		Instance = this;
		UIEventListener.Get(button1).onClick = delegate { Answer(ALTER_RES.ENTER); };
		UIEventListener.Get(button2).onClick = delegate { Answer(ALTER_RES.CANCEL); };
	}

	/// <summary>
	/// One button with the prefab's own text; the answer goes to PlatformDefine.alterres, which the
	/// flow waits on.
	/// </summary>
	public static void ShowMsgBox(string msg, string title)
	{
		Show(msg, title, null, null, delegate(int choice) { PlatformDefine.alterres = choice; }, true);
	}

	public static void ShowMsgBox(string msg, string title, string button, MsgCallBack callBack, bool hide)
	{
		Show(msg, title, button, null, callBack, hide);
	}

	public static void ShowMsgBox(string msg, string title, string button1, string button2, MsgCallBack callBack)
	{
		Show(msg, title, button1, button2, callBack, true);
	}

	static void Show(string msg, string title, string text1, string text2, MsgCallBack callBack, bool hide)
	{
		if (Instance == null)
		{
			Instantiate(Resources.Load("Prefab/MsgBox"));
		}
		Instance.msgLab.text = msg;
		Instance.titleLab.text = title;
		if (text1 != null)
		{
			Instance.button1Lab.text = text1;
		}
		if (text2 != null)
		{
			Instance.button2Lab.text = text2;
		}
		Instance.button2.SetActive(text2 != null);
		Instance.callBack = callBack;
		Instance.hide = hide;
		Instance.gameObject.SetActive(true);
	}

	void Answer(int choice)
	{
		if (hide)
		{
			gameObject.SetActive(false);
		}
		if (callBack != null)
		{
			callBack(choice);
		}
	}
}
