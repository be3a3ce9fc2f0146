/*
 * Rebuilds the terrain markers of one fief whenever the number of entries in one of its terrain
 * lists in Mainload changes. Each frame, Update runs DiXingShow, which compares each list's
 * current Count with the count cached at the last rebuild. On a mismatch it clears that category's
 * container child and creates one prefab per entry, placed at the "x|y" coordinates stored in the
 * entry. Only counts are compared, so an entry edited in place without changing the count is not
 * redrawn. The Mainload.isCreatSceneFinish flag is set at the end of every pass.
 */
using UnityEngine;
using DG.Tweening;

public class PerFengdiScene : MonoBehaviour {

	/// <summary>
	/// Index into every Mainload per-fief list, read once from the scene ID in InitData.
	/// </summary>
	int FengdiIndex;
	
	/// <summary>
	/// Counts seen at the last rebuild of each category; -1 means none has happened yet.
	/// </summary>
	int NongZ_Num_Last;
	int Shan_Num_Last;
	int Hu_Num_Last;
	int Kong_Num_Last;
	int Sen_Num_Last;
	int Cun_Num_Last;
	int Zhen_Num_Last;
	int JunYing_Num_Last;
	// Use this for initialization
	void Start () {
		InitData ();
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, but a category is rebuilt only when its count changes, so a frame with
		// no change creates nothing.
		DiXingShow ();
	}
	void InitData()
	{
		// Takes the second '|' field of the scene ID, so a scene ID of "x|3" shows fief 3.
		FengdiIndex = int.Parse (Mainload.SceneID.Split ('|')[1]);
		// A list Count is never -1, so the first Update rebuilds every category, even an empty
		// one: a count of 0 still differs and clears any children already placed under its
		// container.
		NongZ_Num_Last = -1;
		Shan_Num_Last = -1;
		Hu_Num_Last = -1;
		Kong_Num_Last = -1;
		Sen_Num_Last = -1;
		Cun_Num_Last = -1;
		Zhen_Num_Last = -1;
		JunYing_Num_Last = -1;
	}
	void DiXingShow()
	{
		if (NongZ_Num_Last != Mainload.NongZ_now[FengdiIndex].Count) {
			NongZ_Num_Last = Mainload.NongZ_now[FengdiIndex].Count;
			// Destroy is deferred to the end of the frame, so childCount does not shrink inside
			// this loop and indexing by a reaches every old child.
			for (int a=0; a<transform.Find("NongZ").childCount; a++)
			{
				GameObject.Destroy(transform.Find("NongZ").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.NongZ_now[FengdiIndex].Count;i++)
			{
				// Farm entries keep their position string in column 4, while the other categories
				// read column 0.
				string[] PosA = Mainload.NongZ_now[FengdiIndex][i][4].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/NongZ"));
				// The child is named after its position string, e.g. "120|-35", and placed at
				// local (120, -35, 0) with z fixed at 0.
				NongZA.name = Mainload.NongZ_now[FengdiIndex][i][4];
				NongZA.transform.SetParent(transform.Find("NongZ"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		if (Shan_Num_Last != Mainload.Shan_now[FengdiIndex].Count) {
			Shan_Num_Last = Mainload.Shan_now[FengdiIndex].Count;
			for (int a=0; a<transform.Find("Shan").childCount; a++)
			{
				GameObject.Destroy(transform.Find("Shan").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.Shan_now[FengdiIndex].Count;i++)
			{
				string[] PosA = Mainload.Shan_now[FengdiIndex][i][0].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/Shan"));
				NongZA.name = Mainload.Shan_now[FengdiIndex][i][0];
				NongZA.transform.SetParent(transform.Find("Shan"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		if (Hu_Num_Last != Mainload.Hu_Now[FengdiIndex].Count) {
			Hu_Num_Last = Mainload.Hu_Now[FengdiIndex].Count;
			for (int a=0; a<transform.Find("Hu").childCount; a++)
			{
				GameObject.Destroy(transform.Find("Hu").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.Hu_Now[FengdiIndex].Count;i++)
			{
				string[] PosA = Mainload.Hu_Now[FengdiIndex][i][0].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/Hu"));
				NongZA.name = Mainload.Hu_Now[FengdiIndex][i][0];
				NongZA.transform.SetParent(transform.Find("Hu"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		if (Kong_Num_Last != Mainload.Kong_now[FengdiIndex].Count) {
			Kong_Num_Last = Mainload.Kong_now[FengdiIndex].Count;
			for (int a=0; a<transform.Find("Kong").childCount; a++)
			{
				GameObject.Destroy(transform.Find("Kong").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.Kong_now[FengdiIndex].Count;i++)
			{
				string[] PosA = Mainload.Kong_now[FengdiIndex][i][0].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/Kong"));
				NongZA.name = Mainload.Kong_now[FengdiIndex][i][0];
				NongZA.transform.SetParent(transform.Find("Kong"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		if (Sen_Num_Last != Mainload.Sen_Now[FengdiIndex].Count) {
			Sen_Num_Last = Mainload.Sen_Now[FengdiIndex].Count;
			for (int a=0; a<transform.Find("Sen").childCount; a++)
			{
				GameObject.Destroy(transform.Find("Sen").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.Sen_Now[FengdiIndex].Count;i++)
			{
				string[] PosA = Mainload.Sen_Now[FengdiIndex][i][0].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/Sen"));
				NongZA.name = Mainload.Sen_Now[FengdiIndex][i][0];
				NongZA.transform.SetParent(transform.Find("Sen"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		if (Cun_Num_Last != Mainload.Cun_now[FengdiIndex].Count) {
			Cun_Num_Last = Mainload.Cun_now[FengdiIndex].Count;
			for (int a=0; a<transform.Find("Cun").childCount; a++)
			{
				GameObject.Destroy(transform.Find("Cun").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.Cun_now[FengdiIndex].Count;i++)
			{
				string[] PosA = Mainload.Cun_now[FengdiIndex][i][0].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/Cun"));
				NongZA.name = Mainload.Cun_now[FengdiIndex][i][0];
				NongZA.transform.SetParent(transform.Find("Cun"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		if (Zhen_Num_Last != Mainload.Zhen_now[FengdiIndex].Count) {
			Zhen_Num_Last = Mainload.Zhen_now[FengdiIndex].Count;
			for (int a=0; a<transform.Find("Zhen").childCount; a++)
			{
				GameObject.Destroy(transform.Find("Zhen").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.Zhen_now[FengdiIndex].Count;i++)
			{
				string[] PosA = Mainload.Zhen_now[FengdiIndex][i][0].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/Zhen"));
				NongZA.name = Mainload.Zhen_now[FengdiIndex][i][0];
				NongZA.transform.SetParent(transform.Find("Zhen"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		if (JunYing_Num_Last != Mainload.JunYing_now[FengdiIndex].Count) {
			JunYing_Num_Last = Mainload.JunYing_now[FengdiIndex].Count;
			for (int a=0; a<transform.Find("JunYing").childCount; a++)
			{
				GameObject.Destroy(transform.Find("JunYing").GetChild(a).gameObject);
			}
			for(int i=0;i<Mainload.JunYing_now[FengdiIndex].Count;i++)
			{
				string[] PosA = Mainload.JunYing_now[FengdiIndex][i][0].Split('|');
				GameObject NongZA = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("AllFengDi/DiXing/Scenes/JunYing"));
				NongZA.name = Mainload.JunYing_now[FengdiIndex][i][0];
				NongZA.transform.SetParent(transform.Find("JunYing"));
				NongZA.transform.localScale = new Vector3(1,1,1);
				NongZA.transform.localPosition = new Vector3(float.Parse(PosA[0]),float.Parse(PosA[1]),0);		
			}
		}
		// Set after the checks on every frame, whether or not anything was rebuilt.
		Mainload.isCreatSceneFinish = true;
	}
}
