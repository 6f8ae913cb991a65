using UnityEngine;

/// <summary>
/// A plain data holder with a package name and an image reference; nothing in these files reads it.
/// </summary>
public class GameInfo
{
    public string pkg;
    public string image;
}
