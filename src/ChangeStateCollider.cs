/*
 * Forwards 2D trigger enter and exit events, during build edit or build mode, to the PerBuildScene
 * three levels up. The call is GetPeng(id, true or false), where id is this object's name parsed
 * as an integer.
 */
using UnityEngine;

public class ChangeStateCollider : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collidedObject)
    {
        if(Mainload.isBuildEdit || Mainload.isBuildMode)
        {
           // Skipped when the owning PerBuildShow's buildShiliID equals Mainload.LaoDaoChaiID.
           if(Mainload.LaoDaoChaiID != this.transform.parent.parent.GetComponent<PerBuildShow>().buildShiliID)
            {
                this.transform.parent.parent.parent.GetComponent<PerBuildScene>().GetPeng(int.Parse(this.name), true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collidedObject)
    {
        if (Mainload.isBuildEdit || Mainload.isBuildMode)
        {
            if (Mainload.LaoDaoChaiID != this.transform.parent.parent.GetComponent<PerBuildShow>().buildShiliID)
            {
                this.transform.parent.parent.parent.GetComponent<PerBuildScene>().GetPeng(int.Parse(this.name), false);
            }
        }
    }
}
