using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Moves an Image's colour back and forth between two colours at TimeSpeed.
/// </summary>
public class ColorAnimator : MonoBehaviour
{
    public Image ColorAnimationImage;
    public Color ColorFrom;
    public Color ColorTo;
    public float TimeSpeed;
    float lerpAmount;

    void Start()
    {
    }

    public void OnTweenUpdate(Color color)
    {
        ColorAnimationImage.color = color;
    }

    void Update()
    {
        lerpAmount = Mathf.PingPong(Time.time * TimeSpeed, 1);
        OnTweenUpdate(Color.Lerp(ColorFrom, ColorTo, lerpAmount));
    }
}
