/*
 * Builds one new-user analytics event as a Hashtable, keyed by the server field names looked up in
 * GA_ServerFieldTypes.Fields, and queues it with GA_Queue.AddItem under the GA_User category. The
 * three NewUser overloads all forward to CreateNewUser and pass null for fields they do not take.
 * Each field is added only when it carries a value, and an event with no fields is not queued; a
 * warning is logged instead.
 */
using System.Collections;
using UnityEngine;

public class GA_User
{
	/// <summary>
	/// Unknown adds no gender field to the event.
	/// </summary>
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2
	}

	public GA_User () { }

	/// <summary>
	/// Sends only gender, birth year and friend count. Gender.Unknown with both counts null queues
	/// nothing.
	/// </summary>
	public void NewUser(Gender gender, int? birth_year, int? friend_count)
	{
		CreateNewUser(gender, birth_year, friend_count, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
	}

	/// <summary>
	/// Adds the device and platform fields plus android_adID; the install and facebook fields are
	/// passed as null.
	/// </summary>
	public void NewUser(Gender gender, int? birth_year, int? friend_count, string ios_id, string android_id, string platform, string device, string os, string osVersion, string sdk, string android_adID)
	{
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, null, null, null, null, null, null, null, android_adID);
	}

	public void NewUser (Gender gender, int? birth_year, int? friend_count,string ios_id,string android_id,string platform,
	                          string device, string os, string osVersion, string sdk,
	                          string installPublisher,string installSite,string installCampaign,string installAdgroup,string installAd,string installKeyword,
	                          string facebookID, string android_adID)
	{
		CreateNewUser(gender, birth_year, friend_count, ios_id, android_id, platform, device, os, osVersion, sdk, installPublisher, installSite, installCampaign, installAdgroup, installAd, installKeyword, facebookID, android_adID);
	}

	void CreateNewUser(Gender gender, int? birth_year, int? friend_count,string ios_id,string android_id,string platform,
	                          string device, string os, string osVersion, string sdk,
	                          string installPublisher,string installSite,string installCampaign,string installAdgroup,string installAd,string installKeyword,
	                          string facebookID, string android_adID)
	{
		Hashtable eventData = new Hashtable();

		// Gender is stored as a char, 'M' or 'F'.
		if (gender == Gender.Male)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'M');
		}
		else if (gender == Gender.Female)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Gender], 'F');
		}
		
		// A birth year of 0 is treated as absent; 1990 is stored as the string "1990".
		if (birth_year.HasValue && birth_year.Value != 0)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Birth_year], birth_year.ToString());
		}
		
		// Unlike birth year, a friend count of 0 is still sent, as "0".
		if (friend_count.HasValue)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Friend_Count], friend_count.ToString());
		}

		// Only null skips a string field, so an empty string is still added.
		if(ios_id != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Ios_id], ios_id);
		}

		if(android_id != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Android_id], android_id);
		}

		if(platform != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Platform], platform);
		}

		if(device != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Device], device);
		}

		if(os != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Os], os);
		}

		if(osVersion != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.OsVersion], osVersion);
		}

		if(sdk != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.Sdk], sdk);
		}

		if(installPublisher != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallPublisher], installPublisher);
		}

		if(installSite != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallSite], installSite);
		}

		if(installCampaign != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallCampaign], installCampaign);
		}

		if(installAdgroup != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAdgroup], installAdgroup);
		}

		if(installAd != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallAd], installAd);
		}

		if(installKeyword != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.InstallKeyword], installKeyword);
		}

		if(facebookID != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.FacebookID], facebookID);
		}

		if(android_adID != null)
		{
			eventData.Add(GA_ServerFieldTypes.Fields[GA_ServerFieldTypes.FieldType.AndroidAdID], android_adID);
		}
		
		// For example, NewUser(Gender.Unknown, null, null) leaves the table empty, so it returns
		// here after logging a warning.
		if (eventData.Count == 0)
		{
			GA.LogWarning("GA: No data to send with NewUser event; event will not be added to queue");
			return;
		}
		
		GA_Queue.AddItem(eventData, GA_Submit.CategoryType.GA_User, false);
	}
}
