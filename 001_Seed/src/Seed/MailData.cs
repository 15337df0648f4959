/*
 * Plain data holders for a mail message and its attached items; MailItemList is an untyped
 * ArrayList, so readers must cast what it holds.
 */
using System;
using System.Collections;

namespace Seed
{
	public class MailItemData
	{
		public int type;
		public int id;
		public int count;
	}
	
	public class MailInfo
	{
		public Int64 id;
		public string title;
		public string content = string.Empty;
		public System.Collections.ArrayList MailItemList = new System.Collections.ArrayList();
		public int state;
		public int time;
		public int remaintime;
		public bool bOther;
	}
}
