/*
 * Holds an input field and a title for a shared input dialog, reachable through a static instance.
 * It also has an upload coroutine, started by StartUpload, that posts a small byte payload as a
 * form file. After a completed upload it waits five seconds, downloads the file back and logs
 * whether it holds level tags.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;

using Seed;

public class CommonInput : MonoBehaviour
{
	public static CommonInput Instance = null;
	public UIInput input;
	public UILabel title;

	void Awake()
	{
		Instance = this;
	}

	void StartUpload()
	{
		// The coroutine is started by its name, so renaming UploadLevel would stop this call from
		// finding it.
		StartCoroutine("UploadLevel");
	}
	private IEnumerator UploadLevel()
	{
		byte[] levelData = System.Text.Encoding.Default.GetBytes("this is test");
		string fileName = "text1";

		WWWForm form = new WWWForm();
		print("form created ");
		form.AddField("action", "level upload");
		// The form carries both a text field and a binary part under the same name "file".
		form.AddField("file", "file");
		
		form.AddBinaryData("file", levelData, fileName, "text/xml");
		print("binary data added ");
		WWW w = new WWW("http://www.yourdomainname.com/LevelUpload.php",form);
		print("www created");
		// Yielding the WWW suspends the coroutine until the request finishes.
		yield return w;
		print("after yield w");

		if ( w.error != null ) {
			print("error");
			print( w.error );
		} else
			if (w.uploadProgress == 1 && w.isDone ) 
			{
				yield return new WaitForSeconds(5);
				WWW w2 = new WWW("http://www.yourdomainname.com/Levels/" + fileName);
				yield return w2;
				if (w2.error != null) 
				{
					print("error 2");
					print( w2.error );
				}
				else 
					if(w2.text != null && w2.text != string.Empty)
					{
						// Content counts as valid only when it contains both the opening and the
						// closing level tag; null or empty text is reported as empty.
						if(w2.text.Contains("<level>") && w2.text.Contains("</level>"))
						{
							print("Level File "+ fileName+" Contents are: \n\n" + w2.text);
							print ("Finished Uploading Level " + fileName);
						}
						else
						{
							print ("Level File " + fileName+ " is Invalid");
						}
					}
					else
					{
						print ("Level File " + fileName+ " is Empty");
					}
			}
	}
}
