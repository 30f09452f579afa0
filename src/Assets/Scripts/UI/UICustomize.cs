/*
 * Runs a garage customization screen where the player picks one of four part categories, previews
 * one of ten options per category on the garage car, and buys or installs it. Init looks up every
 * NGUI widget by hierarchy path once and leaves the panel inactive, so it must run before Show.
 * Show activates the panel, refreshes the option tile sprites for the current vehicle and selects
 * category 0 through InitUIData. From then on HandleAction routes clicks by object name to
 * PartSelect, ActiveBtnSelect, the page tweens and OnBuyOrInstallBtnClick. These share
 * selectPartIndex, selectBtnIndex and buyType, and each option's state (0, 1 or 2, read from the
 * current car in DataManager) decides whether it shows a buy, install or equipped button.
 */
using UnityEngine;

namespace belviren{
	public class UICustomize : UIBase<UICustomize>{

		/// <summary>
		/// Arrays of four are indexed by category (0 rims, 1 tail, 2 paint, 3 license, as in
		/// PartSelect's summary). Arrays of ten are indexed by option slot, which matches the
		/// ten-entry per-category state arrays on the current car.
		/// </summary>
		private GameObject[] partBtnUnSelect=new GameObject[4];
		private GameObject[] partBtnSelected=new GameObject[4];
		private GameObject[] parts=new GameObject[4];

		/// <summary>
		/// Holds the category that was active before the last PartSelect, so that its button tween
		/// can be reversed when the category changes.
		/// </summary>
		private int previousSelectPartIndex;
		private int selectPartIndex;

		/// <summary>
		/// Per-slot widgets for the ten option tiles: an unselected and a selected button, an owned
		/// marker, an equipped marker and a text label, all toggled by SetState and
		/// ActiveBtnSelect.
		/// </summary>
		private GameObject[] buyBtnUnSelect=new GameObject[10];
		private GameObject[] buyBtnSelected=new GameObject[10];
		private GameObject[] ownStateBk=new GameObject[10];
		private GameObject[] startStateBk=new GameObject[10];
		private UILabel[] stateLabel = new UILabel[10];

		/// <summary>
		/// installBtnUI is the group that holds installBtn and partStateLabel. Activating the group
		/// with SetActiveRecursively(true) also reactivates installBtn.
		/// </summary>
		private GameObject installBtnUI;
		private GameObject buyBtnUI;
		private UILabel cashNum;
		private UISprite payIcon;
		private GameObject installBtn;
		private UILabel partStateLabel;

		private UILabel licenseText;
		private GameObject licenseObj;

		private UILabel describeText;
		/// <summary>
		/// -1 means no option is selected. Only the ordinary branch of ActiveBtnSelect updates this
		/// value, and OnBuyOrInstallBtnClick uses it as the slot to act on.
		/// </summary>
		private int selectBtnIndex=-1;
		/// <summary>
		/// Written only by SetBuyBtnState and read by OnBuyOrInstallBtnClick. Its default is None,
		/// so a click before any option is shown does nothing.
		/// </summary>
		private BuyBtnType buyType;

		private UISprite[] hubSprites=new UISprite[5];

		private bool isInFirstPage;
		
		/// <summary>
		/// OnBuyOrInstallBtnClick acts only on Install, Cash and Gold. None and Equip make the
		/// click a no-op.
		/// </summary>
		enum BuyBtnType{
			None,
			Equip,
			Install,
			Cash,
			Gold,
		}

