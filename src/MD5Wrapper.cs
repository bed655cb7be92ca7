using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using System;

[NotConverted]
static public class MD5Wrapper
{
	/// <summary>
	/// Returns the lowercase hex MD5 of the UTF-8 bytes of the input. A null input throws from
	/// GetBytes.
	/// </summary>
	public static string Md5Sum(string strToEncrypt)
	{
		// Create a new Encoder
		UTF8Encoding ue = new UTF8Encoding();

		// Convert the string into an array of Bytes
		byte[] bytes = ue.GetBytes(strToEncrypt);

		// Create our MD5 crypto object
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

		// md5.ComputeHash() hashes the byte array
		byte[] hashBytes = md5.ComputeHash(bytes);

		// Now iterate through each hashed byte
		// We want exactly 32 characters back, which is what we ordinarily expect from MD5
		string hashString = string.Empty;
		// Each byte becomes two hex digits, e.g. 0x0A becomes "0a"; 16 bytes give 32 characters.
		for (int i = 0; i < hashBytes.Length; i++)
		{
			// Convert.ToString(int, baseConversion) method does not pad
			// any 0s, so we need to do that afterwards
			hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		// Whenever converting a hex string keep in mind that the 0 placeholder for a hexadecimal byte is 2 digits, not 1
		// PadLeft(value, number) returns string.length = number
		return hashString.PadLeft(32, '0');
	}

}
