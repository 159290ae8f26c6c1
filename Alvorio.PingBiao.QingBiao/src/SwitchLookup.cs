/*
 * Holds one shared static string-to-integer dictionary, which stays null until something assigns
 * it.
 */
using System.Collections.Generic;

internal class SwitchLookup
{
	internal static Dictionary<string, int> lookup;
}
