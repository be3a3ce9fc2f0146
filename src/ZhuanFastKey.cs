using UnityEngine;

public class ZhuanFastKey : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // The key comes from FastKey[2]. This needs a PerBuildShow three parents up.
        if(Input.GetKeyDown(Mainload.FastKey[2]))
        {
            transform.parent.parent.parent.GetComponent<PerBuildShow>().ZhuanBT();
        }
    }
}