		/// <summary>
		/// Caches widget references by fixed hierarchy path. Transform.Find returns null for a path
		/// that does not exist, and the .gameObject or GetComponent call after it would then throw,
		/// so a renamed child in the prefab breaks Init.
		/// </summary>
		public void Init(GameObject root){
			this.uiPanel=root;

			hubSprites[0]=uiPanel.transform.Find("customize_all_parts/customize_all_customize_rimf/customize_all_rimf_01").GetComponent<UISprite>();
			hubSprites[1]=uiPanel.transform.Find("customize_all_parts/customize_all_customize_rimf/customize_all_rimf_02").GetComponent<UISprite>();
			hubSprites[2]=uiPanel.transform.Find("customize_all_parts/customize_all_customize_rimf/customize_all_rimf_03").GetComponent<UISprite>();
			hubSprites[3]=uiPanel.transform.Find("customize_all_parts/customize_all_customize_rimf/customize_all_rimf_04").GetComponent<UISprite>();
			hubSprites[4]=uiPanel.transform.Find("customize_all_parts/customize_all_customize_rimf/customize_all_rimf_05").GetComponent<UISprite>();

			//four parts's selected button
			#region part_select_bg
			partBtnSelected[0]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_rimf/customize_all_rimf_p").gameObject;
			// Each category's selected (suffix _p) and unselected variants sit under the same
			// parent. That parent carries the UITweener that InitUIData and PartSelect play
			// forward or in reverse.
			partBtnSelected[1]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_spoiler/customize_all_spoiler_p").gameObject;
			partBtnSelected[2]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_paint/customize_all_paintr_p").gameObject;
			partBtnSelected[3]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_license/customize_all_licence_p").gameObject;

			//four parts's unselect button
			partBtnUnSelect[0]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_rimf/customize_all_rimf").gameObject;
			partBtnUnSelect[1]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_spoiler/customize_all_spoiler").gameObject;
			partBtnUnSelect[2]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_paint/customize_all_paint").gameObject;
			partBtnUnSelect[3]=uiPanel.transform.Find("customize_all_rspl/customize_all_C_license/customize_all_licence").gameObject;
			#endregion
			//four parts's presentation object
			#region customize_part
			parts[0]=uiPanel.transform.Find("customize_all_parts/customize_all_customize_rimf").gameObject;
			// These are the per-category option panels. PartSelect keeps exactly one of them
			// active.
			parts[1]=uiPanel.transform.Find("customize_all_parts/customize_all_customize_spoiler").gameObject;
			parts[2]=uiPanel.transform.Find("customize_all_parts/customize_all_p_customize_paint").gameObject;
			parts[3]=uiPanel.transform.Find("customize_all_parts/customize_all_p_customize_licence").gameObject;
			#endregion

			#region part_select_button
			//part our of rims's select button
			buyBtnUnSelect[0]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_1/customize_all_customizepart_b1").gameObject;
			// Slot k (1 to 10) has a b child (unselected) and a p child (selected). HandleAction
			// maps the b names back to indices 0 to 9.
			buyBtnUnSelect[1]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_2/customize_all_customizepart_b2").gameObject;
			buyBtnUnSelect[2]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_3/customize_all_customizepart_b3").gameObject;
			buyBtnUnSelect[3]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_4/customize_all_customizepart_b4").gameObject;
			buyBtnUnSelect[4]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_5/customize_all_customizepart_b5").gameObject;
			buyBtnUnSelect[5]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_6/customize_all_customizepart_b6").gameObject;
			buyBtnUnSelect[6]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_7/customize_all_customizepart_b7").gameObject;
			buyBtnUnSelect[7]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_8/customize_all_customizepart_b8").gameObject;
			buyBtnUnSelect[8]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_9/customize_all_customizepart_b9").gameObject;
			buyBtnUnSelect[9]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_10/customize_all_customizepart_b10").gameObject;

			buyBtnSelected[0]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_1/customize_all_customizepart_p1").gameObject;
			buyBtnSelected[1]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_2/customize_all_customizepart_p2").gameObject;
			buyBtnSelected[2]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_3/customize_all_customizepart_p3").gameObject;
			buyBtnSelected[3]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_4/customize_all_customizepart_p4").gameObject;
			buyBtnSelected[4]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_5/customize_all_customizepart_p5").gameObject;
			buyBtnSelected[5]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_6/customize_all_customizepart_p6").gameObject;
			buyBtnSelected[6]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_7/customize_all_customizepart_p7").gameObject;
			buyBtnSelected[7]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_8/customize_all_customizepart_p8").gameObject;
			buyBtnSelected[8]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_9/customize_all_customizepart_p9").gameObject;
			buyBtnSelected[9]=uiPanel.transform.Find("customize_all_parts/customize_all_customizepart_b/customize_all_customizepart_10/customize_all_customizepart_p10").gameObject;
			#endregion

			#region state_icon

			// Both marker arrays use the same child name under each numbered slot container, so
			// the slot number in the container name is what tells them apart.
			ownStateBk[0]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_1/customize_all_customize_owned_b1").gameObject;
			ownStateBk[1]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_2/customize_all_customize_owned_b1").gameObject;
			ownStateBk[2]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_3/customize_all_customize_owned_b1").gameObject;
			ownStateBk[3]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_4/customize_all_customize_owned_b1").gameObject;
			ownStateBk[4]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_5/customize_all_customize_owned_b1").gameObject;
			ownStateBk[5]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_6/customize_all_customize_owned_b1").gameObject;
			ownStateBk[6]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_7/customize_all_customize_owned_b1").gameObject;
			ownStateBk[7]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_8/customize_all_customize_owned_b1").gameObject;
			ownStateBk[8]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_9/customize_all_customize_owned_b1").gameObject;
			ownStateBk[9]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_10/customize_all_customize_owned_b1").gameObject;

			startStateBk[0]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_1/customize_all_customize_started_b1").gameObject;
			startStateBk[1]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_2/customize_all_customize_started_b1").gameObject;
			startStateBk[2]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_3/customize_all_customize_started_b1").gameObject;
			startStateBk[3]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_4/customize_all_customize_started_b1").gameObject;
			startStateBk[4]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_5/customize_all_customize_started_b1").gameObject;
			startStateBk[5]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_6/customize_all_customize_started_b1").gameObject;
			startStateBk[6]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_7/customize_all_customize_started_b1").gameObject;
			startStateBk[7]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_8/customize_all_customize_started_b1").gameObject;
			startStateBk[8]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_9/customize_all_customize_started_b1").gameObject;
			startStateBk[9]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_10/customize_all_customize_started_b1").gameObject;

			stateLabel[0]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_1/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[1]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_2/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[2]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_3/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[3]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_4/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[4]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_5/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[5]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_6/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[6]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_7/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[7]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_8/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[8]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_9/customize_all_started_owned_t1").GetComponent<UILabel>();
			stateLabel[9]=uiPanel.transform.Find("customize_all_parts/customize_all_started_owned/customize_all_started_owned_10/customize_all_started_owned_t1").GetComponent<UILabel>();
			#endregion

			#region buy_and_install_button
			// buyBtnUI holds the pay icon and the price label that SetBuyBtnState fills whenever
			// an option is in state 0.
			buyBtnUI=uiPanel.transform.Find("customize_all_customize_buy/customize_all_paint_buy").gameObject;
			payIcon=uiPanel.transform.Find("customize_all_customize_buy/customize_all_paint_buy/customize_all_paint_buy_cash").GetComponent<UISprite>();
			cashNum=uiPanel.transform.Find("customize_all_customize_buy/customize_all_paint_buy/customize_all_paint_buy_t").GetComponent<UILabel>();
			installBtnUI=uiPanel.transform.Find("customize_all_customize_buy/customize_all_customize_install").gameObject;
			installBtn=uiPanel.transform.Find("customize_all_customize_buy/customize_all_customize_install/customize_all_customize_install_b").gameObject;
			partStateLabel=uiPanel.transform.Find("customize_all_customize_buy/customize_all_customize_install/customize_all_customize_install_t").GetComponent<UILabel>();
			#endregion

			licenseText=uiPanel.transform.Find("customize_all_license_imput/customize_all_license_imput_t").GetComponent<UILabel>();



			describeText=uiPanel.transform.Find("customize_all_c_t").GetComponent<UILabel>();

			//license_obj
			licenseObj=uiPanel.transform.Find("customize_all_license_imput").gameObject;
			// Selecting the license text field drives two paths. Typing updates the 3D plate
			// preview live, and losing focus saves the text to the car data.
			UIEventListener.Get(licenseText.gameObject).onSelect+=HandleActionSelect;
			UIEventListener.Get(licenseText.gameObject).onInput+=HandleActionInput;

			// The panel starts hidden, and Show activates it.
			uiPanel.SetActiveRecursively(false);
		}

