// Stands in for the outside "TextureScale" script: resizes a texture's pixels in place. Own code, written from
// the callers in src/ (PaintControlLogic scales captured pictures to 512 × 512).
using UnityEngine;

/// <summary>
/// Bilinear resize of a Texture2D's pixels in place.
/// </summary>
public class TextureScale
{
	/// <summary>
	/// Each new pixel is mixed from the four nearest old pixels; the texture is resized, filled and applied.
	/// </summary>
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		Color[] stari = tex.GetPixels();
		int w = tex.width, h = tex.height;
		Color[] novi = new Color[newWidth * newHeight];
		// Pixel centres line up: the first and last new pixels sit on the first and last old ones.
		float kx = newWidth > 1 ? (w - 1) / (float)(newWidth - 1) : 0;
		float ky = newHeight > 1 ? (h - 1) / (float)(newHeight - 1) : 0;
		for (int y = 0; y < newHeight; y++)
		{
			float fy = y * ky;
			int y0 = (int)fy;
			int y1 = y0 + 1 < h ? y0 + 1 : y0;
			for (int x = 0; x < newWidth; x++)
			{
				float fx = x * kx;
				int x0 = (int)fx;
				int x1 = x0 + 1 < w ? x0 + 1 : x0;
				Color dole = Color.Lerp(stari[y0 * w + x0], stari[y0 * w + x1], fx - x0);
				Color gore = Color.Lerp(stari[y1 * w + x0], stari[y1 * w + x1], fx - x0);
				novi[y * newWidth + x] = Color.Lerp(dole, gore, fy - y0);
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(novi);
		tex.Apply();
	}
}
