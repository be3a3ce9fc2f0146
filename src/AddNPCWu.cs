/*
 * Creates a figure from the "MemQ/Build/0" prefab under this object, configured by this object's
 * name read as "scale|state". For example "-1|2" gives x scale -1 and Animator "ZB" 2.
 */
using UnityEngine;

public class AddNPCWu : MonoBehaviour
{
	private GameObject PerQNPCAA;
    // Start is called before the first frame update
    void Start()
    {
        StartShow();
    }

    private void OnEnable() {
        // Delayed because Unity calls OnEnable before Start, so the figure may not exist yet.
        Invoke("OnEnableShow",0.05f);
    }

    private void StartShow() {
        GameObject PerF = (GameObject)Resources.Load("MemQ/Build/0");
        PerQNPCAA = Instantiate(PerF);
        PerQNPCAA.transform.SetParent(this.transform);
        PerQNPCAA.transform.localPosition = new Vector3(0f,0f,0f);
        PerQNPCAA.transform.localScale = new Vector3(int.Parse(this.name.Split('|')[0]),1f,1f);

    }

    private void OnEnableShow() {
        // With PosiA 2 and PosiB 3, the order is (2+3+4)*10+1 = 91.
        PerQNPCAA.transform.Find("body").GetComponent<SpriteRenderer>().sortingOrder = ((this.transform.parent.parent.parent.GetComponent<PerBuildScene>().PosiA + this.transform.parent.parent.parent.GetComponent<PerBuildScene>().PosiB + 4)*10) +1;
        PerQNPCAA.transform.GetComponent<Animator>().SetInteger("ZB",int.Parse(this.name.Split('|')[1]));
    }
}