		/// <summary>
		/// Forwards the drag delta to the garage camera so the player can rotate the view while on
		/// this screen.
		/// </summary>
		public void HandleDrag(Vector2 delta){
			SingletonObject<CameraControlGarage>.Instance.OnDrag(delta);
		}

		/// <summary>
		/// The length check uses the label's current text, not the incoming text. Once the label
		/// holds 7 or more characters, new input is ignored, but the car is still sent the label's
		/// text.
		/// </summary>
		private void HandleActionInput (GameObject go,string text)
		{
			if(licenseText.text.Length<7){
				licenseText.text=text;
			}
			SingletonObject<CarManager>.Instance.garageCar.ChangeLicenceText(licenseText.text);
		}

		private void HandleActionSelect (GameObject go,bool state)
		{
			// Only losing focus (state false) saves the text. The value goes into the current
			// car's shape data, and refreshLicense_text is then called.
			if(!state){
				DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData.m_License_text=licenseText.text;
				DataManager.Instance.dataCarInfo.refreshLicense_text();
			}
		}

		/// <summary>
		/// Plays category 0's tween directly because PartSelect plays tweens only when the category
		/// changes. If selectPartIndex was already 0 from an earlier visit, PartSelect would play
		/// nothing.
		/// </summary>
		private void InitUIData(){
			previousSelectPartIndex=0;
			partBtnSelected[0].transform.parent.GetComponent<UITweener>().PlayForward();
			PartSelect(0);
		}


