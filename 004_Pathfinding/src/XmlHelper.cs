/*
 * Converts delimited attribute text into numbers, flags, Unity vectors, arrays and key/value
 * pairs, and formats a few values back into text. Lists are split on '|', vector components on
 * ',', and pairs or indexed fields on '#', so a vector list looks like "1,2,3|4,5,6". The array,
 * pair and Get*Value helpers split first and pass each piece to a single-value converter. Empty
 * input mostly goes to Debuger and returns a zero or empty default, while malformed text in the
 * Convert-based converters throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Holds no state; the first GetIntValue overload is an extension method, so "3#4".GetIntValue(1)
/// can be called directly on a string.
/// </summary>
public static class XmlHelper
{
	/// <summary>
	/// Only an optional minus sign followed by digits passes, so "+5", " 5" and "1.0" return 0 with
	/// a warning, while "3000000000" passes the pattern and throws OverflowException from
	/// Convert.ToInt32.
	/// </summary>
	public static int Str2Int(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Int@ string is null...");
			return 0;
		}
		if (!Regex.IsMatch(str, "^-?\\d+$"))
		{
			Debuger.LogWarning("format error: int");
			return 0;
		}
		return Convert.ToInt32(str);
	}

	/// <summary>
	/// Splits on '|' and converts each piece with Convert.ToInt32 rather than Str2Int, so "3|5|-1"
	/// gives [3, 5, -1] but an empty piece as in "1||2" throws FormatException.
	/// </summary>
	public static int[] Str2IntArray(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2IntArray@ string is null...");
			return new int[0];
		}
		string[] parts = str.Split(new char[]
		{
			'|'
		});
		if (parts.Length < 1)
		{
			Debuger.LogError("Error: " + str + " Str2IntArray@ string format is error");
			return new int[0];
		}
		int[] result = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			result[i] = Convert.ToInt32(parts[i]);
		}
		return result;
	}

	/// <summary>
	/// Anything that is not empty goes straight to Convert.ToSingle under the current culture and
	/// throws on non-numeric text.
	/// </summary>
	public static float Str2Float(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Float@ string is null...");
			return 0f;
		}
		return Convert.ToSingle(str);
	}

	/// <summary>
	/// Only "0" and "false" in any casing count as false, so "1", "yes" and even "no" all return
	/// true.
	/// </summary>
	public static bool Str2Bool(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Bool@ string is null...");
			return false;
		}
		return !(str == "0") && (Convert.ToString(str).ToLower() != "false");
	}

	/// <summary>
	/// Unlike Str2Int there is no pattern check, so Convert.ToInt64 throws on text like "12a".
	/// </summary>
	public static long Str2Long(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Long@ string is null...");
			return 0L;
		}
		return Convert.ToInt64(str);
	}

	/// <summary>
	/// Empty input returns an empty array without logging; pieces keep their spaces and empty
	/// entries, so "a| b" gives "a" and " b".
	/// </summary>
	public static string[] Str2StrArray(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return new string[0];
		}
		return str.Split(new char[]
		{
			'|'
		});
	}

	/// <summary>
	/// Exactly two comma-separated numbers are required: "1,2" gives (1,2), while "1,2,3" is
	/// reported and returns zero instead of dropping the extra part.
	/// </summary>
	public static Vector2 Str2Vector2(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Vector2@ string is null...");
			return Vector2.zero;
		}
		string[] parts = str.Split(new char[]
		{
			','
		});
		if (parts.Length == 2)
		{
			return new Vector2(Convert.ToSingle(parts[0]), Convert.ToSingle(parts[1]));
		}
		Debuger.LogError("Error: " + str + " Str2Vector2@ string format is error");
		return Vector2.zero;
	}

	public static string Vector2ToString(Vector2 vec)
	{
		return string.Format("{0},{1}", vec.x, vec.y);
	}

	public static Vector3 Str2Vector3(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Vector3@ string is null...");
			return Vector3.zero;
		}
		string[] parts = str.Split(new char[]
		{
			','
		});
		if (parts.Length == 3)
		{
			return new Vector3(Convert.ToSingle(parts[0]), Convert.ToSingle(parts[1]), Convert.ToSingle(parts[2]));
		}
		Debuger.LogError("Error: " + str + " Str2Vector3@ string format is error");
		return Vector3.zero;
	}

	public static Vector4 Str2Vector4(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Vector4@ string is null...");
			// Vector3.zero converts implicitly to a Vector4 with w set to 0, so the failure value
			// is all zeros.
			return Vector3.zero;
		}
		string[] parts = str.Split(new char[]
		{
			','
		});
		if (parts.Length == 4)
		{
			return new Vector4(Convert.ToSingle(parts[0]), Convert.ToSingle(parts[1]), Convert.ToSingle(parts[2]), Convert.ToSingle(parts[3]));
		}
		Debuger.LogError("Error: " + str + " Str2Vector4@ string format is error");
		return Vector3.zero;
	}

	/// <summary>
	/// A bad entry keeps its slot: "1,2,3|oops" yields two vectors, the second zero after an error
	/// from Str2Vector3, though a non-numeric component such as "1,2,x" throws.
	/// </summary>
	public static Vector3[] Str2Vector3Array(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Vector3Array@ string is null...");
			return new Vector3[0];
		}
		string[] parts = str.Split(new char[]
		{
			'|'
		});
		if (parts.Length < 1)
		{
			Debuger.LogError("Error: " + str + " Str2Vector3Array@ string format is error");
			return new Vector3[0];
		}
		Vector3[] result = new Vector3[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			result[i] = XmlHelper.Str2Vector3(parts[i]);
		}
		return result;
	}

	public static Vector4[] Str2Vector4Array(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2Vector4Array@ string is null...");
			return new Vector4[0];
		}
		string[] parts = str.Split(new char[]
		{
			'|'
		});
		if (parts.Length == 0)
		{
			Debuger.LogError("Error: " + str + " Str2Vector4Array@ string format is error");
			return new Vector4[0];
		}
		Vector4[] result = new Vector4[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			result[i] = XmlHelper.Str2Vector4(parts[i]);
		}
		return result;
	}

	public static string Vector3ToString(Vector3 vec)
	{
		return string.Format("{0},{1},{2}", vec.x, vec.y, vec.z);
	}

	/// <summary>
	/// Each component is rounded through double with Math.Round's default to-even midpoint rule,
	/// and decimals outside 0 to 15 make it throw; with 2 decimals, (1.2345, 0.678, 0) becomes
	/// about (1.23, 0.68, 0).
	/// </summary>
	public static Vector3 Vector3ToRound(Vector3 vec, int decimals)
	{
		float x = (float)System.Math.Round((double)vec.x, decimals);
		float y = (float)System.Math.Round((double)vec.y, decimals);
		float z = (float)System.Math.Round((double)vec.z, decimals);
		return new Vector3(x, y, z);
	}

	public static Vector2 Vector2ToRound(Vector2 vec, int decimals)
	{
		float x = (float)System.Math.Round((double)vec.x, decimals);
		float y = (float)System.Math.Round((double)vec.y, decimals);
		return new Vector2(x, y);
	}

	/// <summary>
	/// Pads minutes and seconds below 10 with a zero, so 125 gives "02:05"; minutes never roll into
	/// hours, so 3725 gives "62:05".
	/// </summary>
	public static string GetTimeStr(int second)
	{
		int minutePart = second / 60;
		int secondPart = second % 60;
		string timeStr = string.Empty;
		if (minutePart <= 9)
		{
			timeStr = "0" + minutePart + ":";
		}
		else
		{
			timeStr = minutePart + ":";
		}
		if (secondPart <= 9)
		{
			timeStr = timeStr + "0" + secondPart;
		}
		else
		{
			timeStr = timeStr + secondPart + string.Empty;
		}
		return timeStr;
	}

	/// <summary>
	/// Joins with '#', the separator the ref overload of Str2StrArray splits on, not the '|' of the
	/// other overload: ["a","b","c"] gives "a#b#c".
	/// </summary>
	public static string StrArray2Str(string[] strArray)
	{
		if (strArray == null || strArray.Length == 0)
		{
			return string.Empty;
		}
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < strArray.Length - 1; i++)
		{
			stringBuilder.Append(strArray[i]);
			stringBuilder.Append('#');
		}
		stringBuilder.Append(strArray[strArray.Length - 1]);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Truncates toward zero at four decimals through an int cast: 1.23456 becomes 12345.6, then
	/// 12345, then 1.2345, and -1.23456 gives -1.2345.
	/// </summary>
	public static float ToFloat4(float number)
	{
		int truncated = (int)(number * 10000f);
		return (float)truncated / 10000f;
	}

	/// <summary>
	/// Splits on '#'. A null array is replaced by the pieces; an existing array keeps its length,
	/// so only the first slots that have a matching piece are overwritten and the rest keep their
	/// old values. Empty input leaves the array untouched.
	/// </summary>
	public static void Str2StrArray(string str, ref string[] array)
	{
		if (string.IsNullOrEmpty(str))
		{
			return;
		}
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (array == null)
		{
			array = parts;
		}
		else
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (i < parts.Length)
				{
					array[i] = parts[i];
				}
			}
		}
	}

	/// <summary>
	/// Reads '|'-separated key#value pairs: "1#10|2#20" gives (1,10) and (2,20), and a piece
	/// without '#' becomes (0,0) after an error but keeps its slot.
	/// </summary>
	public static KeyValuePair<int, int>[] Str2IntToIntArray(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2IntToIntArray@ string is null...");
			return new KeyValuePair<int, int>[0];
		}
		string[] parts = str.Split(new char[]
		{
			'|'
		});
		if (parts.Length < 1)
		{
			Debuger.LogError("Error: " + str + " Str2IntToIntArray@ string format is error");
			return new KeyValuePair<int, int>[0];
		}
		KeyValuePair<int, int>[] result = new KeyValuePair<int, int>[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			result[i] = XmlHelper.Str2IntToInt(parts[i]);
		}
		return result;
	}

	public static KeyValuePair<int, int> Str2IntToInt(string str)
	{
		KeyValuePair<int, int> result = default(KeyValuePair<int, int>);
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2IntToInt@ string is null...");
			return result;
		}
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (parts.Length < 2)
		{
			Debuger.LogError("Error: " + str + " Str2IntToInt@ string format is error");
			return result;
		}
		return new KeyValuePair<int, int>(XmlHelper.Str2Int(parts[0]), XmlHelper.Str2Int(parts[1]));
	}

	public static KeyValuePair<string, int>[] Str2StringToIntArray(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2StringToIntArray@ string is null...");
			return new KeyValuePair<string, int>[0];
		}
		string[] parts = str.Split(new char[]
		{
			'|'
		});
		if (parts.Length < 1)
		{
			Debuger.LogError("Error: " + str + " Str2StringToIntArray@ string format is error");
			return new KeyValuePair<string, int>[0];
		}
		KeyValuePair<string, int>[] result = new KeyValuePair<string, int>[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			result[i] = XmlHelper.Str2StringToInt(parts[i]);
		}
		return result;
	}

	public static KeyValuePair<string, int> Str2StringToInt(string str)
	{
		KeyValuePair<string, int> result = default(KeyValuePair<string, int>);
		if (string.IsNullOrEmpty(str))
		{
			Debuger.LogError("Error: Str2StringToInt@ string is null...");
			return result;
		}
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (parts.Length < 2)
		{
			Debuger.LogError("Error: " + str + " Str2StringToInt@ string format is error");
			return result;
		}
		return new KeyValuePair<string, int>(parts[0], XmlHelper.Str2Int(parts[1]));
	}

	/// <summary>
	/// Splits on '#', so "5#7".GetIntValue(1) gives 7; an index outside the pieces gives 0 without
	/// logging, and a null string throws NullReferenceException from Split.
	/// </summary>
	public static int GetIntValue(this string str, int index = 0)
	{
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (index < parts.Length && index >= 0)
		{
			return XmlHelper.Str2Int(parts[index]);
		}
		return 0;
	}

	public static int GetIntValue(string str, int index, char symbol)
	{
		string[] parts = str.Split(new char[]
		{
			symbol
		});
		if (index < parts.Length && index >= 0)
		{
			return XmlHelper.Str2Int(parts[index]);
		}
		return 0;
	}

	public static string GetStrValue(string str, int index)
	{
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (index < parts.Length && index >= 0)
		{
			return parts[index];
		}
		return string.Empty;
	}

	/// <summary>
	/// An out-of-range index gives 0 silently, but an empty piece in range, as in ("1##2", 1),
	/// reaches Str2Float and is reported before it returns 0.
	/// </summary>
	public static float GetFloatValue(string str, int index)
	{
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (index < parts.Length && index >= 0)
		{
			return XmlHelper.Str2Float(parts[index]);
		}
		return 0f;
	}

	public static bool GetBoolValue(string str, int index)
	{
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (index < parts.Length && index >= 0)
		{
			return XmlHelper.Str2Bool(parts[index]);
		}
		return false;
	}

	/// <summary>
	/// The text is split on '#' and then the chosen piece on ',', so ("1,2,3#4,5,6", 1) gives
	/// (4,5,6).
	/// </summary>
	public static Vector3 GetVector3Value(string str, int index)
	{
		string[] parts = str.Split(new char[]
		{
			'#'
		});
		if (index < parts.Length && index >= 0)
		{
			return XmlHelper.Str2Vector3(parts[index]);
		}
		return Vector3.zero;
	}
}
