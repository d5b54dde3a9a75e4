// Stand-in for the NGUI UI package: the label, the sprite and the scale tween that the scripts use,
// as plain behaviours holding what the scripts set.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

/// <summary>The scripts only enable and disable it.</summary>
public class TweenScale : MonoBehaviour { }