		/// <summary>
		/// 0=rims  1=tail  2=paint  3=license
		/// </summary>
		private void PartSelect(int index){
			// Resets the garage car to the saved shape, which drops any preview of an option from
			// the previous category that was not bought.
			SingletonObject<CarManager>.Instance.garageCar.ChangeAll(DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData);
			// Hides every category's selected highlight and panel, then shows only the requested
			// one. index must be 0 to 3, or the lines below go out of range.
			for(int i=0;i<partBtnSelected.Length;i++){
				partBtnSelected[i].active=false;
				parts[i].SetActiveRecursively(false);
			}

			partBtnSelected[index].active=true;
			parts[index].SetActiveRecursively(true);

			//for licenseText
			licenseObj.SetActiveRecursively(false);

			//不显示描述文字
			describeText.active=false;

			// Holds the slot of the part saved in the shape data. It stays -1 if index is not 0 to
			// 3.
			int selectIndex=-1;

			if(index==0){
				SingletonObject<CameraControlGarage>.Instance.SetGarageCameraState(GarageCameraState.HubCamera);
				selectIndex=GameDefine.GetIndexId(DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData.m_Hub);
			}else if(index==1){
				SingletonObject<CameraControlGarage>.Instance.SetGarageCameraState(GarageCameraState.TailCamera);
				selectIndex=GameDefine.GetIndexId(DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData.m_Tail);
			}else if(index==2){
				SingletonObject<CameraControlGarage>.Instance.SetGarageCameraState(GarageCameraState.AutoCamera);
				// Paint looks up the slot with GetIndexByColorID. The other three categories use
				// GetIndexId.
				selectIndex=GameDefine.GetIndexByColorID(DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData.m_Color_main);
			}else if(index==3){
				SingletonObject<CameraControlGarage>.Instance.SetGarageCameraState(GarageCameraState.LicenseCamera);
				selectIndex=GameDefine.GetIndexId(DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData.m_License);
			}

			// The old index must be copied before selectPartIndex is overwritten. The tween swap
			// below needs both values.
			previousSelectPartIndex=selectPartIndex;
			selectPartIndex=index;
			// InitState runs first so that slot markers are current before ActiveBtnSelect reads
			// the same state arrays through SetBuyBtnState.
			InitState(index);
			ActiveBtnSelect(selectIndex);

			if(previousSelectPartIndex!=selectPartIndex){
				partBtnSelected[selectPartIndex].transform.parent.GetComponent<UITweener>().PlayForward();
				partBtnSelected[previousSelectPartIndex].transform.parent.GetComponent<UITweener>().PlayReverse();
			}

			// Slots 0 to 4 use TweenRight and slots above 4 use TweenLeft. For example, an
			// equipped slot 7 calls TweenLeft, and -1 falls into the TweenRight branch.
			if(selectIndex<=4){
				TweenRight();
			}else{
				TweenLeft();
			}


			// This runs after the tween call because TweenLeft and TweenRight each enable one
			// arrow. Here both page arrows are disabled for tail-less vehicles on category 1 and
			// for "Vehicle_19" on category 0.
			if(selectPartIndex==1&&DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle.m_IsHaveTail==0){
				uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_L").GetComponent<UIImageButton>().isEnabled=false;
				uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_R").GetComponent<UIImageButton>().isEnabled=false;
			}
			if(selectPartIndex==0&&DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID=="Vehicle_19"){
				uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_L").GetComponent<UIImageButton>().isEnabled=false;
				uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_R").GetComponent<UIImageButton>().isEnabled=false;
			}

		}

		/// <summary>
		/// Copies the ten per-slot states of the chosen category onto the slot markers. A state
		/// value other than 0, 1 or 2 leaves that slot as the previous category drew it. Each state
		/// array needs at least ten entries.
		/// </summary>
		private void InitState(int index){
			DataCarInfoOne d=DataManager.Instance.dataCarInfo.carInfoNow;
			if(index==0){
				for(int i=0;i<10;i++){
					if(d.m_Hub[i]==0){
						SetState(0,i);
					}else if(d.m_Hub[i]==1){
						SetState(1,i);
					}else if(d.m_Hub[i]==2){
						SetState(2,i);
					}
				}
			}
			if(index==1){
				for(int i=0;i<10;i++){
					if(d.m_Tail[i]==0){
						SetState(0,i);
					}else if(d.m_Tail[i]==1){
						SetState(1,i);
					}else if(d.m_Tail[i]==2){
						SetState(2,i);
					}
				}
			}
			if(index==2){
				for(int i=0;i<10;i++){
					if(d.m_Color_main[i]==0){
						SetState(0,i);
					}else if(d.m_Color_main[i]==1){
						SetState(1,i);
					}else if(d.m_Color_main[i]==2){
						SetState(2,i);
					}
				}
			}
			if(index==3){
				// Category 3 also shows the plate text input and loads the saved plate text into
				// it.
				licenseObj.SetActiveRecursively(true);
				licenseText.text=d.m_carShapeData.m_License_text;
				for(int i=0;i<10;i++){
					if(d.m_License[i]==0){
						SetState(0,i);
					}else if(d.m_License[i]==1){
						SetState(1,i);
					}else if(d.m_License[i]==2){
						SetState(2,i);
					}
				}
			}
		}

