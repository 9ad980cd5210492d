// Part of the stand-in replacement for Futile (draws nothing): this game's palette (DawnBringer 16) and rect helpers.
using System;
using System.Globalization;
using UnityEngine;

public class RXColors
{
	// "rrggbb" or "rrggbbaa", with or without a leading '#'.
	public static Color HexToColor(string hex)
	{
		hex = hex.Trim().TrimStart('#');
		float Channel(int at) => byte.Parse(hex.Substring(at, 2), NumberStyles.HexNumber) / 255f;
		return new Color(Channel(0), Channel(2), Channel(4), hex.Length >= 8 ? Channel(6) : 1f);
	}

	public static string DBblack() => "140c1c";
	public static string DBpurple() => "442434";
	public static string DBnavy() => "30346d";
	public static string DBdarkgrey() => "4e4a4e";
	public static string DBbrown() => "854c30";
	public static string DBgreen() => "346524";
	public static string DBred() => "d04648";
	public static string DBmedgrey() => "757161";
	public static string DBblue() => "597dce";
	public static string DBlightgrey() => "8595a1";
	public static string DBlime() => "6daa2c";
	public static string DBcyan() => "6dc2ca";
	public static string DByellow() => "dad45e";
	public static string DBwhite() => "deeed6";
}

public static class RXRectExtensions
{
	// True when the rects overlap (rects that only touch do not).
	public static bool CheckIntersect(this Rect rect, Rect otherRect)
	{
		return rect.xMax > otherRect.xMin && rect.xMin < otherRect.xMax && rect.yMax > otherRect.yMin && rect.yMin < otherRect.yMax;
	}
}
