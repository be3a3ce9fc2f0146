/*
 * When a trigger collider enters, stores the name of an object tagged PoisAGet or PoisBGet on the
 * PerBackMapScene three parents up, then rebuilds Mainload's shared "A|B" position key.
 */
using UnityEngine;

public class BuildPosiGetAB : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D collidedObject)
    {
        //获得A核心的Tag和B核心的Tag
        if (collidedObject.gameObject.tag == "PoisAGet")
        {
            transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisA_mouse = collidedObject.gameObject.name;
        }
        else if (collidedObject.gameObject.tag == "PoisBGet")
        {
            transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisB_mouse = collidedObject.gameObject.name;
        }

        // Both the drag and current keys are assigned only when they differ from the rebuilt key;
        // e.g. A named 3 and B named 5 give "3|5". A name from an earlier collision stays until
        // replaced, so the key can pair a new A with an old B.
        if (Mainload.BuildPosiID_Drag != transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisA_mouse + "|" + transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisB_mouse)
        {
            Mainload.BuildPosiID_Drag = transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisA_mouse + "|" + transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisB_mouse;
        }

        if (Mainload.BuildPosiID_Now != transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisA_mouse + "|" + transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisB_mouse)
        {
            Mainload.BuildPosiID_Now = transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisA_mouse + "|" + transform.parent.parent.parent.GetComponent<PerBackMapScene>().PoisB_mouse;
        }
    }
}