		/// <summary>
		/// Has three branches. The two special cases (a vehicle without a tail on category 1, and
		/// "Vehicle_19" on category 0) force slot 0 to be highlighted, hide some tiles and hide
		/// both action buttons, and they do not change selectBtnIndex. Every other case highlights
		/// the clicked slot and prepares the action button.
		/// </summary>
		private void ActiveBtnSelect(int index){
			if(selectPartIndex==1&&DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle.m_IsHaveTail==0){
				//avoid error
				for(int i=0;i<buyBtnSelected.Length;i++){
					buyBtnSelected[i].active=false;
				}
				buyBtnSelected[0].active=true;
				//hide the disable btn
				for(int i=2;i<=5;i++){
					// Builds names from customize_all_spoiler_02 to _05 by prefixing "0". In this
					// branch slot 0's tile stays visible.
					GameObject disable=uiPanel.transform.Find("customize_all_parts/customize_all_customize_spoiler/customize_all_spoiler_0"+i.ToString()).gameObject;
					disable.active=false;
				}
				buyBtnUI.SetActiveRecursively(false);
				installBtnUI.SetActiveRecursively(false);
			}else if(selectPartIndex==0&&DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID=="Vehicle_19"){
				//avoid error
				for(int i=0;i<buyBtnSelected.Length;i++){
					buyBtnSelected[i].active=false;
				}
				buyBtnSelected[0].active=true;
				//hide the disable btn
				for(int i=1;i<=5;i++){
					// In the rims case the loop starts at 1, so tiles _01 to _05 are all hidden.
					GameObject disable=uiPanel.transform.Find("customize_all_parts/customize_all_customize_rimf/customize_all_rimf_0"+i.ToString()).gameObject;
					disable.active=false;
				}
				buyBtnUI.SetActiveRecursively(false);
				installBtnUI.SetActiveRecursively(false);
			}else{
				// A real slot gets the only highlight and a preview through SetBuyBtnState. With
				// -1, all highlights are cleared and both action buttons are hidden, so nothing
				// can be bought.
				if(index>-1){
					//select state
					for(int i=0;i<buyBtnSelected.Length;i++){
						buyBtnSelected[i].active=false;
					}
					buyBtnSelected[index].active=true;
					//set btn state
					SetBuyBtnState(selectPartIndex,index);
				}else{
					for(int i=0;i<buyBtnSelected.Length;i++){
						if(buyBtnSelected[i].active){
							buyBtnSelected[i].active=false;
						}
					}
					if(buyBtnUI.active){
						buyBtnUI.SetActiveRecursively(false);
					}
					if(installBtnUI.active){
						installBtnUI.SetActiveRecursively(false);
					}
				}
				// Saved only in this branch. OnBuyOrInstallBtnClick reads it to know which slot to
				// buy or install.
				selectBtnIndex=index;
			}
		}


		/// <summary>
		/// Each category follows the same pattern. It maps the slot to an item id, previews that id
		/// on the garage car and shows its description (license shows the plate input instead). It
		/// then sets the action button from the slot's state: 0 shows the buy button with a price,
		/// 1 shows Install, and 2 shows "Equiped" with the button hidden.
		/// </summary>
		private void SetBuyBtnState(int partIndex,int btnIndex){
			DataCarInfoOne d=DataManager.Instance.dataCarInfo.carInfoNow;
			//hub
			if(partIndex==0){
				string id=GameDefine.GetHubIdByIndex(btnIndex);
				SingletonObject<CarManager>.Instance.garageCar.ChangeHub(id);
				describeText.active=true;
				describeText.text=DataManager.Instance.dataCustomize.GetDescribe(id);
				// State 0 is the unowned state. buyBtnUI is shown and installBtnUI is hidden.
				if(d.m_Hub[btnIndex]==0){
					//buy state
					buyBtnUI.SetActiveRecursively(true);
					installBtnUI.SetActiveRecursively(false);

					//test is cash buy or buy by star
					int price=DataManager.Instance.dataCustomize.GetPriceCash(id);
					//cash
					if(price!=0){
						// A non-zero cash price means the item is paid in cash. A cash price of 0
						// falls through to the gold price. For example, cash 0 and gold 50 shows
						// the gold icon with "50" and sets buyType to Gold.
						payIcon.spriteName="icon_cash";
						buyType=BuyBtnType.Cash;
						//gold
					}else{
						price=DataManager.Instance.dataCustomize.GetPriceGold(id);
						payIcon.spriteName="icon_gold";
						buyType=BuyBtnType.Gold;
					}
					cashNum.text=price.ToString();
				}else if(d.m_Hub[btnIndex]==1){
					//install state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					partStateLabel.text="Install";
					buyType=BuyBtnType.Install;
				}else if(d.m_Hub[btnIndex]==2){
					//equip state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					// Must come after installBtnUI.SetActiveRecursively(true), which reactivates
					// installBtn. Without this line the equipped state would still show a
					// clickable install button.
					installBtn.active=false;
					partStateLabel.text="Equiped";
					buyType=BuyBtnType.Equip;
				}
				//tail
			}else if(partIndex==1){
				// The tail branch repeats the hub logic with tail ids and ChangeTail.
				string id=GameDefine.GetTailIDByIndex(btnIndex);
				SingletonObject<CarManager>.Instance.garageCar.ChangeTail(id);
				describeText.active=true;
				describeText.text=DataManager.Instance.dataCustomize.GetDescribe(id);
				if(d.m_Tail[btnIndex]==0){
					//buy state
					buyBtnUI.SetActiveRecursively(true);
					installBtnUI.SetActiveRecursively(false);
					//test is cash buy or buy by star
					int price=DataManager.Instance.dataCustomize.GetPriceCash(id);
					//cash
					if(price!=0){
						payIcon.spriteName="icon_cash";
						buyType=BuyBtnType.Cash;
						//gold
					}else{
						price=DataManager.Instance.dataCustomize.GetPriceGold(id);
						payIcon.spriteName="icon_gold";
						buyType=BuyBtnType.Gold;
					}
					cashNum.text=price.ToString();
				}else if(d.m_Tail[btnIndex]==1){
					//install state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					partStateLabel.text="Install";
					buyType=BuyBtnType.Install;
				}else if(d.m_Tail[btnIndex]==2){
					//equip state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					installBtn.active=false;
					partStateLabel.text="Equiped";
					buyType=BuyBtnType.Equip;
				}
				//color
			}else if(partIndex==2){
				// The paint branch repeats the hub logic with color ids and ChangeColorMain.
				string id=GameDefine.GetColorIDByIndex(btnIndex);
				SingletonObject<CarManager>.Instance.garageCar.ChangeColorMain(id);
				describeText.active=true;
				describeText.text=DataManager.Instance.dataCustomize.GetDescribe(id);
				if(d.m_Color_main[btnIndex]==0){
					//buy state
					buyBtnUI.SetActiveRecursively(true);
					installBtnUI.SetActiveRecursively(false);
					//test is cash buy or buy by star
					int price=DataManager.Instance.dataCustomize.GetPriceCash(id);
					//cash
					if(price!=0){
						payIcon.spriteName="icon_cash";
						buyType=BuyBtnType.Cash;
						//gold
					}else{
						price=DataManager.Instance.dataCustomize.GetPriceGold(id);
						payIcon.spriteName="icon_gold";
						buyType=BuyBtnType.Gold;
					}
					cashNum.text=price.ToString();
				}else if(d.m_Color_main[btnIndex]==1){
					//install state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					partStateLabel.text="Install";
					buyType=BuyBtnType.Install;
				}else if(d.m_Color_main[btnIndex]==2){
					//equip state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					installBtn.active=false;
					partStateLabel.text="Equiped";
					buyType=BuyBtnType.Equip;
				}
				//license
			}else if(partIndex==3){
				string id=GameDefine.GetLicenseIDByIndex(btnIndex);
				// The plate preview keeps the saved plate text, so switching plate styles never
				// loses what the player typed.
				SingletonObject<CarManager>.Instance.garageCar.ChangeLicense(id,DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData.m_License_text);
				licenseText.text=d.m_carShapeData.m_License_text;
				// The license branch shows the plate input instead of the description text.
				if(!licenseObj.active){
					licenseObj.SetActiveRecursively(true);
				}
				if(d.m_License[btnIndex]==0){
					//buy state
					buyBtnUI.SetActiveRecursively(true);
					installBtnUI.SetActiveRecursively(false);
					//test is cash buy or buy by star
					int price=DataManager.Instance.dataCustomize.GetPriceCash(id);
					//cash
					if(price!=0){
						payIcon.spriteName="icon_cash";
						buyType=BuyBtnType.Cash;
						//gold
					}else{
						price=DataManager.Instance.dataCustomize.GetPriceGold(id);
						payIcon.spriteName="icon_gold";
						buyType=BuyBtnType.Gold;
					}
					cashNum.text=price.ToString();
				}else if(d.m_License[btnIndex]==1){
					//install state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					partStateLabel.text="Install";
					buyType=BuyBtnType.Install;
				}else if(d.m_License[btnIndex]==2){
					//equip state
					buyBtnUI.SetActiveRecursively(false);
					installBtnUI.SetActiveRecursively(true);
					installBtn.active=false;
					partStateLabel.text="Equiped";
					buyType=BuyBtnType.Equip;
				}
			}
		}

