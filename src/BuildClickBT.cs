/*
 * Makes the attached Image accept clicks only on fully opaque pixels.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildClickBT : MonoBehaviour
{

    private float alphaThreshold = 1f;

    void Start()
    {
        this.transform.GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }

}
