/*
 * Shift a character code by one: FromInt32 and ToString add one, and Convert subtracts one.
 */
using UnityEngine;

public struct Char  
{
	public static char FromInt32(int val)
	{
		return (char)(val + 1);
	}

	public static string ToString(char val)
	{
		int val2 = (int)val;
		return ((char)(val2 + 1)).ToString();
	}

	private static char Convert(char val)
	{
		return (char)(val - 1);
	}
}
