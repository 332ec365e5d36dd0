/*
 * Computes a canvas size with a fixed height of 1920 and a width scaled by the screen's aspect
 * ratio, floored to a whole number.
 */
using UnityEngine;

public class UIScreenController
{
	static Vector2 _canvasSize;
	static int canvasHeight = 1920;
	
	public static Vector2 GetCanvasSize (int _width, int _height)
	{
		// For a 1080x1920 screen the width is 1920 * 0.5625 = 1080, and for 1080x2340 it is 1920 *
		// 0.4615 ≈ 886.15, floored to 886.
		return new Vector2 (Mathf.FloorToInt (canvasHeight * ((float)_width / _height)), canvasHeight);
	}

	public static Vector2 GetCanvasSize ()
	{
		return new Vector2 (Mathf.FloorToInt (canvasHeight * ((float)Screen.width / Screen.height)), canvasHeight);
	}

	public static float GetAspectRatio ()
	{
		_canvasSize = GetCanvasSize (Screen.width, Screen.height);
		// The width is floored, so the ratio can be slightly below the real screen ratio.
		return _canvasSize.x / _canvasSize.y;
	}
}
