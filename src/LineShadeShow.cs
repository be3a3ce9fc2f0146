/*
 * While a collider with the same tag overlaps this object's 2D trigger, hides the same-named
 * object under the grandparent's "Build" child. It shows that object again on trigger exit or
 * whenever this object is enabled. When ShowID is 1, the Build objects named after each child of
 * this object follow the same rule.
 */
using UnityEngine;

public class LineShadeShow : MonoBehaviour
{
    /// <summary>
    /// Only the value 1 adds the children's counterparts; any other value handles just the single
    /// match.
    /// </summary>
    public int ShowID;

    private Transform _Transform;
    private GameObject _Build;

    private void Awake()
    {
        _Transform = transform;
        // The main match is found once here, while the children's counterparts are looked up by
        // name on every event.
        _Build = _Transform.parent.parent.Find("Build").Find(name).gameObject;
    }

    private void OnEnable()
    {
        // Enabling always restores visibility, even if an overlap was active when this object was
        // disabled.
        _Build.SetActive(true);
        if (ShowID == 1)
        {
            for (int i = 0; i < _Transform.childCount; i++)
            {
                _Transform.parent.parent.Find("Build").Find(_Transform.GetChild(i).gameObject.name).gameObject.SetActive(true);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == gameObject.tag)
        {
            _Build.SetActive(false);
            if (ShowID == 1)
            {
                for (int i = 0; i < _Transform.childCount; i++)
                {
                    _Transform.parent.parent.Find("Build").Find(_Transform.GetChild(i).gameObject.name).gameObject.SetActive(false);
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collidedObject)
    {
        if (collidedObject.gameObject.tag == gameObject.tag)
        {
            _Build.SetActive(true);
            if (ShowID == 1)
            {
                for (int i = 0; i < _Transform.childCount; i++)
                {
                    _Transform.parent.parent.Find("Build").Find(_Transform.GetChild(i).gameObject.name).gameObject.SetActive(true);
                }
            }
        }
    }


}
