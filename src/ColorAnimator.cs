using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Fields for an Image colour animation between two colours; every method body here is empty.
/// </summary>
public class ColorAnimator : MonoBehaviour
{
    public Image ColorAnimationImage;
    public Color ColorFrom;
    public Color ColorTo;
    public float TimeSpeed;
    float ttt;

    void Start()
    {
    }

    public void OnTweenUpdate(Color colr)
    {
    }

    void Update()
    {
    }
}
