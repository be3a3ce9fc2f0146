/*
 * Destroys its own GameObject when EndShow is called.
 */
using UnityEngine;

public class SmokeA : MonoBehaviour
{
    public void EndShow()
    {
        Destroy(gameObject);
    }
}
