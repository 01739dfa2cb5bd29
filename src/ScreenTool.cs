using UnityEngine;

/// <summary>
/// Converts between screen pixels and the UI's local units of the 640x960 design, with the origin
/// of the local units at the centre of the screen.
/// </summary>
public static class ScreenTool
{
	/// <summary>
	/// The UI position of a screen point, e.g. a pointer position.
	/// </summary>
	public static Vector3 GetLocalPosition(float x, float y)
	{
		float scale = GetScale();
		return new Vector3((x - Screen.width / 2f) * scale, (y - Screen.height / 2f) * scale, 0f);
	}

	/// <summary>
	/// The screen point of a UI position.
	/// </summary>
	public static Vector3 GetScreenPosition(float x, float y)
	{
		float scale = GetScale();
		return new Vector3(x / scale + Screen.width / 2f, y / scale + Screen.height / 2f, 0f);
	}

	/// <summary>
	/// A UI length in screen pixels.
	/// </summary>
	public static float GetScreenScaleLength(float length)
	{
		return length / GetScale();
	}

	/// <summary>
	/// UI units per pixel. The aspect ratio decides which design dimension the UI fits: screens
	/// wider than 2:3 fit the height, narrower ones the width (as DecorationHero_Cat works it out).
	/// </summary>
	static float GetScale()
	{
		float screenAspect = (float)Screen.width / (float)Screen.height;
		if (screenAspect > 0.66667f)
		{
			return (float)GameDefine._screenHeight / (float)Screen.height;
		}
		return (float)GameDefine._screenWidth / (float)Screen.width;
	}
}
