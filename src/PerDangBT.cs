using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class PerDangBT : MonoBehaviour {

}