		/// <summary>
		/// Draws one slot's marker. State 0 hides everything, 1 shows the owned marker with "Own",
		/// and 2 shows the equipped marker with "Equip". Any other value changes nothing.
		/// </summary>
		private void SetState(int state,int index){
			if(state==0){
				ownStateBk[index].active=false;
				startStateBk[index].active=false;
				stateLabel[index].gameObject.active=false;
			}else if(state==1){
				ownStateBk[index].active=true;
				startStateBk[index].active=false;
				stateLabel[index].gameObject.active=true;
				stateLabel[index].text="Own";
			}else if(state==2){
				ownStateBk[index].active=false;
				startStateBk[index].active=true;
				stateLabel[index].gameObject.active=true;
				stateLabel[index].text="Equip";
			}
		}

		/// <summary>
		/// The three checks are separate ifs. SetBuyBtnState rewrites buyType inside a branch that
		/// succeeds, so any later check sees the new value. Every path that succeeds calls
		/// RefreshStateData, then InitState, then SetBuyBtnState, so the slot markers and the
		/// action button show the new state.
		/// </summary>
		private void OnBuyOrInstallBtnClick(){
			if(buyType==BuyBtnType.Install){
				DataManager.Instance.dataCarInfo.RefreshStateData(selectPartIndex,selectBtnIndex);
				InitState(selectPartIndex);
				SetBuyBtnState(selectPartIndex,selectBtnIndex);

				//flurry
				string part=string.Empty;
				// Read after RefreshStateData, so the logged part is whatever that call stored in
				// the shape data for this category.
				DataCarInfoOne d=DataManager.Instance.dataCarInfo.carInfoNow;
				if(selectPartIndex==0){
					part=d.m_carShapeData.m_Hub;
				}else if(selectPartIndex==1){
					part=d.m_carShapeData.m_Tail;
				}else if(selectPartIndex==2){
					part=d.m_carShapeData.m_Color_main;
				}else if(selectPartIndex==3){
					part=d.m_carShapeData.m_License;
				}
				// Logs the vehicle, the current career mode and the part id to FlurryLogger.
				Singleton<FlurryLogger>.Instance.Vehicle_Customize(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID,DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID,part);
			}
			if(buyType==BuyBtnType.Cash){
				// -1 means no price was looked up. It stays -1 only when selectPartIndex is
				// outside 0 to 3, and then nothing happens.
				int cash=-1;
				if(selectPartIndex==0){
					cash=DataManager.Instance.dataCustomize.GetPriceCash(GameDefine.GetHubIdByIndex(selectBtnIndex));
				}
				if(selectPartIndex==1){
					cash=DataManager.Instance.dataCustomize.GetPriceCash(GameDefine.GetTailIDByIndex(selectBtnIndex));
				}
				if(selectPartIndex==2){
					cash=DataManager.Instance.dataCustomize.GetPriceCash(GameDefine.GetColorIDByIndex(selectBtnIndex));
				}
				if(selectPartIndex==3){
					cash=DataManager.Instance.dataCustomize.GetPriceCash(GameDefine.GetLicenseIDByIndex(selectBtnIndex));
				}
				if(cash!=-1){
					// costCash returns whether the cash was deducted. If it fails, the cash shop
					// opens and a pending purchase with reason Customize is recorded, and the part
					// state does not change.
					if(DataManager.Instance.dataPlayerInfo.costCash(cash)){
						DataManager.Instance.dataCarInfo.RefreshStateData(selectPartIndex,selectBtnIndex);
						InitState(selectPartIndex);
						SetBuyBtnState(selectPartIndex,selectBtnIndex);

						Singleton<FlurryLogger>.Instance.Cash_Consume("Customize",cash);
					}else{
						Singleton<UIShop>.Instance.Show((int)ShopUIType.Cash);
						DataManager.Instance.SetCashPurchaseStateInWait(PurchaseCashReason.Customize);
					}

				}
			}
			if(buyType==BuyBtnType.Gold){
				int gold=-1;
				if(selectPartIndex==0){
					gold=DataManager.Instance.dataCustomize.GetPriceGold(GameDefine.GetHubIdByIndex(selectBtnIndex));
				}
				if(selectPartIndex==1){
					gold=DataManager.Instance.dataCustomize.GetPriceGold(GameDefine.GetTailIDByIndex(selectBtnIndex));
				}
				if(selectPartIndex==2){
					gold=DataManager.Instance.dataCustomize.GetPriceGold(GameDefine.GetColorIDByIndex(selectBtnIndex));
				}
				if(selectPartIndex==3){
					gold=DataManager.Instance.dataCustomize.GetPriceGold(GameDefine.GetLicenseIDByIndex(selectBtnIndex));
				}
				// The gold path mirrors the cash path, with costGold, the gold shop and a pending
				// gold purchase on failure.
				if(gold!=-1){
					if(DataManager.Instance.dataPlayerInfo.costGold(gold)){
						DataManager.Instance.dataCarInfo.RefreshStateData(selectPartIndex,selectBtnIndex);
						InitState(selectPartIndex);
						SetBuyBtnState(selectPartIndex,selectBtnIndex);
						
						// Gold use is reported through ConsumeGold only after costGold has
						// succeeded.
						DataManager.Instance.ConsumeGold(UseGoldReason.Customize,gold);
					}else{
						Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
						DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Customize);
					}
				}
			}
		}
		
