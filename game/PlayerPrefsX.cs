using UnityEngine;
using System;
using System.Collections.Generic;
using CompilerGenerated;

/// <summary>
/// Keeps an int array in one PlayerPrefs string: a byte for ArrayType.Int32, then four bytes an
/// int, in Base64.
/// </summary>
public class PlayerPrefsX
{
	public static bool SetIntArray (string key, int[] intArray)
	{
		byte[] bytes = new byte[1 + intArray.Length * 4];
		bytes[0] = (byte)ArrayType.Int32;
		IntArrayAdapter.Adapt(ConvertFromInt)(intArray, bytes, 1);
		PlayerPrefs.SetString(key, Convert.ToBase64String(bytes));
		return true;
	}

	// A missing key reads as an empty array.
	public static int[] GetIntArray (string key)
	{
		List<int> intList = new List<int>();
		byte[] bytes = Convert.FromBase64String(PlayerPrefs.GetString(key));
		IntListAdapter.Adapt(ConvertToInt)(intList, bytes);
		return intList.ToArray();
	}

	static void ConvertFromInt (int[] array, byte[] bytes, int offset)
	{
		for (int i = 0; i < array.Length; i++)
			BitConverter.GetBytes(array[i]).CopyTo(bytes, offset + i * 4);
	}

	static void ConvertToInt (List<int> list, byte[] bytes)
	{
		for (int i = 1; i + 4 <= bytes.Length; i += 4)
			list.Add(BitConverter.ToInt32(bytes, i));
	}
}
