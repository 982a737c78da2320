// This is required for tk2dCameraResolution
// Declared in this file separately 
// in case tk2dCamera is placed on a GameObject

using UnityEngine;

[System.Serializable]
public class tk2dCameraResolutionOverride
{
    public int width;
    public int height;
    public float scale;

    /// <summary>
    /// Needs an exact pixel match both ways. For example, 1024x768 does not match 768x1024.
    /// </summary>
    public bool Match(int pixelWidth, int pixelHeight)
    {
        return pixelWidth == width && pixelHeight == height;
    }
}
