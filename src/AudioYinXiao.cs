/*
 * Sets the AudioSource volume to SetData[0] / 100 whenever the object is enabled.
 */
using UnityEngine;

public class AudioYinXiao : MonoBehaviour
{
    void OnEnable() {
        transform.GetComponent<AudioSource>().volume = Mainload.SetData[0] / 100.0f;
    }
}
