/*
 * Each frame, spawns map markers from the shared Mainload.NewCreateShijia queue. It only looks at
 * the entry at the head of the queue, and only when that entry's first '|' field equals this
 * object's parent name. For a matching entry it empties the child named by the second field,
 * places a PerFudiMap or PerShijiaMap prefab there, and dequeues the entry. A head entry meant for
 * another parent stays in place, so nothing behind it is handled here until it is removed.
 */
using UnityEngine;

public class ShijiaShowMap : MonoBehaviour
{
    GameObject PerShijiaMapA;
    GameObject PerFudiMapA;
    void Start()
    {
        initData();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }
    void initData()
    {
        // Both prefabs are loaded once in Start, and UpdateShow instantiates them without further
        // checks.
        PerShijiaMapA = Resources.Load<GameObject>("PerShijiaMap");
        PerFudiMapA = Resources.Load<GameObject>("PerFudiMap");
    }
    void UpdateShow()
    {
        // Entries have the form parent|child|index, for example "P|3|-1" for the child "3" under a
        // parent named P.
        if (Mainload.NewCreateShijia.Count > 0 && Mainload.NewCreateShijia[0].Split('|')[0] == transform.parent.gameObject.name)
        {
            // Destroy takes effect only at the end of the frame, so childCount does not change
            // during this loop and every existing child is removed.
            for (int i = 0; i < transform.Find(Mainload.NewCreateShijia[0].Split('|')[1]).childCount; i++)
            {
                Destroy(transform.Find(Mainload.NewCreateShijia[0].Split('|')[1]).GetChild(i).gameObject);
            }
            if (Mainload.NewCreateShijia[0].Split('|')[2] == "-1")
            {
                // An index of -1 selects the Fudi prefab. Its name becomes the Fudi_now row whose
                // first field is "parent|child". If no row matches, i stays 0.
                int i = 0;
                for (int j = 0; j < Mainload.Fudi_now.Count; j++)
                {
                    if (Mainload.Fudi_now[j][0] == Mainload.NewCreateShijia[0].Split('|')[0] + "|" + Mainload.NewCreateShijia[0].Split('|')[1])
                    {
                        i = j;
                        break;
                    }
                }
                GameObject G_A = Instantiate(PerFudiMapA);
                G_A.name = i.ToString();
                G_A.transform.SetParent(transform.Find(Mainload.NewCreateShijia[0].Split('|')[1]));
                G_A.transform.localScale = new Vector3(1, 1, 1);
                G_A.transform.localPosition = new Vector3(-90, -20, 0);
                Mainload.NewCreateShijia.RemoveAt(0);
            }
            else
            {
                GameObject G_A = Instantiate(PerShijiaMapA);
                // int.Parse throws on a non-numeric field, and that happens before RemoveAt, so
                // the entry stays at the head.
                G_A.transform.GetComponent<PerShijiaMap>().ShijiaIndex = int.Parse(Mainload.NewCreateShijia[0].Split('|')[2]);
                G_A.transform.SetParent(transform.Find(Mainload.NewCreateShijia[0].Split('|')[1]));
                G_A.transform.localScale = new Vector3(1, 1, 1);
                G_A.transform.localPosition = new Vector3(-90, -20, 0);
                Mainload.NewCreateShijia.RemoveAt(0);
            }
        }
    }
}
