/*
 * Shows totalBars bar slots and fills the first numberOfBars of them by hiding everything first
 * and then turning parts back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxBar : MonoBehaviour
{
    public GameObject[] Bars;

    public int numBar = 2;
    public int totalBars = 4;

    void Awake()
    {
    }

    void OnEnable()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// The parameter totalBars hides the field of the same name. For ActivateBars(2, 4), slots 0 to
    /// 3 are shown and slots 0 and 1 are filled. numberOfBars must not exceed Bars.Length.
    /// </summary>
    public void ActivateBars(int numberOfBars, int totalBars)
    {
        for (int i = 0; i < Bars.Length; i++)
        {
            Bars[i].transform.GetChild(0).gameObject.SetActive(false);
            Bars[i].SetActive(false);
        }

        for (int i = 0; i < totalBars; i++)
        {
            if (i < Bars.Length)
            {
                Bars[i].SetActive(true);
            }
        }

        for (int i = 0; i < numberOfBars; i++)
        {
            Bars[i].transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
