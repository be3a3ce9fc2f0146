/*
 * Handles one grid cell of a building's footprint: the cell image tints itself, takes pointer
 * input and tracks trigger contacts with terrain and other buildings. Cells sharing a parent act
 * as a group. Pressing one cell marks all of them as dragged. OnDrag moves the whole building by
 * subtracting the cell's own "A|B" name offset from the global Mainload.BuildPosiID_Drag. On
 * release, Correctposi snaps the building back when any sibling has isZuDang set by the trigger
 * callbacks. FixedUpdate keeps raycast targeting in step with the Mainload build flags, and in
 * build mode some new trigger contacts remove a whole building.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class DragBT :MonoBehaviour ,IDragHandler ,IEventSystemHandler ,IPointerUpHandler ,IPointerDownHandler ,IPointerEnterHandler ,IPointerExitHandler
{//类 组件 拖拽按钮

	/// <summary>
	/// Last accepted origin in "A|B" form; Correctposi writes it to every sibling cell and falls
	/// back to it when a drop is blocked.
	/// </summary>
	public string BuildPosiID_last;
	/// <summary>
	/// True while a trigger contact blocks placement; OnEnableData clears it, and Correctposi reads
	/// it from every sibling.
	/// </summary>
	public bool isZuDang ;

	/// <summary>
	/// Set on every sibling by OnPointerDown and cleared by OnPointerUp; together with isEditThis
	/// it gates the blocking checks in OnTriggerStay2D and the green tint in OnTriggerExit2D.
	/// </summary>
	public bool isDrag ;
	public bool isEditThis ;
	/// <summary>
	/// Read by sibling cells in OnPointerExit to decide whether the group tint must stay.
	/// </summary>
	public bool isMouseEnter;
	/// <summary>
	/// FeiWoNum copied from the last FeiWoRange trigger this cell entered or stayed in.
	/// </summary>
	public int FeiWoNum_Now;

	private float DragX ;
	private float DragY ;

	/// <summary>
	/// Number of OnDrag calls since the last pointer down; below dragNumMin the release counts as a
	/// click.
	/// </summary>
	private int dragNum = 0;

	private bool isMouseEnterOnOtherDragBT = false;

	/// <summary>
	/// This cell's offset inside the footprint, parsed from its GameObject name "A|B" in initData.
	/// </summary>
	private int PosiA_DragG;
	private int PosiB_DragG;

	private int PosiA_Build ;
	private int PosiB_Build ;

	//Transform,未作说明的类型变量，一般是常用的主模块，直接书写名称，后期为了减少GC,都有说明
	private Transform _Transform ; 

	/// <summary>
	/// Cached copy of the Image raycastTarget, so UpdateShow writes the component only when the
	/// wanted value changes.
	/// </summary>
	private bool isRayTarget = false;

	/// <summary>
	/// Pixels with alpha below this get no pointer events, so overlapping cell images only react
	/// where they are drawn.
	/// </summary>
	private float alphaThreshold = 0.5f ;

	private int dragNumMin = 2;

	private bool isBianyuan;
	private bool isChongdieXia;
	private bool isChongdieShang;

	private bool isFastBuild=false;
	private string DirID;
	private string SceneClass;
	private int SceneIndex;
	private int NongZIndex;
	private int ChongfuBuildIndex;

	/// <summary>
	/// Tints: translucent green for allowed, translucent red for blocked, and fully transparent for
	/// idle.
	/// </summary>
	private Color ColorA = new Color (0, 1, 0, 0.2F);
	private Color ColorB = new Color (1, 0, 0, 0.2F);
	private Color ColorC = new Color (0, 1, 0, 0);
	private GameObject ChongFuObject;

	private string BuildPosiID_Drag_last="";

	// Building roots already queued for removal, so that each one is removed only once.
	private static HashSet<GameObject> RemovedBuilds = new HashSet<GameObject>();

	void Awake ()
	{
		_Transform = transform;
	}


	void Start () 

	{

		initData ();

	}

	void OnEnable ()
	{


		OnEnableData();
		OnEnableShow();
	}



	void FixedUpdate ()
	{
		UpdateShow();
	}


	/// <summary>
	/// SceneID is split on '|' into class and scene index, plus a third field for class "Z"; e.g.
	/// "Z|3|1" gives SceneClass "Z", SceneIndex 3, NongZIndex 1. The class flags come from Mainload
	/// lists keyed by the buildClassID of the PerBuildShow three levels up.
	/// </summary>
	void initData ()
	{

		SceneClass=Mainload.SceneID.Split('|')[0];
		SceneIndex=int.Parse(Mainload.SceneID.Split('|')[1]);
		if(SceneClass=="Z"){
			NongZIndex=int.Parse(Mainload.SceneID.Split('|')[2]);
		}

		_Transform.GetComponent<Image> ().alphaHitTestMinimumThreshold  = alphaThreshold;
		PosiA_DragG = int.Parse ((name.Split ('|')) [0]);
		PosiB_DragG = int.Parse ((name.Split ('|')) [1]);

		DirID=_Transform.parent.parent.parent.gameObject.name;
			


		//检查配置表中数据判断是否是边缘物品
		if (Mainload.BuildIDBianYuan.Contains (_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().buildClassID)) {
			isBianyuan = true;
		} else {
			isBianyuan = false;
		}


		if (Mainload.BuildIDCanDieJiaXia.Contains (_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().buildClassID)) {
			isChongdieXia = true;

		} else {
			isChongdieXia = false;
		}
		if (Mainload.BuildIDCanDieJiaShang.Contains (_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().buildClassID)) {
			isChongdieShang = true;

		} else {
			isChongdieShang = false;
		}



	}
	/// <summary>
	/// Sets the raycast state when the cell is enabled; when neither isBuildEdit nor isBuildMode is
	/// set, the Image is left as it was.
	/// </summary>
	void OnEnableShow ()
	{
		if (Mainload.isBuildEdit)
		{
			_Transform.GetComponent<Image> ().raycastTarget = true;
			isRayTarget=true;
		}
		else if(Mainload.isBuildMode)
		{
			_Transform.GetComponent<Image> ().raycastTarget = false;
			isRayTarget=false;
		}
	}
	/// <summary>
	/// In edit mode every cell takes raycasts. In build mode cells take raycasts only during a
	/// fast-build drag, and then by the dragged build's kind: for a Bianyuan build, only Bianyuan
	/// cells under the matching Dir; for a ChongDie build, every cell; otherwise only non-Bianyuan
	/// cells.
	/// </summary>
	void UpdateShow ()
	{
		if (Mainload.isBuildMode) 
		{
			if(Mainload.isFastBuild && Mainload.isDragBuiltNow)
			{
				if(Mainload.isBianYuan_DragBuildID)
				{
					if(isBianyuan)
					{
						//DirID：当前物体的SceneController预设组件的父级名称，即Dir1,Dir2,Dir3，如果只有一个就没有后面的数字
						if(DirID==Mainload.BuildDirID_CreatSelect)
						{
							if(!isRayTarget)
							{
								_Transform.GetComponent<Image> ().raycastTarget = true;
								isRayTarget=true;
							}
						}
						else
						{
							if(isRayTarget)
							{
								_Transform.GetComponent<Image> ().raycastTarget = false;
								isRayTarget=false;
							}
						}

					}
					else
					{

						if(isRayTarget)
						{
							_Transform.GetComponent<Image> ().raycastTarget = false;
							isRayTarget=false;
						}
					}
				}
				else if(Mainload.isChongDie_DragBuildID)
				{


					if(!isRayTarget)
					{	
						_Transform.GetComponent<Image> ().raycastTarget = true;
						isRayTarget=true;
					}
				}
				else{
					
					if(isBianyuan)
					{
						if(isRayTarget)
						{
							_Transform.GetComponent<Image> ().raycastTarget = false;
							isRayTarget=false;
						}
					}
					else
					{
						if(!isRayTarget)
						{
							_Transform.GetComponent<Image> ().raycastTarget = true;
							isRayTarget=true;
						}
					}
				}
			}
			else
			{
				

				if(isRayTarget)
				{
					isRayTarget=false;
					_Transform.GetComponent<Image> ().raycastTarget = false;
				}
			}

		}
		else if(Mainload.isBuildEdit)
		{

			if(!isRayTarget)
			{
				_Transform.GetComponent<Image> ().raycastTarget = true;
				isRayTarget=true;
			}
		}
	}
	/// <summary>
	/// Runs on each enable, so the cell does not keep a tint or a block from before it was
	/// disabled.
	/// </summary>
	void OnEnableData ()
	{
		isZuDang=false;
		if(_Transform.GetComponent<Image> ().color !=ColorC)
		{
			_Transform.GetComponent<Image> ().color = ColorC;
		}
	}

	//事件接口
	public void OnPointerDown (PointerEventData eventData)
	{

		// Each press starts a new drag count, which OnPointerUp uses to tell a click from a drag.
		dragNum = 0;
		//挪动建筑，通知自身以及所有相关建筑，并且通知localcollider不开启碰撞
		if (Mainload.isBuildEdit && _Transform.parent.parent.parent.GetComponent<PerBuildShow> ().ishave) 
		{
			// For a placed building (ishave) in edit mode, the whole sibling group is tinted green
			// and flagged as dragged, so every cell of the footprint runs its trigger checks; the
			// LineCollider stays off until release.
			Mainload.isMoveBuild = true;
			for (int i = 0; i < _Transform.parent.childCount; i++) {
				if (_Transform.parent.GetChild (i).GetComponent<Image> ().color != ColorA) {
					_Transform.parent.GetChild (i).GetComponent<Image> ().color = ColorA;
				}
				_Transform.parent.GetChild (i).GetComponent<DragBT> ().isDrag = true;
			}
			_Transform.parent.parent.parent.Find ("LineCollider").gameObject.SetActive (false);
		}

	}


	public void OnPointerUp (PointerEventData eventData)
	{

		Mainload.isMoveBuild = false;
		//“建造模式”挪动建筑
		if (Mainload.isBuildEdit && _Transform.parent.parent.parent.GetComponent<PerBuildShow> ().ishave) {
			// Correctposi runs first, while the isZuDang values gathered during the drag are still
			// current; tints and isDrag are reset after it.
			Correctposi ();
			for (int i = 0; i < _Transform.parent.childCount; i++) {

				if (_Transform.parent.GetChild (i).GetComponent<Image> ().color != ColorC) {
					_Transform.parent.GetChild (i).GetComponent<Image> ().color = ColorC;
				}

				_Transform.parent.GetChild (i).GetComponent<DragBT> ().isDrag = false;

			}
			_Transform.parent.parent.parent.Find ("LineCollider").gameObject.SetActive (true);

			if(SceneClass=="Z"){
				_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().SetBuildFeiWo ();
			}
		}


		// Zero or one OnDrag call counts as a click and selects the building; this check runs in
		// every mode, also after a move.
		if (dragNum < dragNumMin) {
			_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().selectBT ();
		}
	}

	public void OnPointerEnter (PointerEventData eventData)
	{
		// The camera flag is raised only over cells of a building that is not placed.
		if(!_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().ishave)
		{
			Mainload.isCanMoveCamera=true;
		}

		isMouseEnter = true;

		// While no building is being moved, the whole group is tinted: red for an unplaced
		// building, green for a placed one.
		if (!Mainload.isMoveBuild) {
			//遍历子组件，给自身及相关建筑赋予颜色
			if (!_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().ishave) {
				for (int i = 0; i < _Transform.parent.childCount; i++) {
					_Transform.parent.GetChild (i).GetComponent<Image> ().color = ColorB;
				}
			} else {
				for (int i = 0; i < _Transform.parent.childCount; i++) {
					_Transform.parent.GetChild (i).GetComponent<Image> ().color = ColorA;
				}
			}
		
		}
			
		if (Mainload.isBuildMode) {

			// During a fast-build drag, the tip and the fast overlap flag are set only when this
			// cell's build is in BuildIDCanDieJiaXia and the dragged build is a ChongDie one;
			// every other case clears both.
			if (Mainload.isFastBuild && Mainload.isDragBuiltNow) {

				if (isChongdieXia) {
					if (Mainload.isChongDie_DragBuildID) {
						Mainload.isBuildTipShow = true;
						
						Mainload.isCanBuildChongdieFast = true;
					} else {
						
						Mainload.isBuildTipShow = false;
						Mainload.isCanBuildChongdieFast = false;
					}
				} else {
					
					Mainload.isBuildTipShow = false;
					Mainload.isCanBuildChongdieFast = false;
				}
			}
	
		}
	}

	public void OnPointerExit (PointerEventData eventData)
	{
		
		Mainload.isCanMoveCamera=false;



		// isMouseEnter is cleared before the sibling scan, so this cell does not count itself; the
		// group tint is cleared only when no sibling still reports the pointer inside.
		isMouseEnter = false;

		Mainload.isCanBuildChongdieFast = false;

		if (!Mainload.isMoveBuild) {
			//通知鼠标是否划入到其他DragBT中，如果在其他DragBT中那么则不需要还原颜色了
			isMouseEnterOnOtherDragBT = false;
			for (int i = 0; i < _Transform.parent.childCount; i++) {
				if (_Transform.parent.GetChild (i).GetComponent<DragBT> ().isMouseEnter) {
					

					isMouseEnterOnOtherDragBT = true;

					break;
				}
			}
			if (!isMouseEnterOnOtherDragBT) {
				for (int i = 0; i < _Transform.parent.childCount; i++) {
					_Transform.parent.GetChild (i).GetComponent<Image> ().color = ColorC;
				}
			}
		}
	}


	/// <summary>
	/// For a placed building in edit mode, the origin is the pointer cell minus this cell's offset.
	/// With BuildPosiID_Drag "10|7" and this cell named "2|1", the building moves to "8|6", both in
	/// PerBuildShow data and in the root's localPosition. dragNum grows on every call, in any mode.
	/// </summary>
	public void OnDrag (PointerEventData eventData)
	{
		//建造模式，挪动物体时，刷新显示信息
		if (Mainload.isBuildEdit && _Transform.parent.parent.parent.GetComponent<PerBuildShow> ().ishave) {

			// For builds whose AllBuilddata column 5 is "35", or whose PerBuildScene buildstateID
			// is negative, task 11 gains 1 each time the pointer cell changes;
			// BuildPosiID_Drag_last stops repeats for the same cell.
			if (Mainload.AllBuilddata[int.Parse(_Transform.parent.parent.parent.GetComponent<PerBuildShow>().buildClassID)][5]=="35" || _Transform.parent.parent.parent.parent.GetComponent<PerBuildScene> ().buildstateID<0) {
				
				if(BuildPosiID_Drag_last!=Mainload.BuildPosiID_Drag){
					BuildPosiID_Drag_last=Mainload.BuildPosiID_Drag;
					FormulaData.TaskOrder_AddNum (11,1);
				}
			}


			PosiA_Build = int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [0]) - PosiA_DragG;
			PosiB_Build = int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [1]) - PosiB_DragG;

			_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().ChangePosiID (PosiA_Build.ToString () + "|" + PosiB_Build.ToString ());
			_Transform.parent.parent.parent.parent.localPosition = FormulaData.GetBuildPosi (PosiA_Build, PosiB_Build);

		}
		dragNum++;
	}



	/// <summary>
	/// Any blocked sibling sets the global isNoBuild. If nothing blocks and the origin moved, the
	/// new origin is saved in every sibling's BuildPosiID_last. The second check then holds only
	/// when blocked, and moves the building back: with last "8|6" and a blocked drop at "9|6", it
	/// returns to "8|6".
	/// </summary>
	void Correctposi ()
	{
		

		//1.遍历子组件中，如果有组件检测发现处于在地形组合范围之外，那么不修正位置
		//2.遍历子组件中，如果有组件的数据标识发生改变，那么修正到改变后的位置
		Mainload.isNoBuild = false;
		for (int i = 0; i < _Transform.parent.childCount; i++) {

			if (_Transform.parent.GetChild (i).GetComponent<DragBT> ().isZuDang) {
				
				Mainload.isNoBuild = true;
				break;
			}
		}
		if (BuildPosiID_last != (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [0]) - PosiA_DragG).ToString () + "|" + (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [1]) - PosiB_DragG).ToString () && !Mainload.isNoBuild) {
			BuildPosiID_last = (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [0]) - PosiA_DragG).ToString () + "|" + (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [1]) - PosiB_DragG).ToString ();


			for (int i = 0; i < _Transform.parent.childCount; i++) {
				_Transform.parent.GetChild (i).GetComponent<DragBT> ().BuildPosiID_last = (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [0]) - PosiA_DragG).ToString () + "|" + (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [1]) - PosiB_DragG).ToString ();
			}
		}
		if (BuildPosiID_last != (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [0]) - PosiA_DragG).ToString () + "|" + (int.Parse (Mainload.BuildPosiID_Drag.Split ('|') [1]) - PosiB_DragG).ToString ()) {
			PosiA_Build = int.Parse (BuildPosiID_last.Split ('|') [0]);
			PosiB_Build = int.Parse (BuildPosiID_last.Split ('|') [1]);

			_Transform.parent.parent.parent.GetComponent<PerBuildShow> ().ChangePosiID (PosiA_Build.ToString () + "|" + PosiB_Build.ToString ());
			_Transform.parent.parent.parent.parent.localPosition = FormulaData.GetBuildPosi (PosiA_Build, PosiB_Build);
		}


	}


	void OnTriggerStay2D (Collider2D collidedObject)
	{   

		

		//地基的碰撞器类型，可以认为永久处于碰撞射中，如果挪动情况就可以判定为碰撞结束，碰撞开始=>碰撞结束=碰撞开始=碰撞结束
		if (isDrag ||isEditThis ) { 
			// DiXingZuDang and DiXingZuDangD always block; DiXingZuDangB blocks unless the build
			// is in BuildIDCanDieJiaShang; DiXingZuDangC unblocks builds in BuildIDCanDieJiaXia
			// and otherwise leaves the flag as it is.
			if(collidedObject.gameObject.tag == "DiXingZuDang" || collidedObject.gameObject.tag == "DiXingZuDangD"){
				isZuDang = true;
				if (_Transform.GetComponent<Image> ().color != ColorB) {
					_Transform.GetComponent<Image> ().color = ColorB;
				}
			}
			else if (collidedObject.gameObject.tag == "DiXingZuDangB") { 
				//地基重叠碰撞体，这里的可建造标志需要取反，如果允许地基重叠，那么就是不可碰撞，不允许就是碰撞的
				if(isChongdieShang){
					

					isZuDang = false;
					if (_Transform.GetComponent<Image> ().color != ColorA) {
						_Transform.GetComponent<Image> ().color = ColorA;
					}
				}
				else{
					isZuDang = true;
					if (_Transform.GetComponent<Image> ().color != ColorB) {
						_Transform.GetComponent<Image> ().color = ColorB;
					}
				}
			}
			else if (collidedObject.gameObject.tag == "DiXingZuDangC") { 
				//地基重叠碰撞体，这里的可建造标志需要取反，如果允许地基重叠，那么就是不可碰撞，不允许就是碰撞的
				if(isChongdieXia){
					isZuDang = false;
					if (_Transform.GetComponent<Image> ().color != ColorA) {
						_Transform.GetComponent<Image> ().color = ColorA;
					}
				}
			}
				
			// While dragged or edited, a FeiWoRange contact also refreshes FeiWoNum on every
			// physics step.
			if (collidedObject.gameObject.tag == "FeiWoRange") {
				FeiWoNum_Now = collidedObject.transform.GetComponent<PerFeiWoRange> ().FeiWoNum;
			}
		}
	}


	void OnTriggerEnter2D (Collider2D collidedObject)
	{   

		// FeiWoNum is taken on entry in any mode.
		if (collidedObject.gameObject.tag == "FeiWoRange") {
			if(FeiWoNum_Now != collidedObject.transform.GetComponent<PerFeiWoRange> ().FeiWoNum){
				FeiWoNum_Now = collidedObject.transform.GetComponent<PerFeiWoRange> ().FeiWoNum;
			}
		}




		if(Mainload.isBuildMode){
			// Destroyed roots compare equal to null under Unity's object comparison, so pruning
			// keeps the shared set free of dead entries.
			RemovedBuilds.RemoveWhere(b => b == null);
			if (collidedObject.gameObject.tag == this.gameObject.tag) {

			

				// Overlapping cells with the same tag mean two buildings. Both cells get this
				// callback, but only the cell whose root has the lower sibling index acts,
				// removing the other root. Add returns false for a root already queued, so several
				// overlapping cell pairs remove it once.
				if(collidedObject.transform.parent.parent.parent.parent.GetSiblingIndex()>_Transform.parent.parent.parent.parent.GetSiblingIndex() && RemovedBuilds.Add(collidedObject.transform.parent.parent.parent.parent.gameObject)){

					// The index is read before Destroy and passed to RemoveBuildNew with the scene
					// class. In "S" scenes BuildCityClass picks "S" for "S0"/"S1" or "C" for "C".
					// "Z" scenes pass NongZIndex ahead of the index. Each removal lowers
					// AddBuildNum_Now by one.
					int index=collidedObject.transform.parent.parent.parent.parent.GetSiblingIndex ();
					Destroy (collidedObject.transform.parent.parent.parent.parent.gameObject);
						


					if(SceneClass=="S"){
						if(Mainload.BuildCityClass=="S0" ||Mainload.BuildCityClass=="S1"){
							Mainload.AddBuildNum_Now-=1;
							FormulaData.RemoveBuildNew("S",SceneIndex,index,0, false, true);
						}
						else if(Mainload.BuildCityClass == "C"){
							Mainload.AddBuildNum_Now-=1;
							FormulaData.RemoveBuildNew("C",SceneIndex,index,0, false, true);
						}
					}
					else if (SceneClass=="Z"){
						Mainload.AddBuildNum_Now-=1;
						FormulaData.RemoveBuildNew("Z",SceneIndex,NongZIndex,index, false, true);
					}
					else if (SceneClass=="M"){
						Mainload.AddBuildNum_Now-=1;
						FormulaData.RemoveBuildNew("M",SceneIndex,index,0, false, true);
					}
					else if (SceneClass=="H"){
						Mainload.AddBuildNum_Now-=1;
						FormulaData.RemoveBuildNew("H",SceneIndex,index,0, false, true);
					}

					// The LineCollider is switched off here and back on 0.1 seconds later by
					// LineShowFix.
					_Transform.parent.parent.parent.Find ("LineCollider").gameObject.SetActive (false);

					Invoke("LineShowFix",0.1F);


				}


			}
			else if (collidedObject.gameObject.tag == "DiXingZuDangD" && RemovedBuilds.Add(_Transform.parent.parent.parent.parent.gameObject)) { 
				

				// A DiXingZuDangD contact removes this cell's own building instead, by the same
				// steps and with the same once-only guard.
				int index=_Transform.parent.parent.parent.parent.GetSiblingIndex ();


				Destroy (_Transform.parent.parent.parent.parent.gameObject);



				if(SceneClass=="S"){
					if(Mainload.BuildCityClass=="S0" ||Mainload.BuildCityClass=="S1"){
						Mainload.AddBuildNum_Now-=1;
						FormulaData.RemoveBuildNew("S",SceneIndex,index,0, false, true);
					}
					else if(Mainload.BuildCityClass == "C"){
						Mainload.AddBuildNum_Now-=1;
						FormulaData.RemoveBuildNew("C",SceneIndex,index,0, false, true);
					}
				}
				else if (SceneClass=="Z"){
					Mainload.AddBuildNum_Now-=1;
					FormulaData.RemoveBuildNew("Z",SceneIndex,NongZIndex,index, false, true);
				}
				else if (SceneClass=="M"){
					Mainload.AddBuildNum_Now-=1;
					FormulaData.RemoveBuildNew("M",SceneIndex,index,0, false, true);
				}
				else if (SceneClass=="H"){
					Mainload.AddBuildNum_Now-=1;
					FormulaData.RemoveBuildNew("H",SceneIndex,index,0, false, true);
				}
					
				_Transform.parent.parent.parent.Find ("LineCollider").gameObject.SetActive (false);

				Invoke("LineShowFix",0.1F);
			}
		}
	}


	void OnTriggerExit2D (Collider2D collidedObject)
	{
		// Leaving a collider reverses the stay rules. Leaving DiXingZuDangB blocks builds in
		// BuildIDCanDieJiaShang, so those builds are unblocked only while on it. Leaving
		// DiXingZuDangC blocks builds not in BuildIDCanDieJiaXia. Green shows only while dragged
		// or edited, red always.
		if (collidedObject.gameObject.tag == "DiXingZuDang" || collidedObject.gameObject.tag == "DiXingZuDangD") {
			isZuDang = false;
			if (isDrag || isEditThis) { 
				_Transform.GetComponent<Image> ().color = ColorA;
			}
		} else if (collidedObject.gameObject.tag == "DiXingZuDangB") { 
			if(isChongdieShang){
				isZuDang = true;
				_Transform.GetComponent<Image> ().color = ColorB;
			}
			else{
				isZuDang = false;
				if (isDrag || isEditThis) { 
					_Transform.GetComponent<Image> ().color = ColorA;
				}
			}
		} else if (collidedObject.gameObject.tag == "DiXingZuDangC") { 
			if(isChongdieXia){
				isZuDang = false;
				if (isDrag || isEditThis) { 
					_Transform.GetComponent<Image> ().color = ColorA;
				}
			}
			else{
				isZuDang=true;
				_Transform.GetComponent<Image> ().color = ColorB;
			}
		}

	}

	/// <summary>
	/// Target of the delayed Invoke in OnTriggerEnter2D; re-enables the LineCollider.
	/// </summary>
	void LineShowFix(){
		_Transform.parent.parent.parent.Find ("LineCollider").gameObject.SetActive (true);
	}
}
