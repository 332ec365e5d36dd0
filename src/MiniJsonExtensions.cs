/*
 * Extension methods that wrap MiniJSON encoding and decoding, plus a ConverterScript lookup, for
 * tables, dictionaries and strings.
 */
using System.Collections;

public static class MiniJsonExtensions {

	public static string toJson(this Hashtable obj) {
		return MiniJSON.JsonEncode(obj);
	}

    public static string toJson(this System.Collections.Generic.Dictionary<string, string> obj) {
		return MiniJSON.JsonEncode(obj);
	}

	/// <summary>
	/// The as cast returns null when the JSON's top level is not an array.
	/// </summary>
	public static ArrayList arrayListFromJson(this string json) {
		return MiniJSON.JsonDecode(json) as ArrayList;
	}

	public static Hashtable hashtableFromJson(this string json) {
		return MiniJSON.JsonDecode(json) as Hashtable;
	}

	public static string DictToStrValue(this IDictionary dict, string key) {
		return ConverterScript.DictToStrValue(dict, key);
	}
}