		/// <summary>
		/// Used when the equipped slot is above 4 and when the right arrow is clicked. It plays the
		/// parts container's TweenAnchor forward, then leaves only the left arrow enabled.
		/// </summary>
		private void TweenLeft(){
			//for the binding to the tweenAnchor
			if(uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>()!=null){
				if(uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>().enabled==false){
					uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>().enabled=true;
				}
				uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>().PlayForward();
			}
			uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_L").GetComponent<UIImageButton>().isEnabled=true;
			uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_R").GetComponent<UIImageButton>().isEnabled=false;
		}
		
		/// <summary>
		/// The opposite of TweenLeft. It plays the anchor tween in reverse (the page PartSelect
		/// picks for slots 0 to 4) and leaves only the right arrow enabled.
		/// </summary>
		private void TweenRight(){
			//for the binding to the tweenAnchor
			if(uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>()!=null){
				if(uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>().enabled==false){
					uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>().enabled=true;
				}
				uiPanel.transform.Find("customize_all_parts").GetComponent<TweenAnchor>().PlayReverse();
			}
			uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_L").GetComponent<UIImageButton>().isEnabled=false;
			uiPanel.transform.Find("customize_all_customize_b/customize_all_customize_sign_R").GetComponent<UIImageButton>().isEnabled=true;
		}

