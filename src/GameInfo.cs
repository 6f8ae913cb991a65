using UnityEngine;

/// <summary>
/// One cross-promotion entry as AdsLoader reads it from the reply: the promoted package name and
/// its image URL.
/// </summary>
public class GameInfo
{
    public string pkg;
    public string image;
}
