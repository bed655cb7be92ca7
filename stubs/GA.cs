// Stand-in for the analytics SDK (GA, GA_Queue, GA_Submit, GA_ServerFieldTypes): events are queued in
// memory, in order, and each is written to the console; nothing is sent to an analytics server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public static class GA
{
	public static void LogWarning (string message)
	{
		Console.WriteLine ("Warning: " + message);
	}

	public static class API
	{
		public static class Design
		{
			public static void NewEvent (string eventName)
			{
				GA_Queue.AddItem (new Hashtable { { "event_id", eventName } }, GA_Submit.CategoryType.GA_Design, false);
			}
		}
	}
}

public static class GA_Queue
{
	public static readonly List<(Hashtable item, GA_Submit.CategoryType category)> Items = new List<(Hashtable, GA_Submit.CategoryType)> ();

	public static void AddItem (Hashtable item, GA_Submit.CategoryType category, bool urgent)
	{
		Items.Add ((item, category));
		Console.WriteLine ("GA " + category + ": " + string.Join (", ", item.Keys.Cast<object> ().OrderBy (k => k.ToString ()).Select (k => k + "=" + item [k])));
	}
}

public static class GA_Submit
{
	public enum CategoryType { GA_User, GA_Design }
}

public static class GA_ServerFieldTypes
{
	public enum FieldType
	{
		Gender, Birth_year, Friend_Count, Ios_id, Android_id, Platform, Device, Os, OsVersion, Sdk,
		InstallPublisher, InstallSite, InstallCampaign, InstallAdgroup, InstallAd, InstallKeyword, FacebookID, AndroidAdID
	}

	/// <summary>The name each field is sent under: its own name in lower case.</summary>
	public static readonly Dictionary<FieldType, string> Fields = Enum.GetValues<FieldType> ().ToDictionary (f => f, f => f.ToString ().ToLowerInvariant ());
}
