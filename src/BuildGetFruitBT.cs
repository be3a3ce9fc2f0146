/*
 * Lets the attached Image take clicks on any pixel not fully transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildGetFruitBT : MonoBehaviour
{

    private float alphaThreshold = 0.001f;

    void Start()
    {
        this.transform.GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }

   
}
