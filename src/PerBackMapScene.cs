using UnityEngine;

/// <summary>
/// Back map of a scene. The cursor's BuildPosiGetAB records here the names of the last A-row and
/// B-row cells it touched; together they are the cell "A|B" under the cursor.
/// </summary>
public class PerBackMapScene : MonoBehaviour
{
    public string PoisA_mouse;
    public string PoisB_mouse;
}
