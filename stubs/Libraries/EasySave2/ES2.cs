// Replacement for Easy Save 2: one file per name under Application.persistentDataPath, holding an
// int, float, bool or string, or an array of them, one value a line. A file that can't be read or
// parsed throws ES2Exception. Written from what SaveGameController calls.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class ES2Exception : Exception
{
	public ES2Exception(string message) : base(message) { }
}

public class ES2InvalidFilepathException : ES2Exception
{
	public ES2InvalidFilepathException() : base("Invalid file path") { }
	public ES2InvalidFilepathException(string message) : base(message) { }
}

public static class ES2GlobalSettings
{
	/// <summary>
	/// File is the only location in this stub; Easy Save 2 also offers others, such as PlayerPrefs.
	/// </summary>
	public static ES2.SaveLocation defaultSaveLocation = ES2.SaveLocation.File;
}

public static class ES2
{
	public enum SaveLocation { File }

	static string PathOf(string name)
	{
		if (string.IsNullOrEmpty(name)) throw new ES2InvalidFilepathException();
		return Path.Combine(Application.persistentDataPath, name);
	}

	static string Format(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }
	static T Parse<T>(string text) { return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture); }

	static void Write(string name, string[] lines)
	{
		try
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(PathOf(name), lines);
		}
		catch (IOException e) { throw new ES2Exception(e.Message); }
		catch (UnauthorizedAccessException e) { throw new ES2Exception(e.Message); }
	}

	static string[] Read(string name)
	{
		try { return File.ReadAllLines(PathOf(name)); }
		catch (IOException e) { throw new ES2Exception(e.Message); }
		catch (UnauthorizedAccessException e) { throw new ES2Exception(e.Message); }
	}

	/// <summary>
	/// Writes plain text lines with a header; Easy Save 2 writes its own binary format instead.
	/// </summary>
	public static void Save<T>(T data, string name) { Write(name, new[] { "value", Format(data) }); }
	public static void Save<T>(T[] data, string name) { Write(name, new[] { "array" }.Concat(data.Select(d => Format(d))).ToArray()); }
	public static bool Exists(string name) { return File.Exists(PathOf(name)); }

	public static T Load<T>(string name)
	{
		string[] lines = Read(name);
		if (lines.Length != 2 || lines[0] != "value") throw new ES2Exception(name + " does not hold one value");
		try { return Parse<T>(lines[1]); }
		catch (FormatException e) { throw new ES2Exception(name + ": " + e.Message); }
	}

	public static T[] LoadArray<T>(string name)
	{
		string[] lines = Read(name);
		if (lines.Length == 0 || lines[0] != "array") throw new ES2Exception(name + " does not hold an array");
		try { return lines.Skip(1).Select(Parse<T>).ToArray(); }
		catch (FormatException e) { throw new ES2Exception(name + ": " + e.Message); }
	}
}
