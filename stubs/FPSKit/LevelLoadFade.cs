// Stand-in for the first-person-shooter kit's screen fade: fadeImage's alpha moves over the
// given seconds, from the colour to clear when fading in, from clear to the colour when not.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelLoadFade : MonoBehaviour
{
    public GameObject LevelLoadFadeobj;
    public Image fadeImage;

    public void FadeAndLoadLevel(Color fadeColor, float fadeLength, bool fadeIn)
    {
        LevelLoadFadeobj.SetActive(true);
        StartCoroutine(Fade(fadeColor, fadeLength, fadeIn));
    }

    IEnumerator Fade(Color color, float length, bool fadeIn)
    {
        for (float t = 0; t <= length; t += Time.deltaTime)
        {
            color.a = fadeIn ? 1 - t / length : t / length;
            fadeImage.color = color;
            yield return null;
        }
        color.a = fadeIn ? 0 : 1;
        fadeImage.color = color;
    }
}