		/// <summary>
		/// Dispatches on the clicked object's name, so renaming a prefab child silently stops its
		/// button. Names with no matching case are ignored.
		/// </summary>
		public override void HandleAction(NGUIClick uiEvent){
			switch(uiEvent.gameObject.name){
				//part buttons
			case "customize_all_rimf":
				PartSelect(0);
				break;
			case "customize_all_spoiler":
				PartSelect(1);
				break;
			case "customize_all_paint":
				PartSelect(2);
				break;
			case "customize_all_licence":
				PartSelect(3);
				break;

				//tween button
			case "customize_all_customize_sign_L":
				// The left arrow goes back with TweenRight, and the right arrow advances with
				// TweenLeft.
				TweenRight();
				break;
			case "customize_all_customize_sign_R":
				TweenLeft();
				break;

				//chose state button
			case "customize_all_customizepart_b1":
				// Slot buttons b1 to b10 map to indices 0 to 9.
				ActiveBtnSelect(0);
				break;
			case "customize_all_customizepart_b2":
				ActiveBtnSelect(1);
				break;
			case "customize_all_customizepart_b3":
				ActiveBtnSelect(2);
				break;
			case "customize_all_customizepart_b4":
				ActiveBtnSelect(3);
				break;
			case "customize_all_customizepart_b5":
				ActiveBtnSelect(4);
				break;
			case "customize_all_customizepart_b6":
				ActiveBtnSelect(5);
				break;
			case "customize_all_customizepart_b7":
				ActiveBtnSelect(6);
				break;
			case "customize_all_customizepart_b8":
				ActiveBtnSelect(7);
				break;
			case "customize_all_customizepart_b9":
				ActiveBtnSelect(8);
				break;
			case "customize_all_customizepart_b10":
				ActiveBtnSelect(9);
				break;

			// Buy and install share one handler. buyType, set when the slot was shown, decides
			// what the click does.
			case "customize_all_paint_buy_b":
			case "customize_all_customize_install_b":
				//buy or install
				OnBuyOrInstallBtnClick();
				break;
			}
		}



		public override void Show ()
		{
			// base.Show runs first so that uiPanel is active before its children are found and
			// changed.
			base.Show ();

			//the switch on the between the two-pages,if the pages didn't enouth then play the pages with animation.
			uiPanel.transform.Find("customize_all_parts").GetComponent<UIAnchor>().runOnlyOnce=false;
			// runOnlyOnce is set to false and the anchor is re-enabled, so the parts container is
			// placed again on every Show before any page tween plays.
			uiPanel.transform.Find("customize_all_parts").GetComponent<UIAnchor>().enabled=true;

			// Selects category 0 and slot state before the tiles are redrawn. The sprite loops
			// below only change tile images.
			InitUIData();
			SingletonObject<UIManager>.Instance.ShowTopBackBtn();
			//some vehicle don't have tail
			if(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle.m_IsHaveTail==0){
				// Tile 1 is left alone. Tiles 2 to 10 get an empty sprite for tail-less vehicles,
				// or "Tail_0i"/"Tail_10" otherwise. For example, i=2 finds
				// customize_all_spoiler_02, and i=10 uses the unpadded _10 name.
				for(int i=2;i<=10;i++){
					if(i<10){
						parts[1].transform.Find("customize_all_spoiler_0"+i).GetComponent<UISprite>().spriteName=string.Empty;
					}else{
						parts[1].transform.Find("customize_all_spoiler_10").GetComponent<UISprite>().spriteName=string.Empty;
					}
				}
			}else{
				for(int i=2;i<=10;i++){
					if(i<10){
						parts[1].transform.Find("customize_all_spoiler_0"+i).GetComponent<UISprite>().spriteName="Tail_0"+i;
					}else{
						parts[1].transform.Find("customize_all_spoiler_10").GetComponent<UISprite>().spriteName="Tail_10";
					}
				}
			}
			//some vehicle don't have rim
			if(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID=="Vehicle_19"){
				// For "Vehicle_19" all ten rim tiles get an empty sprite. Other vehicles get
				// Hub_01 to Hub_10, with the same zero-padding rule as the tail loop.
				for(int i=1;i<=10;i++){
					if(i<10){
						parts[0].transform.Find("customize_all_rimf_0"+i).GetComponent<UISprite>().spriteName=string.Empty;
					}else{
						parts[0].transform.Find("customize_all_rimf_10").GetComponent<UISprite>().spriteName=string.Empty;
					}
				}
			}else{
				for(int i=1;i<=10;i++){
					if(i<10){
						parts[0].transform.Find("customize_all_rimf_0"+i).GetComponent<UISprite>().spriteName="Hub_0"+i;
					}else{
						parts[0].transform.Find("customize_all_rimf_10").GetComponent<UISprite>().spriteName="Hub_10";
					}
				}
			}
		}

		/// <summary>
		/// When the screen closes, the garage camera returns to AutoCamera, undoing the
		/// category-specific camera that PartSelect set.
		/// </summary>
		public override void Hide ()
		{
			base.Hide ();
			SingletonObject<CameraControlGarage>.Instance.SetGarageCameraState(GarageCameraState.AutoCamera);
		}




	}
}
