/*
 * Reads packed ARGB colours and integer parameters scaled by 1000 out of EventBaseConfig,
 * returning colours, floats and localized text.
 */
using UnityEngine;

public static class EventBaseConfigEx
{
	public static byte ARGBRed(uint uc)
	{
		return (byte)((uc   & 0x00FF0000) >> 16);

	}
	
	public static byte ARGBGreen(uint uc)
	{
		return (byte)((uc   & 0x0000FF00) >> 8);
	}
	
	public static byte ARGBBlue(uint uc)
	{
		return (byte)((uc   & 0x000000FF));
	}
	
	public static byte ARGBAlpha(uint uc)
	{
		return (byte)((uc  & 0xFF000000) >> 24);
	}



	/// <summary>
	/// Alpha is dropped and set to 255: 0x80FF4020 gives red 0xFF, green 0x40, blue 0x20, alpha
	/// 0xFF.
	/// </summary>
	public static Color32 UintToColor32(uint uc)
	{
		byte uR = ARGBRed(uc);
		byte uG = ARGBGreen(uc);
		byte uB = ARGBBlue(uc);

		return new Color32(uR, uG, uB, 0xFF);
	}
	
	public static float HeadImageScale(this EventBaseConfig ec)
	{
		// Stored in thousandths, so 1500 becomes 1.5; LifeCycle uses the same scale.
		return (float)ec.iParameter3 / 1000;
	}
	
	public static string TextContent(this EventBaseConfig ec)
	{
		return Localization.instance.Get(ec.strParameter1);
	}
	
	public static Color TextColor(this EventBaseConfig ec)
	{
		return UintToColor32((uint)ec.iParameter1);
	}
	
	public static float LifeCycle(this EventBaseConfig ec)
	{
		return (float)ec.iParameter2 / 1000;
	}
	

}
