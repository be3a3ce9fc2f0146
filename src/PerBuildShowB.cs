/*
 * Once at start, sets the sorting order of each sprite under Build from the parent's PosiA and
 * PosiB and two numbers in the sprite's name.
 */
using UnityEngine;

public class PerBuildShowB : MonoBehaviour {
    int OrderAdd = 10;
    void Start() {
        ShowBuild();
    }
    void ShowBuild() {
        for (int i = 0; i < transform.Find("Build").childCount; i++) {
            string[] Loc = transform.Find("Build").GetChild(i).gameObject.name.Split('|');
            // Example: PosiA 2, PosiB 3 and name "0.5|1.2" give 20 + 30 + 5 + 12 = 67.
            transform.Find("Build").GetChild(i).GetComponent<SpriteRenderer>().sortingOrder = transform.parent.GetComponent<PerBuildScene>().PosiA * 10 + transform.parent.GetComponent<PerBuildScene>().PosiB * 10 + Mathf.RoundToInt(float.Parse(Loc[0]) * OrderAdd) + Mathf.RoundToInt(float.Parse(Loc[1]) * OrderAdd);
        }
    }
}
