/*
 * Runs one frame of input handling for many SubForm screen types. Update2 branches on type_. Each
 * branch reads keys and soft labels through canvas_ and apdat_, then moves select_, page_,
 * scrollValue_ or frame_. On confirm it changes shared state in udat_ and apdat_, and pushes child
 * SubForms or pops itself. Parents and children talk only through fields: the parent sets fields
 * such as request_, tenant_ or countryData_ before Push, and the child leaves result_ for the
 * parent to read on a later frame through subForm_. Any type not handled here goes to Update3.
 */
using UnityEngine;
using main;
using data;
using game;
using java.lang;
using bririlin.unity.util;
using bririlin.unity.geom;
using bririlin.common.cfg;
using bririlin.unity.io;
using java.util;

namespace form
{
	public partial class SubForm : MyFormBase
	{
 /// <summary>
 /// Handles exactly one type_ branch per call. It returns false unless a branch returns the value
 /// of Pop() or the type falls through to Update3. Most branches share one pattern: the first
 /// confirm press skips an animation to its next key frame, and a later press applies the result
 /// and pops.
 /// </summary>
 public bool Update2()
 {
  // Stamp-prize reveal for type 41. STAMP_GETPRIZE_ANIME1 holds the key frames: [1] is the
  // mid-point effect, [2] is the ready state and [3] is the final reveal. Rewards are granted only
  // on a confirm press after frame [3].
  if(type_ == 41){
	UpdateEffect();
				// Fires on the one frame whose number equals key frame [1]. It spawns effect 22 at
				// screen point (120,117) and plays sound 13.
				if(frame_ == STAMP_GETPRIZE_ANIME1[1]){
					int px = 120;
					int py = 117;
					AddEffectAnime(22, px,py,0,0);
					apdat_.PlaySe(13);
				}
	// X counts only on the frame it is pressed. The debug key 5 counts on every frame it is held,
	// so holding it walks through all stages quickly.
	if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
					if(frame_ < STAMP_GETPRIZE_ANIME1[1]){
						// Stops one frame short of [1] rather than at [1], so the equality test
						// above still sees frame [1] when the counter moves on and the effect is
						// not skipped.
						frame_ = STAMP_GETPRIZE_ANIME1[1]-1;//中間取得演出へ
					}else if(frame_ < STAMP_GETPRIZE_ANIME1[2]){
						frame_ = STAMP_GETPRIZE_ANIME1[2];//報酬取得準備完了演出へ
					}else if(frame_ < STAMP_GETPRIZE_ANIME1[3]){
						frame_ = STAMP_GETPRIZE_ANIME1[3];//報酬取得演出へ
					}else{
     //報酬取得完了
     object[] data = stampPrizeData_;
     // stampPrizeData_ is an object array whose element 1 is an int array. Within that int array,
     // index 3 is the prize kind, index 4 is the target id and index 5 is the amount.
     int[] data2 = (int[])data[1];
      int type = data2[3];
						int id = data2[4];
      int num = data2[5];
						// A tenant prize always makes the tenant discovered. The owned count goes
						// up only when the tenant data carries the BUILD flag.
						if(type == StampPrizeData.ZKTPTYPE_TENANT){
							TenantData tenantData2 = apdat_.tenantData_[id];
							TenantData.DiscoverTenant(tenantData2);
							if(BitUtil.Check(tenantData2.flag_, TenantData.DEF_TENANTDATA_FLAG_BUILD)){
								tenantData2.AddHaveNum();
							}
						}else if(type == StampPrizeData.ZKTPTYPE_BUSINESS){
							BusinessData businessData = apdat_.businessData_[id];
							// For haveMode_ 0 the business is switched to the enabled state. For
							// haveMode_ 1 one more unit is added. Any other mode changes nothing,
							// yet the popup below still names the business.
							if(businessData.haveMode_ == 0){
								businessData.ChangeState(BusinessData.DEF_BUSINESSDATA_STATE_ENABLE);
							}else if(businessData.haveMode_ == 1){
								businessData.AddData(1);
							}
							apdat_.AddPopupMessage(AppData.MESSAGE_KIND_BUSINESS, businessData.GetName());
						}else if(type == StampPrizeData.ZKTPTYPE_ITEM){
							ItemData itemData = apdat_.itemData_[id];
							itemData.AddItem();
							apdat_.AddPopupMessage(AppData.MESSAGE_KIND_ITEM, itemData.name_);
						}else if(type == StampPrizeData.ZKTPTYPE_CAPSTONE){
							// Adds the capstone with this id and takes the popup name from
							// UserData.CAPSTONE_POPUP_NAME at the same id, so id must be a valid
							// index of that table. The capstone event runs only if it has not run
							// before.
							udat_.AddCapstone(id);
							apdat_.AddPopupMessage(AppData.MESSAGE_KIND_CAPSTONE, UserData.CAPSTONE_POPUP_NAME[id]);
							if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_CAPSTONE)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_CAPSTONE, null, null);
							}
						}else if(type == StampPrizeData.ZKTPTYPE_HEART){
							// Only the heart prize uses the amount field. Every other kind ignores
							// num.
							udat_.AddHeartPoint(num);
							apdat_.AddPopupMessage(AppData.MESSAGE_KIND_HEART, num+"");
						}else if(type == StampPrizeData.ZKTPTYPE_DICTIONARY){
							// The first dictionary prize sets SPECIALEVENT1. Every later one sets
							// SPECIALEVENT2 again and shows its popup again.
							if(!udat_.ChEventFlg(UserData.EF_SPECIALEVENT1)){
								udat_.OnEventFlg(UserData.EF_SPECIALEVENT1);
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_TENANTSPCAL_CLEAR, null);
							}else{
								udat_.OnEventFlg(UserData.EF_SPECIALEVENT2);
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_TENANTSPFEVER_CLEAR, null);
							}
						}
						// Runs after the rewards above, so the tenant is already discovered when
						// its info screen opens. Building and clerk-room tenants get a read-only
						// info form (isTenantConfirm_ true). Any other store type gets no form,
						// though the plaza and SP-bar types may still start their first-time
						// events.
						if(type == StampPrizeData.ZKTPTYPE_TENANT){
							TenantData tenantData2 = apdat_.tenantData_[id];
							SubForm subForm3 = null;
							if(tenantData2.storeType_ == TenantData.DEF_TENANTDATA_TYPE_BUILDING){
								subForm3 = new SubForm(TYPE_TENANT_INFO);
							}else if(tenantData2.storeType_ == TenantData.DEF_TENANTDATA_TYPE_CLERKROOM){
								subForm3 = new SubForm(TYPE_TENANT_INFO_CLERKROOM);
							}
							if(subForm3 != null){
								subForm3.isTenantConfirm_ = true;
								subForm3.tenantData_ = tenantData2;
								apdat_.Push(subForm3);
							}
							if(tenantData2.storeType_ == TenantData.DEF_TENANTDATA_TYPE_PLAZA && !apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_TENANTBONUS_INFO)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_TENANTBONUS_INFO, null, null);
							}
							if(tenantData2.storeType_ == TenantData.DEF_TENANTDATA_TYPE_SP_BAR && !apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_CLERK_APPEAR)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_CLERK_APPEAR, null, null);
							}
						}
						// Closes the prize form only after every grant and every follow-up push
						// has been issued.
						Pop();
					}
				}
 }else if(type_ == TYPE_STAMP_REQUEST){
					// A non-null subForm_ means the type-43 detail form opened at the confirm
					// below has come back. result_ 0 means that form paid out the request (it sets
					// 0 only after removing it), so the list is rebuilt. The form also closes once
					// no requests remain.
					if(subForm_ != null){
						if(subForm_.result_ == 0){
							udat_.ReleaseRequestNew();
							//request list refresh
							RefreshRequestList();
							//if request is all finished, pop this form.
							if(ary1.Size() == 0){
								return Pop();
							}
						}
						// Cleared so the child's result is handled once and not on every later
						// frame.
						subForm_ = null;
					}
					int num = ary1.Size();

					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						// Wraps around. With 4 rows, pressing up on row 0 gives (0-1+4)%4 = 3, and
						// pressing down on row 3 gives (3+1)%4 = 0.
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					// Keeps the selected row inside a 5-row window from scrollValue_ to
					// scrollValue_+4. Example: with scrollValue_ 0, moving select_ to 7 gives
					// scrollValue_ 7-5+1 = 3, so rows 3 to 7 are shown. Moving select_ back to 2
					// pulls scrollValue_ to 2.
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						// page_ cycles through three fixed pages and is independent of the list
						// length.
						page_ =  (page_ - 1 + 3)%3;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%3;
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// The selected request is handed to a type-43 detail form. The first
						// GET_ITEM request also starts event REQUEST_11, guarded by
						// CheckAlreadyEvent.
						Request request2 = (Request)ary1.ElementAt(select_);
						//first time request, run the event.
						if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_REQUEST_11) && request2.request_type_ == Request.DEF_REQUEST_TYPE_GET_ITEM){
							apdat_.ExecEvent(AppData.EVENTFLG_AS_REQUEST_11, null, null);
						}
						// Stored in subForm_ instead of a local so the return check at the top of
						// this branch can read its result_.
						subForm_ = new SubForm(43);
						subForm_.request_ = request2;
						subForm_.stampRequestData_ = request2.GetRequestData();
						Push(subForm_);
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						// Leaving by back clears the new-request markers before the form closes.
						udat_.ReleaseRequestNew();
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK+SoftLabel.SLID_CUSTOM0)){
						// This custom soft label opens form 35 and clears EF_NEW2. The
						// BUSINESS_SELECT3 event runs only the first time.
						if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_BUSINESS_SELECT3)){
							apdat_.ExecEvent(AppData.EVENTFLG_AS_BUSINESS_SELECT3, null, null);
						}
						Push(new SubForm(35));
						udat_.OffEventFlg(UserData.EF_NEW2);
					}
  }else if(type_ == 43){
					// In type 43, page_ is the index into ary1, so left and right step through the
					// requests one per page with wrap-around.
					int num = ary1.Size();
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						page_ =  (page_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%num;
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						
						Request request2 = (Request)ary1.ElementAt(page_);
						// stampRequestDataId_ is the request's index into
						// apdat_.stampRequestData_. The state of that entry is changed further
						// down.
						StampRequestData stampRequestData2 = apdat_.stampRequestData_[request2.stampRequestDataId_];
						
						// Reached only if the request is achieved or if UserData.DEBUG_REQUEST_OK
						// equals 1. Otherwise result_ 1 tells the parent nothing was paid out.
						if(request2.isAchive_ || UserData.DEBUG_REQUEST_OK == 1){
						
						// Three forms are queued in this order: the achievement form (rewards are
						// paid when it closes), an event scene with the requester's portrait, and
						// form 40. All three receive the same request.
						SubForm subForm2 = new SubForm(TYPE_STAMP_ACHIVE);
						subForm2.request_ = request2;
						subForm2.stampRequestData_ = stampRequestData2;
						Push(subForm2);
						// The scene id and portrait depend on typeGraphic_. Paper and sharp use
						// 113 plus a random offset and a Zakutan portrait of a fixed index. Gensan
						// uses 108 plus a random offset and the request's typeCharaId_. Business
						// uses an offset from EVENT_INFO_TGEST_NORMAL plus a merchant image and
						// name. Any other value leaves animeID at 0 and the portrait fields at 0
						// or empty.
						int animeID = 0;
						int humanCharaType = 0;
						int humanCharaIndex = 0;
						string humanCharaName = string.Empty;
						if(request2.typeGraphic_ == Request.DEF_REQUEST_GTYPE_PAPER){
							animeID = 113+GameUtil.Random(4);
							humanCharaType = CharaEvent.CHARATYPE_ZAKUTAN;
							humanCharaIndex = Zakutan.ZAKUTAN_SCALE;
						}else if(request2.typeGraphic_ == Request.DEF_REQUEST_GTYPE_SHARP){
							animeID = 113+GameUtil.Random(4);
							humanCharaType = CharaEvent.CHARATYPE_ZAKUTAN;
							humanCharaIndex = Zakutan.ZAKUTAN_BLOCK;
						}else if(request2.typeGraphic_ == Request.DEF_REQUEST_GTYPE_GENSAN){
							animeID = 108 + GameUtil.Random(5);
							humanCharaType = CharaEvent.CHARATYPE_GENSAN;
							humanCharaIndex = request2.typeCharaId_;
						}else if(request2.typeGraphic_ == Request.DEF_REQUEST_GTYPE_BUSINESS){
							animeID = AppData.EVENTFLG_AS_EVENT_INFO_TGEST_NORMAL+GameUtil.Random(7);
							humanCharaType = CharaEvent.CHARATYPE_MERCHANT;
							humanCharaIndex = request2.GetRequestData().merchant_img_;
							humanCharaName = request2.typeCharaName_;
						}
						
						// The SubForm returned by ExecEvent is used at once to set the portrait,
						// so the call has to return a form for every animeID chosen above.
						SubForm subForm3 = apdat_.ExecEvent(animeID, null, null);
						subForm3.humanCharaType_ = humanCharaType;
						subForm3.humanCharaIndex_ = humanCharaIndex;
						subForm3.humanCharaName_ = humanCharaName;
						
						SubForm subForm4 = new SubForm(40);
						subForm4.request_ = request2;
						subForm4.stampRequestData_ = stampRequestData2;
						Push(subForm4);
						// The request data is marked finished before its costs are taken below.
						stampRequestData2.ChangeState(StampRequestData.DEF_STAMPREQ_STATE_FINISHED);
						
						//supply item and tenant remove for request
						if(request2.request_type_ == Request.DEF_REQUEST_TYPE_SUPPLY_CRAFT || request2.request_type_ == Request.DEF_REQUEST_TYPE_SUPPLY_CRAFT2){
							// Craft-supply requests use up request_value_ units of the item whose
							// id is request_craft_.
							ItemData itemData = apdat_.itemData_[request2.request_craft_];
							itemData.SubItem(request2.request_value_);
						}
						
						if(request2.request_type_ == Request.DEF_REQUEST_TYPE_SUPPLY_STONE){
							// Stone is taken from the truck first and then from hardware tenants
							// in list order. Example: needing 10 with 4 on the truck leaves 6. A
							// hardware tenant holding 2 drops to 0 and leaves 4. The next one
							// holding 9 drops to 5 and the loop stops. If all stocks together hold
							// less than needed, the rest is dropped and the stocks end at 0.
							int stone_removeNum = request2.request_value_;
							
							if(udat_.truckStoneNum_ >= stone_removeNum){
								udat_.truckStoneNum_ -= stone_removeNum;
							}else{
								stone_removeNum -= udat_.truckStoneNum_;
								udat_.truckStoneNum_ = 0;
								
								for(int i=0;i<udat_.tenantList_.Size();i++){
									Tenant tenant = (Tenant)udat_.tenantList_.ElementAt(i);
									TenantData tenantData = tenant.GetTenantData();
									if(tenantData.storeType_ != TenantData.DEF_TENANTDATA_TYPE_HARDWARE){
										continue;
									}
									if(tenant.stone_stockNum_ >= stone_removeNum){
										tenant.stone_stockNum_ -= stone_removeNum;
										stone_removeNum = 0;
										break;
									}else{
										stone_removeNum -= tenant.stone_stockNum_;									
										tenant.stone_stockNum_ = 0;
									}
								}
							}
							
							// Asks the game form to redraw everything, since tenant stone stocks
							// may have changed.
							apdat_.frmGame_.SetAllDraw();
						}
						
						if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_REQUEST_GET)){
							apdat_.ExecEvent(AppData.EVENTFLG_AS_REQUEST_GET, null, null);
						}
						// The request is removed from the user's list and ary1 is rebuilt. result_
						// 0 lets the parent list at the top of the TYPE_STAMP_REQUEST branch
						// refresh itself and close when it is empty.
						udat_.stampRequestList_.RemoveElement(request2);
						RefreshRequestList();
						result_ = 0;
						Pop();
						}else{
							//result - ungetable
							result_ = 1;
							Pop();
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_STAMP_ACHIVE){
					// The item-get jingle plays once, on frame 1 of page 0.
					if(frame_ == 1 && page_ == 0){
						apdat_.PlayJingle(AppData.JINGLE_ITEM_GET);
					}
								
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// page_ is not changed in this branch, so STAMP_ACHIVE_ANIME[page_] is the
						// single skip target. The first press jumps there, and the next press pays
						// reward1_ and closes the form.
						if(frame_ < STAMP_ACHIVE_ANIME[page_]){
							frame_ = STAMP_ACHIVE_ANIME[page_];
						}else if(frame_ >= STAMP_ACHIVE_ANIME[page_]){
							Request request2 = request_;
							// reward1_ is laid out as [0] reward kind, [1] amount (money or
							// hearts) and [2] item id (item rewards only).
							if(request2.reward1_[0] == Request.DEF_REWARD_TYPE_MONEY){
								apdat_.AddMoney(request2.reward1_[1], AppData.MONEY_DEFAULT);
								// The amount is shown with thousands separators.
								// GameDefines.IsForeign picks the currency suffix: the first
								// string when it is 0, otherwise "G".
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_PRIZEGET, main.AppData.CommaSeparate(request2.reward1_[1]) + (GameDefines.IsForeign == 0?"币":"G"));
							}else if(request2.reward1_[0] == Request.DEF_REWARD_TYPE_HEART){
								udat_.AddHeartPoint(request2.reward1_[1]);
								// The count text is built by MyFormBase.LT from a pattern that
								// takes the amount as its argument.
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_PRIZEGET, MyFormBase.LT("ハート")+MyFormBase.LT("<0>個", request2.reward1_[1]));
							}else if(request2.reward1_[0] == Request.DEF_REWARD_TYPE_ITEM){
								ItemData itemData = apdat_.itemData_[request2.reward1_[2]];
								itemData.AddItem();
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_PRIZEGET, itemData.name_);
							}
							
							Pop();
						}
					}
  }else if(type_ == TYPE_STAMP_PRIZELIST){
					// The prize list is view-only. X and back both just close it.
					int num2 = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num2)%num2;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num2;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_BUSINESS_PROJECT){
					// If any entry the player does not own (haveMode_ 0) has reached the finished
					// state, the list is rebuilt and this frame ends early. The check runs again
					// next frame against the new list.
					for(int i=0;i<ary1.Size();i++){
						BusinessData businessData2 = (BusinessData)ary1.ElementAt(i);
						if(businessData2.haveMode_ == 0 && businessData2.state_ == BusinessData.DEF_BUSINESSDATA_STATE_FINISHED){
							RefreshBusinessList();
							return false;
						}
					}
					
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						BusinessData businessData2 = (BusinessData)ary1.ElementAt(select_);
						// A count-based entry with none left ignores confirm.
						if(businessData2.haveMode_ == BusinessData.DEF_BUSINESSDATA_TYPE_NUM && businessData2.haveNum_ == 0){
							return false;
						}
						
						// Entries flagged EXECHEART need enough heart points for cost_. Here
						// hearts are deducted only when NODISCOUNT is also set. Without it no
						// hearts are taken in this branch; the TYPE_AS_EVENT_INFO confirm deducts
						// cost_ for the entries routed there.
						if(BitUtil.Check(businessData2.flag_, BusinessData.DEF_BUSINESSDATA_FLAG_EXECHEART)){
							if(!udat_.ChPayHeartPoint(businessData2.cost_)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_HEARTPOINT_SHORTAGE, null, null);
								return false;
							}
							if(BitUtil.Check(businessData2.flag_, BusinessData.DEF_BUSINESSDATA_FLAG_NODISCOUNT)){
								udat_.SubHeartPoint(businessData2.cost_);
							}
						}
						
						// A normal business switches the game form into build mode with the
						// clerk-trade tenant mode and makes the game form current. Its first-time
						// help event follows.
						if(businessData2.type_ == AppData.BS_TYPE_NORMAL){
							apdat_.frmGame_.ChangeState(GameFormBase.STATE_BUILDMODE);
							TenantData.ChangeTBMode(TenantData.TBMODE_COM_TRADE1_CLERK);
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							//UI
							if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_BUSINESS_TRADE_CLERK_ADD)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_BUSINESS_TRADE_CLERK_ADD, null, null);
							}
						}else if(businessData2.type_ == AppData.BS_TYPE_ITEM){
							// An item business does the same with game state 7 and the
							// customer-trade mode.
							apdat_.frmGame_.ChangeState(7);
							TenantData.ChangeTBMode(TenantData.TBMODE_COM_TRADE2_CUSTOMER);
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							//UI
							if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_BUSINESS_TRADE_ITEMADD)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_BUSINESS_TRADE_ITEMADD, null, null);
							}
						}else if(businessData2.type_ == AppData.BS_TYPE_REQUEST ||
														businessData2.type_ == AppData.BS_TYPE_SUPPLY ||
														businessData2.type_ == AppData.BS_TYPE_FOODSELL){
							//nothing
						}else if(businessData2.type_ == AppData.BS_TYPE_STAMPREQUEST){
							// A stamp-request business is marked finished. It queues a get-object
							// form of kind 4 (unlocks the clerk at dataId_, see TYPE_GET_OBJ) and
							// form 26 showing that clerk's data, then resets the clerk-room month
							// counter.
							businessData2.ChangeState(BusinessData.DEF_BUSINESSDATA_STATE_FINISHED);
							
							SubForm subForm2 = new SubForm(TYPE_GET_OBJ);
							subForm2.getObjType_ = 4;
							subForm2.getObjValue_ = businessData2.dataId_;
							Push(subForm2);
							
							SubForm subForm3 = new SubForm(26);
							subForm3.clerkData_ = apdat_.clerkData_[businessData2.dataId_];
							Push(subForm3);
							RefreshBusinessList();
							
							udat_.chClerkRoomMonth_ = AppData.TENANTGET_CLERKDATA_ADD_MONTH;
							
						}else if(businessData2.type_ == 8){
							// Business type 8 queues a get-object form of kind 5, which enables
							// the customer at dataId_ when it closes.
							SubForm subForm2 = new SubForm(TYPE_GET_OBJ);
							subForm2.getObjType_ = 5;
							subForm2.getObjValue_ = businessData2.dataId_;
							Push(subForm2);
							businessData2.ChangeState(BusinessData.DEF_BUSINESSDATA_STATE_FINISHED);
							RefreshBusinessList();
						}else if(businessData2.type_ == AppData.BS_TYPE_ASEVENT_TOUR){
							// Only one tour per business can run at a time. A business whose id_
							// is already in udat_.businessList_ shows the limit event and nothing
							// starts.
							bool isLimit = false;
							for(int i=0;i<udat_.businessList_.Size();i++){
								BusinessData businessData3 = (BusinessData)udat_.businessList_.ElementAt(i);
								if(businessData3.id_ == businessData2.id_){
									isLimit = true;
									break;
								}
							}
							if(isLimit){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_BUSINESS_TOUR_LIMIT, businessData2.GetName(), null);
								return false;
							}
							CustomerData customerData2 = apdat_.customerData_[businessData2.dataId_];
							SubForm subForm2 = new SubForm(TYPE_BUSINESS_TOUR);
							// value1_ 0 starts the departure animation of the tour form. The
							// income and appearance counters are zeroed before the business is
							// added to the active list, so each tour counts from 0.
							subForm2.value1_ = 0;
							subForm2.customerData_ = customerData2;
							Push(subForm2);
							businessData2.sumIncome_ = 0;
							businessData2.appearNum_ = 0;
							if(businessData2.haveMode_ == BusinessData.DEF_BUSINESSDATA_TYPE_NUM){
								businessData2.haveNum_--;
							}
							udat_.businessList_.AddElement(businessData2);
							
							RefreshBusinessList();
						}else if(businessData2.type_ == 10){
							// Types 10, 19, 20, 22 and 23 open the same yes/no confirmation. Their
							// effects are applied per type when TYPE_AS_EVENT_ANIME finishes.
							SubForm subForm2 = new SubForm(TYPE_AS_EVENT_INFO);
							subForm2.businessData_ = businessData2;
							Push(subForm2);
						}else if(businessData2.type_ == AppData.BS_TYPE_SELECTCOUNTRY){
							if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_BUSINESS_SELECT_COUNTRY)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_BUSINESS_SELECT_COUNTRY, null, null);
							}
							// Country selection opens the country carousel, where the trade setup
							// begins.
							SubForm subForm2 = new SubForm(TYPE_BUSINESS_COUNTRYSELECT3);
							Push(subForm2);
						}else if(businessData2.type_ == AppData.BS_TYPE_PRODUCE){
						}else if(businessData2.type_ == 19){
							SubForm subForm2 = new SubForm(TYPE_AS_EVENT_INFO);
							subForm2.businessData_ = businessData2;
							Push(subForm2);
						}else if(businessData2.type_ == 20){
							SubForm subForm2 = new SubForm(TYPE_AS_EVENT_INFO);
							subForm2.businessData_ = businessData2;
							Push(subForm2);
						}else if(businessData2.type_ == AppData.BS_TYPE_ASEVENT_CLERK_SALE_ITEM){
							if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_TENANT_INFO)){
								apdat_.ExecEvent(AppData.EVENTFLG_TENANT_INFO, null, null);
							}
							// Collects items with haveNum_ above 0, used only to test for an empty
							// stock. The sell list itself is built by the pushed form. value1_ 1
							// puts TYPE_SHOPPING_ITEMSELECT in sell mode.
							Vector haveData = new Vector();
							for(int i=0;i<apdat_.itemData_.Length;i++){
								ItemData itemData = apdat_.itemData_[i];
								if(itemData.haveNum_ > 0){
									haveData.AddElement(itemData);
								}
							}

							if(haveData.Size() == 0){
								apdat_.ExecEvent(AppData.EVENTFLG_DONT_HAVE_ITEM_PRODUCE, null, null);
								return false;
							}
							
							apdat_.ExecEvent(AppData.EVENTFLG_TENANT_SELECT_EQUIPITEM, null, null);
							SubForm subForm2 = new SubForm(TYPE_SHOPPING_ITEMSELECT);
							subForm2.value1_ = 1;
							Push(subForm2);
						}else if(businessData2.type_ == 22){
							SubForm subForm2 = new SubForm(TYPE_AS_EVENT_INFO);
							subForm2.businessData_ = businessData2;
							Push(subForm2);
						}else if(businessData2.type_ == 23){
							SubForm subForm2 = new SubForm(TYPE_AS_EVENT_INFO);
							subForm2.businessData_ = businessData2;
							Push(subForm2);
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						// Back clears the new marker on every business entry, not only on the ones
						// in this list.
						for(int i=0;i<apdat_.businessData_.Length;i++){
							apdat_.businessData_[i].new_ = false;
						}
						Pop();
					}
  }else if(type_ == TYPE_BUSINESS_COUNTRYSELECT3){
					// Each ary1 element is an object array whose element 0 is a CountryData. page_
					// is the index of the country shown.
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						page_ =  (page_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%num;
					}

					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						object[] data = (object[])ary1.ElementAt(page_);
						CountryData countryData2 = (CountryData)data[0];
						if(countryData2.state_ == CountryData.DEF_COUNTRYDATA_STATE_DISCOVER){

							// Only discovered countries can be picked. Here the player only has to
							// be able to pay tradeCost_; the money is subtracted later, when the
							// trade actually departs in TYPE_BUSINESS_TRADE_START.
							if(!apdat_.ChPayMoney(countryData2.tradeCost_)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_MONEY_SHORTAGE, null, null);
								return false;
							}
							
							SubForm subForm2 = new SubForm(TYPE_BUSINESS_TRADE_START);
							// Hands on this form's own businessData_ together with the chosen
							// country.
							subForm2.businessData_ = businessData_;
							subForm2.countryData_ = countryData2;
							Push(subForm2);
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						// Leaving clears the select-country flag and the new markers on countries.
						udat_.OffEventFlg(UserData.EF_SELECTCOUNTRY);
						udat_.ReleaseCountryNew();
						Pop();
					}
  }else if(type_ == TYPE_BUSINESS_TOUR){
					// The jingle plays once, on frame 1.
					if(frame_ == 1){
						apdat_.PlayJingle(AppData.JINGLE_METALFOX);
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// value1_ 0 is the departure: it cannot be skipped, and X closes it only
						// after the last frame of MANYHUMAN_ANIME. value1_ 1 is the return: the
						// first press jumps to key frame [1], and a press after the last frame
						// records the tour-end action for this business and closes.
						if(value1_ == 0){
							if(frame_ >= MANYHUMAN_ANIME[MANYHUMAN_ANIME.Length - 1]){
								Pop();
							}
						}else if(value1_ == 1){
							if(frame_ < MANYHUMAN_TOUR_RETURN_ANIME[1]){
								frame_ = MANYHUMAN_TOUR_RETURN_ANIME[1];
							}else if(frame_ >= MANYHUMAN_TOUR_RETURN_ANIME[MANYHUMAN_TOUR_RETURN_ANIME.Length-1]){
								BusinessData businessData2 = businessData_;
								Request.SetRequestBusinessAct(Request.DEF_REQUEST_TYPE_BUSINESS_TOUR_END, businessData2.dataId_);
								Pop();
							}
						}
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_CUSTOMERSELECT){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// The chosen customer is handed to the trade item list.
						CustomerData customerData2 = (CustomerData)ary1.ElementAt(select_);
						SubForm aux2 = new SubForm(TYPE_BUSINESS_TRADE_ITEM);
						aux2.customerData_ = customerData2;
						Push(aux2);
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_CLERK){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						ClerkData clerkData2 = (ClerkData)ary1.ElementAt(select_);
						// tradeData_[5] holds the id of the clerk sent on the trade. The trade
						// start removes that clerk's walkers, the return screen shows that clerk,
						// and the stat screen credits that clerk.
						udat_.tradeData_[5] = clerkData2.id_;
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_ITEM){
					// A non-null subForm_ means the item-add form has returned. ary1 is rebuilt
					// from tradeItemData_ with the same order and indexes, plus a final -1 row
					// that stands for "add an item".
					if(subForm_ != null){
						ary1 = new Vector();
						for(int i=0;i<udat_.tradeItemData_.Size();i++){
							int itemId = ((java.lang.JInteger)udat_.tradeItemData_.ElementAt(i)).IntValue();
							ary1.AddElement(new JInteger(itemId));
						}
						ary1.AddElement(new JInteger(-1));
						subForm_ = null;
						
						// select -> last data(my offer)
						select_ = ary1.Size()-1;
          scrollValue_  = main.AppData.ClampMin(select_ - 5 + 1, 0);
					}
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;

					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						int itemId = ((java.lang.JInteger)ary1.ElementAt(select_)).IntValue();
						// Only the -1 row reacts to X, by opening the add form. Once the cargo
						// count reaches the country's GetCargMax, a cargo-limit event plays
						// instead. Confirming an item row does nothing.
						if(itemId == -1){
							if(udat_.tradeItemData_.Size() >= countryData_.GetCargMax()){
								apdat_.ExecEvent(AppData.EVENTFLG_COUNTRY_CARGO_LIMIT, null, null);
								return false;
							}
							subForm_ = new SubForm(TYPE_BUSINESS_TRADE_ITEMADD);
							subForm_.customerData_ = customerData_;
							subForm_.countryData_ = countryData_;
							Push(subForm_);
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						//item is new flg off.
						udat_.ReleaseItemDataNew();
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_CUSTOM0)){
						// The custom soft label deletes the selected item. It removes the same
						// index from ary1 and from tradeItemData_, which stay in step because ary1
						// holds the items in the same order followed by the -1 row. The -1 row
						// itself cannot be deleted, since select_ must be below Size()-1.
						if(ary1.Size() > 1){
							if(select_ < ary1.Size()-1){
								ary1.RemoveElementAt(select_);
								udat_.tradeItemData_.RemoveElementAt(select_);
								
								if(select_ >= ary1.Size()){
									select_ = 0;
								}
								// Pulls the window back after the list shrinks. Example: 6 rows
								// left with scrollValue_ 3 gives 3+5 >= 6, so scrollValue_ becomes
								// 1. With fewer than 5 rows the result is negative and the next
								// check sets it to 0.
								if(scrollValue_ + show_num >= ary1.Size()){
									scrollValue_ = ary1.Size()-show_num;
								}
								if(scrollValue_ < 0){
									scrollValue_ = 0;
								}
								if(scrollValue_ > select_){
									scrollValue_ = select_;
								}
								if(scrollValue_+show_num <= select_){
									scrollValue_ = select_ - show_num + 1;
								}
							}
						}
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_ITEMADD){
					// ary1 here holds ItemData candidates. Confirming appends the item id to the
					// cargo list and removes the row, so the item cannot be added twice from this
					// list. The form closes either way and the parent rebuilds its list from
					// tradeItemData_.
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						ItemData itemData2 = (ItemData)ary1.ElementAt(select_);
						udat_.tradeItemData_.AddElement(new JInteger(itemData2.id_));

						ary1.RemoveElementAt(select_);
						if(ary1.Size() == 0){
							return Pop();
						}
						if(select_ >= ary1.Size()){
							select_ = 0;
						}
						
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_START){
					// page_ 0 is a three-entry menu: 0 picks the clerk, 1 edits the cargo, 2
					// departs. page_ 1 plays the departure animation from frame 0.
					if(page_ == 0){
						int num = 3;
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
							select_ = (select_ - 1 + num)%num;
						}
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
							select_ = (select_ + 1)%num;
						}
					}else if(page_ == 1){
						// Once the departure animation reaches its last frame, the trade is
						// committed in one pass and control returns to the game form without
						// popping this form here.
						if(frame_ >= TRADESTART_ANIME[TRADESTART_ANIME.Length-1]){
							CountryData countryData2 = countryData_;
							// tradeData_ slots set here: [0] trade active, [1] starting place, [2]
							// destination country id, [8] travel method from the country.
							udat_.tradeData_[0] = 1;//trade1 is on
							udat_.tradeData_[1] = 0;//first place
							udat_.tradeData_[2] = countryData2.id_;//tradeCountry
							udat_.tradeData_[8] = countryData2.GetMoveHow();//move by how
							// Each cargo entry takes one unit of its item out of the player's
							// stock.
							for(int i=0;i<udat_.tradeItemData_.Size();i++){
								int itemId = ((JInteger)udat_.tradeItemData_.ElementAt(i)).IntValue();
								ItemData itemData = apdat_.itemData_[itemId];
								itemData.SubItem();
							}
							//remove clerk
							for(int i=udat_.humans_.Size()-1;i>=0;i--){
								Human human = (Human)udat_.humans_.ElementAt(i);
								if(human.objType_ != Human.OBJ_TYPE_CLERK){
									continue;
								}
								ClerkData clerkData3 = human.GetClerkData();
								if(clerkData3.id_ != udat_.tradeData_[5]){
									continue;
								}
								human.SetGoHome();
								udat_.humans_.RemoveElementAt(i);
							}
							SubForm2.SetTradeResult(countryData_);
							udat_.tradeItemData_.RemoveAllElements();
							// The trade cost checked earlier in the country carousel is paid here,
							// once the trade has left.
							apdat_.SubMoney(countryData2.tradeCost_, AppData.MONEY_TRADE);
							apdat_.AddPopupMessage(AppData.MESSAGE_KIND_COUNTRY_SEND, countryData_.name_);
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
							udat_.OffEventFlg(UserData.EF_SELECTCOUNTRY);
							udat_.ReleaseCountryNew();
							return false;
						}
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						if(page_ == 0){
							if(select_ == 0){
								if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_CLERK_INFO)){
									apdat_.ExecEvent(AppData.EVENTFLG_CLERK_INFO, null, null);
								}
								SubForm subForm3 = new SubForm(TYPE_BUSINESS_TRADE_CLERK);
								Push(subForm3);
							}else if(select_ == 1){
								if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_TENANT_CHANGE_CLERK)){
									apdat_.ExecEvent(AppData.EVENTFLG_TENANT_CHANGE_CLERK, null, null);
								}
								SubForm subForm3 = new SubForm(TYPE_BUSINESS_TRADE_ITEM);
	subForm3.countryData_ = countryData_;
								Push(subForm3);
							}else if(select_ == 2){
								// Departing needs at least one cargo item. Otherwise the
								// empty-cargo event plays and the menu stays.
								if(udat_.tradeItemData_.Size() == 0){
									apdat_.ExecEvent(AppData.EVENTFLG_DONT_HAVE_TRADEITEM, null, null);
									return false;
								}
								page_ = 1;
								frame_ = 0;
							}
						}else if(page_ == 1){
							// During the animation, the first press jumps to key frame [4] and a
							// second press jumps to the last frame, where the commit above runs on
							// the next update.
							if(frame_ < TRADESTART_ANIME[4]){
								frame_ = TRADESTART_ANIME[4];//in next animation
							}else{
								frame_ = TRADESTART_ANIME[TRADESTART_ANIME.Length-1];
							}
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						// Back works only on the menu page, so the departure animation cannot be
						// cancelled.
						if(page_ == 0){
							Pop();
						}
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_RETURN){
					if(frame_ == 1 && page_ == 1){
						// tradeData_[6] is the trade result: 1 and 2 are the two success grades
						// and 0 is failure. The jingle plays only for success, on frame 1 of page
						// 1.
						int resultType = udat_.tradeData_[6];
						if(resultType == 1 || resultType == 2){
							apdat_.PlayJingle(AppData.JINGLE_METALFOX);
						}
					}
					UpdateEffect();
					if(udat_.tradeData_[6] == 1 || udat_.tradeData_[6] == 2){
						int animeTime = TRADE_RETURN_ANIME[page_];
						// For a successful trade on page 1, sparkles appear once every 30 frames,
						// when (frame+15)%30 is 26 (frames 11, 41, 71 ...). They start from 5
						// frames before the page's animation length. Each one gets a random spot
						// in a 48 by 35 box around (120,103), giving x from 96 to 144 and y from
						// 86 to 120.
						if(page_ == 1 && (frame_+15)%30 == 26 && frame_ >= animeTime-5){
							int areaW = 48;
							int areaH = 35;
							int px = GameUtil.RateConvert(GameUtil.Random(100),0,99,120-areaW/2,120+areaW/2,true);
							int py = GameUtil.RateConvert(GameUtil.Random(100),0,99,103-areaH/2,103+areaH/2,true);
							AddEffectAnime(28, px,py,0,0);
						}
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Each page first skips to its length in TRADE_RETURN_ANIME. After that,
						// page 0 goes on to page 1, and page 1 settles the result.
						if(frame_ < TRADE_RETURN_ANIME[page_]){
							frame_ = TRADE_RETURN_ANIME[page_];
						}else if(frame_ >= TRADE_RETURN_ANIME[page_]){
							if(page_ == 0){
								page_++; frame_ = 0;
							}else{
								CountryData countryData2 = apdat_.countryData_[udat_.tradeData_[2]];
								int tradeResult3 = udat_.tradeData_[6];
								// The outcome event gets the destination's name. Failure also
								// raises tradeFalseNum_, and the event checked below fires the
								// first time that count reaches 2.
								if(tradeResult3 == 1){
									apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_WELLDONE, countryData2.name_, null);
								}else if(tradeResult3 == 2){
									apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_SUCCEED, countryData2.name_, null);
								}else if(tradeResult3 == 0){
									apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_FAILED, countryData2.name_, null);
									udat_.tradeFalseNum_++;
								}
								
								//show all commodities that count up
								Push(new SubForm(TYPE_BUSINESS_TRADE_RESULT));
								
								SubForm subForm2 = new SubForm(TYPE_BUSINESS_TRADE_COUNTRY_UP);
								Push(subForm2);
								//show clerk status FP
								SubForm subForm3 = new SubForm(TYPE_BUSINESS_TRADE_PUP);
								subForm3.clerkData_ = apdat_.clerkData_[udat_.tradeData_[5]];
								Push(subForm3);
								
								if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_REQUEST_26) && udat_.tradeFalseNum_ >= 2){
									apdat_.ExecEvent(AppData.EVENTFLG_AS_REQUEST_26, null, null);
								}
								
								//event from award
								if(BitUtil.Check(countryData2.flag_, CountryData.DEF_COUNTRYDATA_FLAG_EVENTAWARD_ITEM)){
									if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_REQUEST_45)){
										apdat_.ExecEvent(AppData.EVENTFLG_AS_REQUEST_45, null, null);
									}
								}else if(BitUtil.Check(countryData2.flag_, CountryData.DEF_COUNTRYDATA_FLAG_EVENTAWARD_BUSINESS)){
									if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_REQUEST_46)){
										apdat_.ExecEvent(AppData.EVENTFLG_AS_REQUEST_46, null, null);
									}
								}else if(BitUtil.Check(countryData2.flag_, CountryData.DEF_COUNTRYDATA_FLAG_EVENTAWARD_MONEY)){
									if(!apdat_.CheckAlreadyEvent(316)){
										apdat_.ExecEvent(316, null, null);
									}
								}
								Pop();
							}
						}
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_RESULT){
					int alwaysNum = 5;
					// num is the number of scroll positions for a 5-row window. Example: 8 rows
					// gives 8-5+1 = 4 positions (0 to 3), and up from 0 wraps to 3. With 4 rows or
					// fewer, num is 0 and scrolling is off.
					int num = main.AppData.ClampMin(ary1.Size() - alwaysNum + 1, 0);
					
					if(num > 0){
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
							scrollValue_ = (scrollValue_ - 1 + num)%num;
						}
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
							scrollValue_ = (scrollValue_ + 1)%num;
						}
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						Pop();
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_COUNTRY_UP){
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// The first press jumps to 5 frames before key frame [2], the next to key
						// frame [3], and a press after that applies the level-up.
						if(frame_ < COUNTRY_PUP_ANIME[2] - 5){
							frame_ = COUNTRY_PUP_ANIME[2] - 5;//in next animation
						}else if(frame_ < COUNTRY_PUP_ANIME[3]){
							frame_ = COUNTRY_PUP_ANIME[3];//show refresh
						}else{
							udat_.ChCustomerAppear();
							// ary1 element 0 is an int[][] whose row 0 has the old points at [1]
							// and the new points at [2]. Each threshold in tss_value_ that the
							// change passes (old < threshold <= new) yields one special present.
							// Example: old 90, new 130 with thresholds 50, 100, 150 passes only
							// the threshold at index 1.
							int[][] data = (int[][])ary1.ElementAt(0);
							int beginPoint = data[0][1];
							int endPoint = data[0][2];
							CountryData countryData2 = apdat_.countryData_[udat_.tradeData_[2]];
							for(int i2=0;i2<countryData2.tss_value_.Length;i2++){
								if(beginPoint < countryData2.tss_value_[i2] && endPoint >= countryData2.tss_value_[i2]){										
									SubForm subForm2 = new SubForm(TYPE_BUSINESS_TRADE_SP_PRESENT);
									CustomerData customerData2 = null;
									// Picks the i2-th enabled, non-dummy customer from this
									// country, counting from 0. If there are fewer, the last one
									// found is kept. Example: i2 = 2 with only A and B enabled
									// gives B. If none is enabled, the first non-dummy customer
									// from the country is used whatever its state, and if there is
									// none, customerData_ stays null.
									int level_num2 = i2;
									for(int cs_num=0;cs_num<apdat_.customerData_.Length;cs_num++){
										CustomerData customerData3 = apdat_.customerData_[cs_num];
										if(BitUtil.Check(customerData3.flag_, CustomerData.DEF_CUSTOMERDATA_FLAG_DUMMY)){
											continue;
										}
										if(customerData3.state_ != CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE){
											continue;
										}
										if(customerData3.fromCountry_ == countryData2.id_){
											customerData2 = customerData3;
											if(level_num2 <= 0){
												break;
											}
											level_num2--;
										}
									}
									if(customerData2 == null){
										for(int cs_num=0;cs_num<apdat_.customerData_.Length;cs_num++){
											CustomerData customerData3 = apdat_.customerData_[cs_num];
											if(BitUtil.Check(customerData3.flag_, CustomerData.DEF_CUSTOMERDATA_FLAG_DUMMY)){
												continue;
											}
											if(customerData3.fromCountry_ == countryData2.id_){
												customerData2 = customerData3;
												break;
											}
										}
									}
									subForm2.customerData_ = customerData2;
									// tss_root_ decides the present: a shop root adds the item
									// tss_data_[i2], and an air-city root adds one unit of
									// business tss_tourData_[i2]. The grant happens now; the
									// pushed form only shows it.
									if(countryData2.tss_root_[i2] == BusinessData.DEF_ROOTINDEX_SHOP){
										ItemData itemData = apdat_.itemData_[countryData2.tss_data_[i2]];
										subForm2.itemData_ = itemData;
										itemData.AddItem();
									}else if(countryData2.tss_root_[i2] == BusinessData.DEF_ROOTINDEX_AIRCITY){
										BusinessData businessData2 = apdat_.businessData_[countryData2.tss_tourData_[i2]];
										subForm2.businessData_ = businessData2;
										businessData2.AddData(1);
									}
									Push(subForm2);
								}
							}
							Pop();
						}
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_SP_PRESENT){
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// The first press skips to the last frame of TRADE_SPGET_ANIME, and the
						// next closes the form.
						if(frame_ < TRADE_SPGET_ANIME[TRADE_SPGET_ANIME.Length-1]){
							frame_ = TRADE_SPGET_ANIME[TRADE_SPGET_ANIME.Length-1];
						}else{
							Pop();
						}
					}
  }else if(type_ == TYPE_BUSINESS_TRADE_PUP){
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Same three-stage skip as the country screen, using CLERK_BPUP_ANIME.
						if(frame_ < CLERK_BPUP_ANIME[2] - 5){
							frame_ = CLERK_BPUP_ANIME[2] - 5;//in next animation
						}else if(frame_ < CLERK_BPUP_ANIME[3]){
							frame_ = CLERK_BPUP_ANIME[3];//show refresh
						}else{
							int[][] data = (int[][])ary1.ElementAt(0);
							// ary1 element 0 holds one row per base parameter. Column 3 of each of
							// the first four rows is added to that parameter of this form's
							// clerkData_.
							for(int i=0;i<4;i++){
								clerkData_.AddBaseParam(i, data[i][3]);
							}
							CountryData countryData2 = apdat_.countryData_[udat_.tradeData_[2]];
							ClerkData clerkData2 = apdat_.clerkData_[udat_.tradeData_[5]];
							
							int gram = 0;
							// Each tradeResultData_ row has its kind at [0] and its value at [2].
							// Money rows are summed into gram, while item and business rows are
							// granted one unit each with a popup.
							for(int i=0;i<udat_.tradeResultData_.Size();i++){
								int[] data2 = (int[])udat_.tradeResultData_.ElementAt(i);
								if(data2[0] == TradeResultData.DEF_TRADERESULTDATA_TYPE_GRAM){
									gram += data2[2];
								}else if(data2[0] == TradeResultData.DEF_TRADERESULTDATA_TYPE_ITEM){
									ItemData itemData = apdat_.itemData_[data2[2]];
									itemData.AddItem();
									apdat_.AddPopupMessage(AppData.MESSAGE_KIND_ITEM, itemData.name_);
								}else if(data2[0] == TradeResultData.DEF_TRADERESULTDATA_TYPE_BUSINESS){
									BusinessData businessData2 = apdat_.businessData_[data2[2]];
									businessData2.AddData(1);
									apdat_.AddPopupMessage(AppData.MESSAGE_KIND_BUSINESSDATA_GET, businessData2.GetName());
								}
							}
							
							// The summed money is paid and shown even when it is 0, and it is
							// added to the country's running tradeMoney_.
							apdat_.AddMoney(gram, AppData.MONEY_TRADE);
							apdat_.AddPopupMessage(AppData.MESSAGE_KIND_TRADE_MONEY, main.AppData.CommaSeparate(gram) + (GameDefines.IsForeign == 0?"币":"G"));
							
							countryData2.tradeMoney_ += gram;
							
							for(int i=0;i<udat_.tradeItemData_.Size();i++){
								ItemData itemData = apdat_.itemData_[((JInteger)udat_.tradeItemData_.ElementAt(i)).IntValue()];
								itemData.tradeStateFlag_ = BitUtil.On(itemData.tradeStateFlag_, 1 << countryData2.id_);
							}
							
							// The trade count goes to the clerk at tradeData_[5], the same index
							// this form's clerkData_ was loaded from. News item 3 is issued and
							// the main music resumes.
							clerkData2.tradeNum_++;
							udat_.IssueNews(3, null);
							
							apdat_.frmGame_.PlayMainBGM();
							Pop();
						}
					}
  }else if(type_ == TYPE_AS_EVENT_INFO){
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						// select_ toggles between 0 (yes) and 1 (no).
						select_ = (select_ - 1 + 2)%2;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						select_ = (select_ + 1)%2;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
				
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Yes checks and deducts the heart cost, uses up one unit of a count-based
						// business, queues the effect animation and sets result_ 0. No sets
						// result_ 1. The form closes either way and Pop's result is returned.
						if(select_ == 0){
							BusinessData businessData2 = businessData_;
							if(!udat_.ChPayHeartPoint(businessData2.cost_)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_HEARTPOINT_SHORTAGE, null, null);
								return false;
							}
							udat_.SubHeartPoint(businessData2.cost_);
							if(businessData2.haveMode_ == BusinessData.DEF_BUSINESSDATA_TYPE_NUM){
								businessData2.haveNum_--;
							}
							SubForm subForm2 = new SubForm(TYPE_AS_EVENT_ANIME);
							subForm2.businessData_ = businessData2;
							Push(subForm2);
							result_ = 0;
						}else{
							result_ = 1;
						}
						return Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						result_ = 1;
						Pop();
					}
  }else if(type_ == TYPE_AS_EVENT_ANIME){
					// The jingle plays on key frame [1] of ASEVENT_ANIME_TIME.
					if(frame_ == ASEVENT_ANIME_TIME[1]){
						apdat_.PlayJingle(AppData.JINGLE_METALFOX);
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Effects are applied only by a press after the last frame; earlier
						// presses do nothing.
						if(frame_ >= ASEVENT_ANIME_TIME[ASEVENT_ANIME_TIME.Length - 1]){
							//add param
							BusinessData businessData2 = businessData_;
							// Type 20 applies SetAsEventParam to every clerk whose state is not
							// NONE.
							if(businessData2.type_ == 20){
								for(int i=0;i<apdat_.clerkData_.Length;i++){
									ClerkData clerk2 = apdat_.clerkData_[i];
									if(clerk2.state_ == ClerkData.DEF_CLERKDATA_STATE_NONE){
										continue;
									}
									businessData2.SetAsEventParam(clerk2);
								}
							}else if(businessData2.type_ == 19){
								// Type 19 adds 8 to the week counter at index typeDetail_ of
								// businessClerkPupTimeWeek_.
								udat_.businessClerkPupTimeWeek_[businessData2.typeDetail_] += 8;
							}else if(businessData2.type_ == 22){
								bool asEventFlg=false;
								// Type 22 sends home every pyramid-type customer walker, walking
								// backwards so removal does not skip entries. If at least one
								// left, the pyramid value rises by 10 and a popup shows it.
								for(int i=udat_.humans_.Size()-1;i>=0;i--){
									Human human = (Human)udat_.humans_.ElementAt(i);
									if(human.objType_ != Human.OBJ_TYPE_CUSTOMER){
										continue;
									}
									CustomerData customerData2 = human.GetCustomerData();
									if(customerData2.spType_ != CustomerData.CDSPTYPE_ASEVENT_PYRAMID){
										continue;
									}
									human.SetGoHome();
									udat_.humans_.RemoveElementAt(i);
									asEventFlg = true;
								}
								//popup!
								if(asEventFlg){
									int pyramidEffectValue = 10;
									udat_.AddSpPyaramidParam(pyramidEffectValue, 0);
									apdat_.AddPopupMessage(AppData.MESSAGE_KIND_UP_SPPYRAMID, pyramidEffectValue+"");
								}
							}else if(businessData2.type_ == 23){
								for(int i=0;i<apdat_.clerkData_.Length;i++){
									ClerkData clerk2 = apdat_.clerkData_[i];
									if(clerk2.state_ != ClerkData.DEF_CLERKDATA_STATE_ENABLE){
										continue;
									}
									// Type 23 raises the condition of each enabled clerk by
									// efValue_, capped at DEF_CLERKDATA_CONDITION_MAX, and resets
									// condition_week_. Example: 90 plus 20 with a cap of 100 gives
									// 100.
									clerk2.condition_value_ = main.AppData.ClampMax(clerk2.condition_value_+businessData2.efValue_, ClerkData.DEF_CLERKDATA_CONDITION_MAX);
									clerk2.condition_week_ = 0;
								}
							}else if(businessData2.type_ == 10){
								// Type 10 queues the vehicle screen with value1_ 1, which
								// registers the forklift when it closes, and marks the business
								// finished.
								SubForm subForm2 = new SubForm(TYPE_GET_VEHICLE);
								subForm2.value1_ = 1;
	Push(subForm2);
								businessData2.ChangeState(BusinessData.DEF_BUSINESSDATA_STATE_FINISHED);
							}
							
							//UI, follow in
							if(businessData2.type_ == 20 || businessData2.type_ == 23){
								SubForm subForm2 = new SubForm(TYPE_AS_EVENT_AFTER);
								subForm2.businessData_ = businessData_;
								Push(subForm2);
							}
							return Pop();
						}
					}
  }else if(type_ == TYPE_AS_EVENT_AFTER){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					// This list is read-only; X and back both close it.
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						return Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						return Pop();
					}
  }else if(type_ == TYPE_SHOPPING_ITEMSELECT){
					// value1_ picks the mode: 0 buys from the shop and 1 sells from stock. Only
					// buy mode has the two pages.
					UpdateHelpMsg(value1_);
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					if(value1_ == 0){
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
							page_ =  (page_ - 1 + 2)%2;
						}
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
							page_ =  (page_ + 1)%2;
						}
					}

					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;

					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// While a help message is counting, X only resets it and does not buy or
						// sell.
						if(shopMode_helpMsgCnt > 0){
							shopMode_helpMsgCnt = 0;
							SetHelpMsgInit(value1_);
							return false;
						}
						ItemData itemData2 = (ItemData)ary1.ElementAt(select_);
						if(value1_ == 0){	
							// Buying checks and pays price_, then adds one unit. Selling leaves
							// the trade to UserData.SellItem, which gets ary1 as well.
							if(!apdat_.ChPayMoney(itemData2.price_)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_MONEY_SHORTAGE, null, null);
								return false;
							}
							apdat_.SubMoney(itemData2.price_, AppData.MONEY_DEFAULT);
							itemData2.AddItem();
						}
						
						if(value1_ == 1){
							udat_.SellItem(itemData2, ary1);
						}
						
						formMan_.DrawAllForms();
						// Re-fits the cursor and window after a sale may have shortened the list.
						// Example: 6 rows with scrollValue_ 3 is past the last full window (6-5 =
						// 1), so scrollValue_ becomes 1 and select_ is clamped into 0 to 5.
						if(select_ >= ary1.Size()){
							select_ = 0;
						}
						if(scrollValue_ > select_)                     scrollValue_ = select_;
						if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
						if(scrollValue_ > ary1.Size() - show_num){
							scrollValue_ = main.AppData.ClampMin( ary1.Size() - show_num, 0 );
							select_ = main.AppData.Clamp( select_, 0, ary1.Size()-1);
						}
						apdat_.PlaySe(AppData.SE_GOLD1);
						
						// An empty list after the action plays the empty event for the current
						// mode and closes the form.
						if(ary1.Size() == 0){
							if(value1_ == 0){
								apdat_.ExecEvent(AppData.EVENTFLG_ITEMSELECT_EMPTY, null, null);
							}else if(value1_ == 1){
								apdat_.ExecEvent(AppData.EVENTFLG_SELLITEM_EMPTY, null, null);
							}
							return Pop();
						}else{
							// The help message gets half the item's price, rounded down by integer
							// division: 301 gives 150.
							int moveNum = itemData2.price_;
							moveNum /= 2;
							SetHelpMsg(TBMODE_HELPMSG_ALLWAYS, moveNum);
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						//item is new flg off.
						udat_.ReleaseItemDataNew();
						Pop();
					}
  }else if(type_ == TYPE_TENANT_INFO || type_ == TYPE_TENANT_INFO_CLERKROOM){
					// A returning child (the renewal form pushed by soft label 50) with result_ 1
					// means a renewal was confirmed, so this info form closes too. In every case
					// this frame ends here.
					if(subForm_ != null){
						if(subForm_.result_ == 1){
							Pop();
						}
						subForm_ = null;
						return false;
					}
					// In confirm mode, with no tenant, or when ChActBusiness(1, ...) is false for
					// the tenant's address, a left soft label of Back is replaced by Cancel. The
					// right soft label is taken from this type's softLabels_ entry at index 1.
					if(isTenantConfirm_ || tenant_ == null || !apdat_.frmGame_.ChActBusiness(1, tenant_.baseAddress_, false)){
						int[] data = (int[])softLabels_[type_];
						if(leftSoftLabel_ == main.AppData.softLabels_[SoftLabel.SLID_BACK]){
							SetSoftLabel( main.AppData.softLabels_[SoftLabel.SLID_CANCEL], main.AppData.softLabels_[data[1]], null, null );
						}
					}
					if(!isTenantConfirm_){
						// Outside confirm mode, up and down page through ary1 one entry at a time
						// (window size 1).
						int num = ary1.Size();
						
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
							page_ = (page_ - 1 + num)%num;
						}
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
							page_ = (page_ + 1)%num;
						}
						
						int show_num = 1;
						if(scrollValue_ > page_)                     scrollValue_ = page_;
						if(scrollValue_+show_num     <= page_)  scrollValue_ = page_ - show_num + 1;
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// In confirm mode X only closes. Otherwise, page 0 of a building opens
						// item equipping and page 0 of a clerk room opens clerk change.
						if(isTenantConfirm_){
							Pop();
						}else if(type_ == TYPE_TENANT_INFO){
							if(page_ == 0){
								if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_TENANTINFO_ITEMEQUIP)){
									apdat_.ExecEvent(AppData.EVENTFLG_AS_TENANTINFO_ITEMEQUIP, null, null);
								}
								SubForm subForm3 = new SubForm(TYPE_TENANT_SELECT_EQUIPITEM);
								subForm3.tenant_ = tenant_;
								Push(subForm3);
							}
						}else if(type_ == TYPE_TENANT_INFO_CLERKROOM){
							if(page_ == 0){
								SubForm subForm3 = new SubForm(TYPE_TENANT_CHANGE_CLERK);
								subForm3.tenant_ = tenant_;
								Push(subForm3);
							}
						}else{
							Pop();
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}else if(apdat_.IsPushSoftLabel(50)){
						// Soft label 50 opens the renewal form for this tenant and keeps it in
						// subForm_ for the check at the top of this branch.
						subForm_ = new SubForm(TYPE_TENANT_BUILDINFO_RENEWAL);
						subForm_.tenant_ = tenant_;
						subForm_.tenantData_ = tenant_.GetTenantData();
						Push(subForm_);
					}else if(apdat_.IsPushSoftLabel(22)){
						// Soft label 22 works only for a clerk room that has a clerk assigned. It
						// looks for that clerk's walker and moves the camera to it, or plays a
						// not-present event with the clerk's name.
						Tenant tenant2 = tenant_;
						if(tenant2 == null){
							return false;
						}
						TenantData tenantData2 = tenant2.GetTenantData();
						if(tenantData2.storeType_ != TenantData.DEF_TENANTDATA_TYPE_CLERKROOM){
							return false;
						}
						ClerkData clerkData2 = tenant2.GetUserClerk();
						if(clerkData2 == null){
							return false;
						}
						Human targetHuman = null;
						for(int i=0;i<udat_.humans_.Size();i++){
							Human human = (Human)udat_.humans_.ElementAt(i);
							if(human.objType_ != Human.OBJ_TYPE_CLERK){
								continue;
							}
							ClerkData clerkData3 = human.GetClerkData();
							if(clerkData3.id_ == clerkData2.id_){
								targetHuman = human;
								break;
							}
						}
						if(targetHuman != null){
							// Sets both camera human fields to the walker and returns to the game
							// form so the camera can move there.
							apdat_.camera.subHuman_ = targetHuman;
							apdat_.camera.lastHuman_ = targetHuman;
							apdat_.camera.ChangeState(game.Camera.CAMERASTATE_MOVE_PTYPE);
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
						}else{
							
							apdat_.ExecEvent(AppData.EVENTFLG_AS_TENANT_CAFEINFO_NONE, clerkData2.name_, null);
						}
					}
  }else if(type_ == TYPE_TENANT_CHANGE_CLERK){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						ClerkData clerkData2 = (ClerkData)ary1.ElementAt(select_);
						Tenant tenant2 = tenant_;
						// The scene depends on the rootIndex_ of the old and new rooms. Moving to
						// a higher root plays one of two scenes for root 2 or root 1. Moving to
						// the same or a lower root plays scene 175. With no previous room, the
						// room-only event is used.
						int eventNum = AppData.EVENTFLG_CHANGE_CLERK_ROOMONLY;
						if(clerkData2.GetClerkRoom() != null && tenant2 != null){
							Tenant oldRoom = clerkData2.GetClerkRoom();
							TenantData oldRoomData = oldRoom.GetTenantData();
							TenantData newRoomData = tenant2.GetTenantData();
							if(newRoomData.rootIndex_ > oldRoomData.rootIndex_){
								if(newRoomData.rootIndex_ == 2){
									eventNum = 178 + GameUtil.Random(2);
								}else if(newRoomData.rootIndex_ == 1){
									eventNum = 176 + GameUtil.Random(2);
								}
							}else{
								eventNum = 175;
							}
						}
						// The room's current clerk and the chosen clerk's old room are both
						// released before the new link is registered, so neither clerk keeps a
						// stale room.
						ClerkData.ReleaseClerkRoom(tenant2.GetUserClerk(), tenant2);
						ClerkData.ReleaseClerkRoom(clerkData2, clerkData2.GetClerkRoom());
						ClerkData.RegistClerkRoom(clerkData2, tenant2);
						apdat_.ExecEvent(AppData.EVENTFLG_AS_TENANT_CLERK_CHANGE, clerkData2.name_, null);
						// The event form returned here shows the chosen clerk's portrait.
						SubForm subForm2 = apdat_.ExecEvent(eventNum, null, null);
						subForm2.humanCharaType_ = CharaEvent.CHARATYPE_CLERK;
						subForm2.humanCharaIndex_ = clerkData2.id_;
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_TENANT_SELECT_EQUIPITEM){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					formMan_.DrawAllForms();
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						Tenant tenant2 = tenant_;
						// Rows hold item ids, and -1 means unequip. Equipping always releases the
						// current item first, then equips and recomputes the tenant's values.
						int itemId = ((JInteger)ary1.ElementAt(select_)).IntValue();
						if(itemId == -1){
							tenant2.ReleaseItem();
							tenant2.UpdateTenantParam();
						}else{
							ItemData itemData2 = apdat_.itemData_[itemId];
							tenant2.ReleaseItem();
							tenant2.EquipItem(itemData2);
							tenant2.UpdateTenantParam();
							
							// An item whose stock reaches 0 loses its row. The cursor and window
							// are then re-fitted as in the shop list.
							if(itemData2.haveNum_ == 0){
								ary1.RemoveElementAt(select_);
							}
							
							formMan_.DrawAllForms();
							if(select_ >= ary1.Size()){
								select_ = 0;
							}
							if(scrollValue_ > select_)                     scrollValue_ = select_;
							if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
							if(scrollValue_ > ary1.Size() - show_num){
								scrollValue_ = main.AppData.ClampMin( ary1.Size() - show_num, 0 );
								select_ = main.AppData.Clamp( select_, 0, ary1.Size()-1);
							}
							apdat_.ExecEvent(AppData.EVENTFLG_AS_TENANT_ITEM, itemData2.name_, null);
							// With the list empty, event 14 plays and the form closes through
							// Pop's return value.
							if(ary1.Size() == 0){
								apdat_.ExecEvent(14, null, null);
								return Pop();
							}
						}
						udat_.ReleaseItemDataNew();
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						udat_.ReleaseItemDataNew();
						Pop();
					}else if(apdat_.IsPushSoftLabel(19)){
						// Soft label 19 unequips directly, without needing a row.
						Tenant tenant2 = tenant_;
						tenant2.ReleaseItem();
						tenant2.UpdateTenantParam();
						udat_.ReleaseItemDataNew();
						Pop();
					}
  }else if(type_ == TYPE_TENANT_BUILDINFO || type_ == TYPE_TENANT_BUILDINFO_RENEWAL){
					// On frame 3, the first-time help event plays and this frame ends.
					if(frame_ == 3 && !apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_BUSINESS_TRADE_START)){
						apdat_.ExecEvent(AppData.EVENTFLG_AS_BUSINESS_TRADE_START, null, null);
						return false;
					}
					int num2 = 3;
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num2)%num2;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num2;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP) || canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						// Moving between rows resets both arrow-flash counters.
						value1_ = 0;
						value2_ = 0;
					}
					
					// value1_ and value2_ count down from 2 after a left or right press,
					// presumably lighting the arrows for two updates.
					int change_frame = 2;
					if(value1_ > 0){
						value1_--;
					}
					if(value2_ > 0){
						value2_--;
					}
					
					if(select_ < 3){
						// Each of the three rows is an int array: [0] current value, [1] minimum,
						// [2] maximum, [3] bonus, [4] base, [5] and [6] the output range. Left
						// lowers [0] but not below [1]: 5 with minimum 3 gives 4, and 3 stays 3.
						// Right raises [0] up to [2].
						int[] data = (int[])ary1.ElementAt(select_);
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
							data[0] = main.AppData.ClampMin(data[0] - 1, data[1]);
							value1_ = change_frame;
						}
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
							data[0] = main.AppData.ClampMax(data[0] + 1, data[2]);
							value2_ = change_frame;
						}
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5)) 
									|| apdat_.IsPushSoftLabel(52)
					){
						// The three costs come from GetBuildInfoEva at indexes 0, 1 and 2. A new
						// build pays the first as money, and a renewal pays the second in hearts.
						// The third, doneStoneNum, goes into the build in both cases.
						bool isNotChInversion = type_ == TYPE_TENANT_BUILDINFO_RENEWAL ? true:false;
						int stoneNum2 = GetBuildInfoEva(0, true, isNotChInversion);
						int heartNum = GetBuildInfoEva(1, true, isNotChInversion);
						int doneStoneNum = GetBuildInfoEva(2, true, isNotChInversion);
						if(type_ == TYPE_TENANT_BUILDINFO){
							if(!apdat_.ChPayMoney(stoneNum2)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_MONEY_SHORTAGE, null, null);
		          return false;
							}
							apdat_.SubMoney(stoneNum2, AppData.MONEY_DEFAULT);
						}else if(type_ == TYPE_TENANT_BUILDINFO_RENEWAL){
							if(!udat_.ChPayHeartPoint(heartNum)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_COM_HEARTPOINT_SHORTAGE, null, null);
		          return false;
							}
							udat_.SubHeartPoint(heartNum);
						}
						
						//execute build
						Tenant targetT = null;
						if(type_ == TYPE_TENANT_BUILDINFO){
							// A new build creates the tenant through ProcBuild at the stored build
							// address and inversion. The item-produce help event runs the first
							// time stone is used in build mode 0.
							targetT = apdat_.frmGame_.ProcBuild(TenantData.tenantBuildAddress, TenantData.tenantBuildInversion, doneStoneNum);
							if(TenantData.tenantBuildMode == 0 && doneStoneNum > 0 && !apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_ADD_ITEMPRODUCE_OPEN)){
								apdat_.ExecEvent(AppData.EVENTFLG_AS_ADD_ITEMPRODUCE_OPEN, null, null);
							}
						}else if(type_ == TYPE_TENANT_BUILDINFO_RENEWAL){
							targetT = tenant_;
							// A renewal puts the existing tenant back into the build state with
							// the renewal flag and the new stone count.
							targetT.ChangeState(Tenant.TENANT_STATE_BUILD);
							targetT.flag_ = BitUtil.On(targetT.flag_, Tenant.DEF_TENANT_FLAG_RENEWAL);
							targetT.buildStoneNum_ = doneStoneNum;
							
							apdat_.AddPopupMessage(AppData.MESSAGE_KIND_TENANT_RENEWAL, null);
						}
						
						//edit
						if(targetT != null){
							int[] data = (int[])ary1.ElementAt(0);
							// Each build point grows by the slider's rise above its minimum plus
							// the bonus. Example: [0] 7, [1] 3 and [3] 2 add 6.
							targetT.buildPoint_[0] += data[0] - data[1];
							targetT.buildPoint_[0] += data[3];
							data = (int[])ary1.ElementAt(1);
							targetT.buildPoint_[1] += data[0] - data[1];
							targetT.buildPoint_[1] += data[3];
							data = (int[])ary1.ElementAt(2);
							targetT.buildPoint_[2] += data[0] - data[1];
							targetT.buildPoint_[2] += data[3];
							
							//get base diffrence
							int RENEWALSTATE = 0;
							if(type_ == TYPE_TENANT_BUILDINFO_RENEWAL){
								RENEWALSTATE = Tenant.TENANT_STATE_DECIDED;
							}
							// Rows 0, 1 and 2 map to slots 0, 4 and 2 of difArray, and slots 1 and
							// 3 stay 0. Each slot holds [0] mapped from 0..[2] onto [5]..[6],
							// minus [4]. RENEWALSTATE is 0 for a new build and DECIDED for a
							// renewal.
							int[] difArray = new int[5];
							int intParam2 = 0;
							for(int i=0;i<3;i++){
								int[] data2 = (int[])ary1.ElementAt(i);
								intParam2=GameUtil.RateConvert(data2[0], 0, data2[2], data2[5], data2[6], true);
								int buildParam = 0;
								if(i == 0){
									buildParam = 0;
								}else if(i == 1){
									buildParam = 4;
								}else if(i == 2){
									buildParam = 2;
								}
								difArray[buildParam] = intParam2 - data2[4];
							}
							
							targetT.SetAddTenantParam(RENEWALSTATE, difArray);
							targetT.UpdateTenantParam();
						}
						
						//finish build
						SubForm subForm2 = new SubForm(TYPE_TENANT_BUILD_START);
						subForm2.value1_ = 1;
						subForm2.value2_ = doneStoneNum;
						Push(subForm2);
						apdat_.frmGame_.ChangeState(GameFormBase.STATE_MOVE);
						apdat_.frmGame_.ClearTenantRect();
						Pop();
						result_ = 1;
						
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_TENANT_BUILD_START){
					formMan_.DrawAllForms();
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// The jingle plays only when the form was opened with value1_ 0. The
						// build-init soft label opens tenant list 80 in confirm mode, where X
						// closes it without moving the camera.
						if(value1_ == 0){
							apdat_.PlaySe(AppData.SE_JINGLE2);
						}
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BUILD_INITENABLE)){
						SubForm subForm2 = new SubForm(80);
						subForm2.isConfirm_ = true;
						Push(subForm2);
					}
  }else if(type_ == TYPE_TENANT_BUILD_END){
					if(frame_ == 1 && page_ == 0){
						apdat_.PlayJingle(AppData.JINGLE_METALFOX);
					}
					// Page 0 skips to its length and then goes on to page 1. Page 1 uses the
					// three-stage skip of PYRAMID_CHARMUP_ANIME (10 frames before [2], then [3],
					// then the page length), and a press after that closes.
					int maxFrame = TENANT_BUILDEND_ANIME[page_];
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						if(frame_ < maxFrame){
							if(page_ == 0){
								frame_ = maxFrame;
							}else if(page_ == 1){
								if(frame_ < PYRAMID_CHARMUP_ANIME[2] - 10){
									frame_ = PYRAMID_CHARMUP_ANIME[2] - 10;//in next animation
								}else if(frame_ < PYRAMID_CHARMUP_ANIME[3]){
									frame_ = PYRAMID_CHARMUP_ANIME[3];//show refresh
								}else{
									frame_ = maxFrame;
								}
							}
						}else if(frame_ >= maxFrame){
							if(page_ == 0){
								frame_ = 0;
								page_++;
							}else{
								return Pop();
							}
						}
					}
  }else if(type_ == TYPE_SPFLOOR_DICTIONARY){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						page_ =  (page_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%num;
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Either way out clears the new markers on power spots.
						udat_.ReleasePowerSpotDataNew();
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						udat_.ReleasePowerSpotDataNew();
						Pop();
					}
  }else if(type_ == TYPE_INFO_PYRAMID){
					int num2 = 3;
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num2)%num2;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num2;
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Three fixed entries: form 35, the item list and the full map.
						if(select_ == 0){
							SubForm subForm2 = new SubForm(35);
							Push(subForm2);
						}else if(select_ == 1){
							SubForm subForm2 = new SubForm(TYPE_INFO_ITEM);
							Push(subForm2);
						}else if(select_ == 2){
							SubForm subForm2 = new SubForm(TYPE_INFO_ALLMAP);
							Push(subForm2);
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_INFO_INCOME){
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						page_ =  (page_ - 1 + 2)%2;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%2;
					}
					// Only a real X press closes this screen; the debug key is not checked here.
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X)){
						return Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						return Pop();
					}
  }else if(type_ == TYPE_INFO_COUNTRY){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						page_ =  (page_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%num;
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						object[] data = (object[])ary1.ElementAt(page_);
						CountryData countryData2 = (CountryData)data[0];
						// Only discovered countries open their customer groups. The page index is
						// passed on with the country.
						if(countryData2.state_ == CountryData.DEF_COUNTRYDATA_STATE_DISCOVER){
							
							SubForm subForm2 = new SubForm(TYPE_INFO_CUSTOMER_GROUP);
							subForm2.countryData_ = countryData2;
							subForm2.page_ = page_;
							Push(subForm2);
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						udat_.ReleaseCountryNew();
						Pop();
					}
  }else if(type_ == TYPE_INFO_CUSTOMER_GROUP){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						CustomerData customerData2 = (CustomerData)ary1.ElementAt(select_);
						// Only enabled customers open detail form 24.
						if(customerData2.state_ == CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE){
							
							SubForm subForm2 = new SubForm(24);
							subForm2.customerData_ = customerData2;
							Push(subForm2);
						}
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_INFO_CUSTOMER){					
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					// This list shows 4 rows at a time instead of 5.
					int show_num = 4;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_INFO_CLERK){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					// Four fixed pages of clerk details, independent of the selected row.
					int pageMax = 4;
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						page_ =  (page_ - 1 + pageMax)%pageMax;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%pageMax;
					}
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						ClerkData clerkData2 = (ClerkData)ary1.ElementAt(select_);
						
						SubForm subForm2 = new SubForm(25);
						subForm2.clerkData_ = clerkData2;
						Push(subForm2);
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_INFO_ITEM){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					// X is not handled here. Only the debug key or back closes the list, and both
					// clear the new markers on items.
					if(Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5)){					
						udat_.ReleaseItemDataNew();
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						udat_.ReleaseItemDataNew();
						Pop();
					}
  }else if(type_ == TYPE_INFO_ALLMAP){
					formMan_.DrawAllForms();
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == 80){
					int num = ary1.Size();
					
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
						select_ = (select_ - 1 + num)%num;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
						select_ = (select_ + 1)%num;
					}
					
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					int pageMax = 5;
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_LEFT)){
						page_ =  (page_ - 1 + pageMax)%pageMax;
					}
					if(canvas_.CheckKeyRepeat(CanvasManager.KEY_RIGHT)){
						page_ =  (page_ + 1)%pageMax;
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Outside confirm mode, X queues a camera move to the centre of the
						// selected tenant, then closes this list. baseAddress_[1] indexes the map
						// row and [0] the column. Half the tenant's size in tiles is added,
						// multiplying before dividing so an odd size still gives a half tile.
						if(!isConfirm_){
							Tenant tenant = (Tenant)ary1.ElementAt(select_);
							TenantData tenantData2 = tenant.GetTenantData();
							SubForm subForm2 = new SubForm(TYPE_CAMERACURSOR_MOVE);
							int[] mapPos2 = game.Map.MAPCHIP_SPOS[tenant.baseAddress_[1]][tenant.baseAddress_[0]];
							subForm2.cameraMovePos[0] = mapPos2[0] + game.Camera.T_W * tenantData2.sizeW_/2;
							subForm2.cameraMovePos[1] = mapPos2[1] + game.Camera.TR_H * tenantData2.sizeH_/2;
							Push(subForm2);
						}
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}else if(apdat_.IsPushSoftLabel(SoftLabel.SLID_CUSTOM0)){
						// SLID_CUSTOM0 opens the tenant bonus list.
						SubForm subForm2 = new SubForm(TYPE_INFO_TENANTBONUS);
						Push(subForm2);
					}
  }else if(type_ == TYPE_INFO_TENANTBONUS){
					// Moving the cursor is skipped on an empty list. The window and exit checks
					// still run.
					if(ary1.Size() > 0){
						int num = ary1.Size();
						
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_UP)){
							select_ = (select_ - 1 + num)%num;
						}
						if(canvas_.CheckKeyRepeat(CanvasManager.KEY_DOWN)){
							select_ = (select_ + 1)%num;
						}
					}
					int show_num = 5;
					if(scrollValue_ > select_)                     scrollValue_ = select_;
        if(scrollValue_+show_num     <= select_)  scrollValue_ = select_ - show_num + 1;
					
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						Pop();
					}else if(apdat_.IsPushSoftLabel(AppData.SOFTLABEL_TYPE_BACK)){
						Pop();
					}
  }else if(type_ == TYPE_EVENT_CLERK_APPEAR){
					if(frame_ == 1 && page_ == 1){
						apdat_.PlayJingle(AppData.JINGLE_METALFOX);
					}
					// value1_ picks both the frame table from GetFullMoonAnimeAry and the skip
					// style. The jingle plays on frame 1 of page 1.
					int[] fullmoon_frame2 = GetFullMoonAnimeAry(value1_);
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Mode 0 has two pages, and page 0 goes to page 1 after its last frame.
						// Mode 1 skips straight to the end. Mode 2 steps through table entries 0,
						// 2 and 4. Every mode resumes the main music when it closes.
						if(value1_ == 0){
							if(frame_ < fullmoon_frame2[fullmoon_frame2.Length-1]){
								if(frame_ < PYRAMID_CHARMUP_ANIME[2] - 10){
									frame_ = PYRAMID_CHARMUP_ANIME[2] - 10;//in next animation
								}else if(frame_ < PYRAMID_CHARMUP_ANIME[3]){
									frame_ = PYRAMID_CHARMUP_ANIME[3];//show refresh
								}else{
									frame_ = fullmoon_frame2[fullmoon_frame2.Length-1];
								}
							}else if(frame_ >= fullmoon_frame2[fullmoon_frame2.Length-1]){
								if(page_ == 0){
									page_ = 1;
									frame_ = 0;
								}else if(page_ == 1){
									apdat_.frmGame_.PlayMainBGM();
									return Pop();
								}
							}
						}else if(value1_ == 1){
							if(frame_ < fullmoon_frame2[fullmoon_frame2.Length-1]){
								frame_ = fullmoon_frame2[fullmoon_frame2.Length-1];
							}else if(frame_ >= fullmoon_frame2[fullmoon_frame2.Length-1]){
								apdat_.frmGame_.PlayMainBGM();
								return Pop();
							}
						}else if(value1_ == 2){
							if(frame_ < fullmoon_frame2[fullmoon_frame2.Length-1]){
								if(frame_ < fullmoon_frame2[0]){
									frame_ = fullmoon_frame2[0];
								}else if(frame_ < fullmoon_frame2[2]){
									frame_ = fullmoon_frame2[2];
								}else if(frame_ < fullmoon_frame2[4]){
									frame_ = fullmoon_frame2[4];
								}
							}else if(frame_ >= fullmoon_frame2[fullmoon_frame2.Length-1]){
								apdat_.frmGame_.PlayMainBGM();
								return Pop();
							}
						}
					}
  }else if(type_ == TYPE_GET_OBJ || type_ == TYPE_GET_OBJ_FROM_CHARA || type_ == TYPE_GET_OBJ_FROM_AWARD){
					if(frame_ == 1){
						apdat_.PlayJingle(AppData.JINGLE_METALFOX);
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						// Frame 40 is the skip target and the point after which X grants the
						// object.
						if(frame_ < 40){
							frame_ = 40;
						}else if(frame_ >= 40){
							// getObjType_ picks the grant: 0 money, 2 tenant discovery, 3
							// capstone, 4 clerk unlock, 5 customer unlock, 7 item. getObjValue_ is
							// the amount or the index, and any other kind grants nothing.
							if(getObjType_ == 0){
								apdat_.AddMoney(getObjValue_, AppData.MONEY_DEFAULT);
								
							}else if(getObjType_ == 3){
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_CAPSTONE, UserData.CAPSTONE_POPUP_NAME[getObjValue_]);
								TenantData.DiscoverTenant( TenantData.tenantData_capStone );
								udat_.AddCapstone( getObjValue_ );
							}else if(getObjType_ == 4){
								ClerkData clerkData2 = apdat_.clerkData_[getObjValue_];
								clerkData2.ChangeState(ClerkData.DEF_CLERKDATA_STATE_ENABLE);
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_CLERK, clerkData2.name_);
								
								if(!apdat_.CheckAlreadyEvent(AppData.EVENTFLG_AS_COUNTRY_INFO)){
									apdat_.ExecEvent(AppData.EVENTFLG_AS_COUNTRY_INFO, null, null);
								}
							}else if(getObjType_ == 5){
								CustomerData customerData2 = apdat_.customerData_[getObjValue_];
								customerData2.ChangeState(CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE);
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_CUSTOMER, customerData2.name_);
							}else if(getObjType_ == 7){
								ItemData itemData2 = apdat_.itemData_[getObjValue_];
								itemData2.AddItem();
								apdat_.AddPopupMessage(26, itemData2.name_);
							}else if(getObjType_ == 2){
								TenantData tenantData2 = apdat_.tenantData_[getObjValue_];
								TenantData.DiscoverTenant(tenantData2);
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_TENANT, tenantData2.name_);
							}
							return Pop();
						}
					}
  }else if(type_ == TYPE_GET_OBJ_FROM_STAMP){
					if(frame_ == 1){
						apdat_.PlayJingle(AppData.JINGLE_METALFOX);
					}
					UpdateEffect();
					// The stamp effect spawns on key frame [0] at (120,108).
					if(frame_ == GETOBJ_STAMP_ANIME[0]){
						int px = 120;
						int py = 108;
						AddEffectAnime(22, px,py,0,0);
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						if(frame_ < GETOBJ_STAMP_ANIME[GETOBJ_STAMP_ANIME.Length-1]){
							frame_ = GETOBJ_STAMP_ANIME[GETOBJ_STAMP_ANIME.Length-1];
						}else if(frame_ >= GETOBJ_STAMP_ANIME[GETOBJ_STAMP_ANIME.Length-1]){
							// Only money is granted by this stamp variant; any other getObjType_
							// just closes it.
							if(getObjType_ == 0){
								apdat_.AddMoney(getObjValue_, AppData.MONEY_DEFAULT);
							}
							return Pop();
						}
					}
  }else if(type_ == TYPE_GET_VEHICLE){
					if(frame_ == 1){
						apdat_.PlayJingle(AppData.JINGLE_METALFOX);
					}
					if(canvas_.CheckKeyPulse(CanvasManager.KEY_X) || (Config.DEBUG_CMD && canvas_.CheckKeyState(CanvasManager.KEY_5))){
						if(frame_ < 40){
							frame_ = 40;
						}else if(frame_ >= 40){
							// value1_ 1, set by the type-10 business effect, turns on the forklift
							// flag and registers vehicle 1 with its start values.
							if(value1_ == 1){
								udat_.OnEventFlg(UserData.EF_VEHICLE_FORKLIFT);
								VehicleManager.GetInstance().RegistVehicle(1, new int[]{5, 0});
								apdat_.AddPopupMessage(AppData.MESSAGE_KIND_GET_VEHICLE, null);
							}
							return Pop();
						}
					}
  }else{
	// Types not handled in this method go to Update3, and its result is returned as is.
	return Update3();
  }
  // Branches that closed the form with a plain Pop() call, rather than returning it, also end up
  // returning false.
  return false;
 }
	}
}
