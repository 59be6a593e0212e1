/*
 * Advances one frame of a SubForm and picks its behaviour by type_ in one long if/else chain; any
 * type not matched here is passed to Update2. Before the type dispatch it bumps the frame
 * counters, may end the frame early while wait_ counts down, clears the key buffer when more than
 * one of four key codes is held, plays any queued jingle, and ticks three resCom_ seb entries.
 * Menu types ask FrameMenu for a chosen id and respond by pushing another SubForm, firing events
 * through ExecEvent (usually guarded by CheckAlreadyEvent so they run once), or switching to the
 * game form, and many then close every menu with RemoveAllMenuForms. Confirmation dialogs are kept
 * in dialog_ so their result_ can be read on a later frame after the dialog has popped. The return
 * value is true unless a branch returns a callee's result or returns false early.
 */
using form;
using java.lang;
using java.util;
using bririlin.common.connector;
using bririlin.unity.util;
using bririlin.unity.ui;
using bririlin.unity;
using data;
using game;
using proto;
using main;
using bririlin.common.cfg;
namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// Returns true after a normal frame; branches that end the frame early return false or
		/// pass back the result of Push, Pop, RemoveAllMenuForms, ChangeCurrentForm or Update2.
		/// </summary>
		public bool _update ()
		{
			// Set first, so err_method names this method for everything that runs during the
			// frame.
			this.err_method = "update()";
			// Both counters wrap back to 0 rather than overflowing: 2147483646 + 1 gives
			// 2147483647, and % 2147483647 turns that into 0. Several types below also change
			// frame_ themselves (10, 11, 22, 34), so its meaning depends on type_.
			this.frame_ = (this.frame_ + 1) % 2147483647;
			this.frame2_ = (this.frame2_ + 1) % 2147483647;
			// The local formMan and the formMan_ field are both used below; popping goes through
			// either one depending on the branch.
			FormManager formMan = FormManager.GetInstance ();
			// Cleared before the wait check, so it is reset even on frames that stop early.
			this.untilActiveHide_ = false;
			// While wait_ is positive every frame redraws all forms and decrements it. For
			// example, with wait_ = 2 the first frame ends at 1 and returns true, and the second
			// frame reaches 0 and goes on into input handling in that same frame.
			if (this.wait_ > 0) {
				this.formMan_.DrawAllForms ();
				this.wait_--;
				if (this.wait_ > 0) {
					return true;
				}
			}
			// Counts how many of the key codes 131072, 524288, 65536 and 262144 are held. When two
			// or more are down together, the whole key buffer is cleared, so the checks below see
			// no buffered presses this frame.
			int cancel = 0;
			if (this.canvas_.CheckKeyState (131072)) {
				cancel++;
			}
			if (this.canvas_.CheckKeyState (524288)) {
				cancel++;
			}
			if (this.canvas_.CheckKeyState (65536)) {
				cancel++;
			}
			if (this.canvas_.CheckKeyState (262144)) {
				cancel++;
			}
			if (cancel > 1) {
				this.canvas_.ClearKeyBuffer ();
			}
			// Wraps the same way as frame_ and frame2_.
			this.loopCounter_ = (this.loopCounter_ + 1) % 2147483647;
			// jingle_ holds a queued jingle id, with -1 meaning none. It is reset right after
			// playing so the jingle does not repeat on the next frame.
			if (this.jingle_ != - 1) {
				this.apdat_.PlayJingle (this.jingle_);
			}
			this.jingle_ = - 1;
			// These three seb entries advance on every frame that gets past the wait check,
			// whatever the type.
			this.apdat_.resCom_.seb[19].Frame ();
			this.apdat_.resCom_.seb[18].Frame ();
			this.apdat_.resCom_.seb[20].Frame ();
			// Types 1 and 18 form a list over selectButtons_. Confirming stores the row in result_
			// and pops; cancelling with soft label 3 pops without touching result_.
			if (this.type_ == 1 || this.type_ == 18) {
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.select_ = (this.select_ + 1) % this.selectButtons_.Length;
				}
				else if (this.canvas_.CheckKeyRepeat (65536)) {
					// Adding Length before the modulo keeps the index non-negative. With Length 3
					// and select_ 0 this gives (0 - 1 + 3) % 3 = 2, so the highlight wraps to the
					// last row.
					this.select_ = (this.select_ - 1 + this.selectButtons_.Length) % this.selectButtons_.Length;
				}
				else if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					this.result_ = this.select_;
					formMan.Pop ();
					// For type 18 only the first choice (result 0) also opens AppData.SITE_URL,
					// after the form has been popped.
					if (this.type_ == 18 && this.result_ == 0) {
						Canvas.OpenBrowser (AppData.SITE_URL);
					}
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					formMan.Pop ();
				}
			}
			else if (this.type_ == 2) {
				if (this.dialog_ != null) {
					int result = this.dialog_.result_;
					this.dialog_ = null;
					if (result == - 1) {
						return this.apdat_.RemoveAllMenuForms ();
					}
				}
				// x and dy place the child menus of types 3, 4, 5, 8 and 9 next to the highlighted
				// row: x is offset from x_, and y is y_ plus dy times select_. For example, with
				// MENU_SCALE 1, x is 62, dy is 23, and select_ 2 places the child at y_ + 46.
				int x = (int)(MENU_SCALE * 63 - 1);
				// FrameMenu returns null on frames with no choice; otherwise values[0] is a menu
				// id, not the row index, so the order of the id tests below does not matter.
				int[] values = this.FrameMenu ();
				if (values != null) {
					int menuId = values[0];
					int dy = (int)(MENU_SCALE * 23);
					if (menuId == 0) {
						// One-time event pattern: the event runs only if CheckAlreadyEvent reports
						// it has not run yet, and the form is pushed either way.
						if (!this.apdat_.CheckAlreadyEvent (27)) {
							this.apdat_.ExecEvent (27);
						}
						this.Push (new SubForm (21));
					}
					else if (menuId == 1) {
						// Event 45 needs both pyramidRank_ at 0 and the event not yet run. Ids 1
						// and 2 both set event flag 1048576 before opening the same form.
						if (this.udat_.pyramidRank_ == 0 && !this.apdat_.CheckAlreadyEvent (45)) {
							this.apdat_.ExecEvent (45);
						}
						this.udat_.OnEventFlg (1048576);
						this.Push (new SubForm (TYPE_PYRAMID_ASSOCIATION));
					}
					else if (menuId == 2) {
						this.udat_.OnEventFlg (1048576);
						this.Push (new SubForm (TYPE_PYRAMID_ASSOCIATION));
					}
					else if (menuId == 3) {
						// Ids that return straight from Push (3, 4, 5, 6, 7, 9, 10) leave the menu
						// stack as it is. Ids 0, 1, 2, 8, 12 and 13 instead reach the
						// RemoveAllMenuForms call after the chain.
						return this.Push (new SubForm (TYPE_CUSTOMER_AP_PY));
					}
					else if (menuId == 6) {
						return this.Push (new SubForm (3, x + this.x_, this.y_ + dy * this.select_));
					}
					else if (menuId == 7) {
						return this.Push (new SubForm (4, x + this.x_, this.y_ + dy * this.select_));
					}
					else if (menuId == 4) {
						return this.Push (new SubForm (5, x + this.x_, this.y_ + dy * this.select_));
					}
					else if (menuId == 5) {
						return this.Push (new SubForm (TYPE_STAMP_REQUEST));
					}
					else if (menuId == 9) {
						return this.Push (new SubForm (8, x + this.x_, this.y_ + dy * this.select_));
					}
					else if (menuId == 10) {
						return this.Push (new SubForm (9, x + this.x_, this.y_ + dy * this.select_));
					}
					else if (menuId == 12) {
						this.Push (new SubForm (TYPE_STAMP_REQUEST));
					}
					else if (menuId == 13) {
						// A non-zero tradeData_[0] makes this id show event 87 and return false,
						// with no form pushed and no menus closed. Index 5 picks the clerk and
						// index 2 the country.
						if (this.udat_.tradeData_[0] != 0) {
							ClerkData info = this.apdat_.clerkData_[this.udat_.tradeData_[5]];
							CountryData infoc = this.apdat_.countryData_[this.udat_.tradeData_[2]];
							// Integer division by 10800. For example, tradeData_[1] = 25000 gives
							// inTime 2, and a moveTime_ of 5 then gives a difference of 3, which
							// is passed to ClampMin with 1.
							int inTime = this.udat_.tradeData_[1] / 10800;
							int time = AppData.ClampMin (infoc.moveTime_ - inTime, 1);
							// The event argument is the clerk name, country name and time joined
							// by tabs, in that order.
							this.apdat_.ExecEvent (87, info.name_ + "\t" + infoc.name_ + "\t" + time + string.Empty);
							return false;
						}
						if (!this.apdat_.CheckAlreadyEvent (80)) {
							this.apdat_.ExecEvent (80);
						}
						SubForm newForm = new SubForm (TYPE_BUSINESS_COUNTRYSELECT3);
						this.Push (newForm);
					}
					else if (menuId == 8) {
						this.Push (new SubForm (TYPE_BUSINESS_PROJECT));
					}
					// Reached by every chosen id that did not return above, including ids not
					// listed here; it closes the menu forms and returns that call's result.
					return this.apdat_.RemoveAllMenuForms ();
				}
				else if (this.apdat_.IsPushSoftLabel (7)) {
					formMan.Pop ();
					return this.Push (new SubForm (13));
				}
				else if (this.apdat_.IsPushSoftLabel (13)) {
					// The frame then goes on and returns true; the menu stays open.
					Canvas.OpenBrowser (GameDefines.URL_SITE);
				}
			}
			else if (this.type_ == 5) {
				int[] values = this.FrameMenu ();
				if (values != null) {
					int menuId = values[0];
					if (menuId == 17) {
						this.Push (new SubForm (TYPE_STAMP_REQUEST));
					}
					else if (menuId == 18) {
						if (!this.apdat_.CheckAlreadyEvent (47)) {
							this.apdat_.ExecEvent (47);
						}
						this.Push (new SubForm (35));
						// Event flag 2 is cleared only after the form for id 18 has been pushed;
						// type 8 does the same for id 18.
						this.udat_.OffEventFlg (2);
					}
					else if (menuId == 19) {
					}
					else if (menuId == 20) {
						if (!this.apdat_.CheckAlreadyEvent (48)) {
							this.apdat_.ExecEvent (48);
						}
						this.Push (new SubForm (TYPE_STAMP_PRIZELIST));
						this.udat_.OffEventFlg (8);
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			}
			else if (this.type_ == 3) {
				int[] values = this.FrameMenu ();
				if (values != null) {
					int menuId = values[0];
					if (menuId == 11) {
						// At most one of events 28 and 29 fires per choice. Event 28 is tried
						// first, and 29 is checked only when the first condition is false, for
						// example when flag 32 is set but event 28 has already run.
						if (this.udat_.ChEventFlg (32) && !this.apdat_.CheckAlreadyEvent (28)) {
							this.apdat_.ExecEvent (28);
						}
						else if (this.udat_.ChEventFlg (64) && !this.apdat_.CheckAlreadyEvent (29)) {
							this.apdat_.ExecEvent (29);
						}
						this.Push (new SubForm (27));
					}
					else if (menuId == 12) {
						this.Push (new SubForm (TYPE_STAMP_REQUEST));
					}
					else if (menuId == 13) {
						// Same trade check and time calculation as id 13 in type 2, with the clamp
						// written inline.
						if (this.udat_.tradeData_[0] != 0) {
							ClerkData info = this.apdat_.clerkData_[this.udat_.tradeData_[5]];
							CountryData infoc = this.apdat_.countryData_[this.udat_.tradeData_[2]];
							int inTime = this.udat_.tradeData_[1] / 10800;
							this.apdat_.ExecEvent (87, info.name_ + "\t" + infoc.name_ + "\t" + AppData.ClampMin (infoc.moveTime_ - inTime, 1) + string.Empty);
							return false;
						}
						if (!this.apdat_.CheckAlreadyEvent (80)) {
							this.apdat_.ExecEvent (80);
						}
						SubForm newForm = new SubForm (TYPE_BUSINESS_COUNTRYSELECT3);
						this.Push (newForm);
					}
					else if (menuId == 14) {
						// Event flag2 32 is cleared before event 159 and the push, on every choice
						// of id 14.
						this.udat_.OffEventFlg2 (32);
						if (!this.apdat_.CheckAlreadyEvent (159)) {
							this.apdat_.ExecEvent (159);
						}
						this.Push (new SubForm (32));
					}
					else if (menuId == 15) {
					}
					else if (menuId == 16) {
					}
					else if (menuId == 1) {
						if (this.udat_.pyramidRank_ == 0 && !this.apdat_.CheckAlreadyEvent (45)) {
							this.apdat_.ExecEvent (45);
						}
						this.udat_.OnEventFlg (1048576);
						this.Push (new SubForm (TYPE_PYRAMID_ASSOCIATION));
					}
					else if (menuId == 2) {
						this.udat_.OnEventFlg (1048576);
						this.Push (new SubForm (TYPE_PYRAMID_ASSOCIATION));
					}
					else if (menuId == 8) {
						this.Push (new SubForm (TYPE_BUSINESS_PROJECT));
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			}
			else if (this.type_ == 4) {
				int[] values = this.FrameMenu ();
				if (values != null) {
					int menuId = values[0];
					if (menuId == 21) {
						if (this.udat_.ChEventFlg (32) && !this.apdat_.CheckAlreadyEvent (28)) {
							this.apdat_.ExecEvent (28);
						}
						else if (this.udat_.ChEventFlg (64) && !this.apdat_.CheckAlreadyEvent (29)) {
							this.apdat_.ExecEvent (29);
						}
						this.Push (new SubForm (27));
					}
					else if (menuId == 22) {
						this.Push (new SubForm (30));
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			}
			else if (this.type_ == 6) {
				int[] values = this.FrameMenu ();
				if (values != null) {
					int menuId = values[0];
					if (menuId == 23) {
						this.Push (new SubForm (TYPE_BUSINESS_PROJECT));
					}
					else if (menuId == 24) {
						this.apdat_.frmGame_.ChangeState (6);
						TenantData.ChangeTBMode (11);
						this.formMan_.ChangeCurrentForm (this.apdat_.frmGame_, false);
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			}
			else if (this.type_ == 7) {
				if (this.dialog_ != null) {
					if (this.dialog_.result_ == 0) {
						formMan.Pop ();
					}
					this.dialog_ = null;
					return false;
				}
				int[] values = this.FrameMenu ();
				if (values != null) {
					return this.apdat_.RemoveAllMenuForms ();
				}
			}
			else if (this.type_ == 8) {
				int[] values = this.FrameMenu ();
				if (values != null) {
					int menuId = values[0];
					if (menuId == 25) {
						this.Push (new SubForm (TYPE_INFO_PYRAMID));
					}
					else if (menuId == 26) {
						this.Push (new SubForm (TYPE_INFO_INCOME));
					}
					else if (menuId == 27) {
						this.Push (new SubForm (TYPE_INFO_COUNTRY));
					}
					else if (menuId == 28) {
						this.Push (new SubForm (TYPE_INFO_CUSTOMER));
					}
					else if (menuId == 29) {
						this.Push (new SubForm (TYPE_INFO_CLERK));
					}
					else if (menuId == 32) {
						this.Push (new SubForm (80));
					}
					else if (menuId == 30) {
						this.Push (new SubForm (TYPE_SPFLOOR_DICTIONARY));
					}
					else if (menuId == 31) {
						this.Push (new SubForm (TYPE_INFO_ALLMAP));
					}
					else if (menuId == 18) {
						if (!this.apdat_.CheckAlreadyEvent (47)) {
							this.apdat_.ExecEvent (47);
						}
						this.Push (new SubForm (35));
						this.udat_.OffEventFlg (2);
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
			}
			else if (this.type_ == 9) {
				if (this.dialog_ != null) {
					if (this.dialog_.result_ == 0) {
						if (this.dialog_.dialogId_ == TYPE_MUMMY_CHANGE_CLERK) {
							this.dialog_ = null;
							Canvas.OpenBrowser (GameDefines.URL_SITE);
						}
						else if (this.dialog_.dialogId_ == TYPE_CAPSTONE_LIST) {
							this.dialog_ = null;
							return this.formMan_.ChangeCurrentForm (this.apdat_.frmTitle_, false);
						}
						else {
							return this.formMan_.RemoveAllForms ();
						}
					}
					// A declined dialog is simply dropped, and the menu keeps running this frame.
					this.dialog_ = null;
				}
				int[] values = this.FrameMenu ();
				if (values != null) {
					int menuId = values[0];
					if (menuId == 33) {
						this.Push (new SubForm (13));
					}
					else if (menuId == 34) {
						this.Push (new SubForm (11));
					}
					else if (menuId == 35) {
						this.Push (new SubForm (12));
					}
					else if (menuId == 36) {
						// In trial builds a talk form is shown instead of RankForm, and the method
						// returns at once without closing the menus.
						if (Config.TRIAL_VERSION) {
							return this.Push (this.MakeTalkForm (- 1, "ハイスコアは<br>正式版でご利用頂けます!!", string.Empty));
						}
						else {
							this.Push (new RankForm ());
						}
					}
					else if (menuId == 37) {
						// When GameDefines.B_NeedCallSDKQuit is set, quitting goes to the SDK quit
						// call and the method returns true, so no dialog is shown.
						if (GameDefines.B_NeedCallSDKQuit) {
							TalkingDataGA.DoSDKCallQuit ();
							return true;
						}
						// Stored in dialog_ so that its result is read by the check at the top of
						// this branch once it has popped.
						this.dialog_ = this.MakeDialog ("ゲームを終了します", MyFormBase.BUTTONSTR_HAI_IIE, 1);
						return this.Push (this.dialog_);
					}
					else if (menuId == 41) {
						this.dialog_ = this.MakeDialog ("ゲームを終了して\nタイトルへ戻ります", MyFormBase.BUTTONSTR_HAI_IIE, 1);
						this.dialog_.dialogId_ = TYPE_CAPSTONE_LIST;
						return this.Push (this.dialog_);
					}
					return this.apdat_.RemoveAllMenuForms ();
				}
				else if (this.apdat_.IsPushSoftLabel (13)) {
					Canvas.OpenBrowser (GameDefines.URL_SITE);
				}
			}
			else if (this.type_ == 19) {
				if (this.dialog_ != null) {
					if (this.dialog_.result_ == 0) {
						return this.Pop ();
					}
					this.dialog_ = null;
				}
				int[] values = this.FrameMenu ();
				if (values != null) {
					int index = values[0];
					int cloum = values[1];
					if (index == 38) {
						this.result_ = 0;
						return this.Pop ();
					}
					else if (index == 39) {
						this.result_ = 1;
						this.dialog_ = this.MakeDialog ("今のセーブデータに\n上書きされます", MyFormBase.BUTTONSTR_HAI_IIE, 1);
						return this.Push (this.dialog_);
					}
					else if (index == 40) {
						this.result_ = 2;
						this.dialog_ = this.MakeDialog ("今のセーブデータは\n消えてしまいます", MyFormBase.BUTTONSTR_HAI_IIE, 1);
						return this.Push (this.dialog_);
					}
				}
			}
			else if (this.type_ == 0) {
				this.textLay_.Frame ();
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					if (this.textLay_.IsEnd ()) {
						this.textIdx_++;
						if (this.textIdx_ < this.textAry_.Length) {
							this.textLay_.SetText (this.textAry_[this.textIdx_]);
						}
						else {
							// After the last page, a nextIndex_ of -1 ends the talk by popping.
							// Any other value loads AppData.talks_[nextIndex_] as the next talk.
							if (this.nextIndex_ == - 1) {
								return formMan.Pop ();
							}
							// talkArg_ is substituted before splitting, so the arguments can hold
							// text but splitting happens after it.
							string d = AppData.talks_[this.nextIndex_];
							if (this.talkArg_ != null) {
								d = StringUtil.Replace (d, this.talkArg_);
							}
							// Entries are split on tabs: field 0 is skipped, field 1 is the next
							// index, and fields 2 onward are pages. For example, "a\t5\tX\tY" sets
							// nextIndex_ 5 and textAry_ {X, Y}.
							string[] dAry = StringUtil.Split (d, "\t");
							this.nextIndex_ = JInteger.ParseInt (dAry[1]);
							this.textAry_ = new string[dAry.Length - 2];
							JSystem.Arraycopy (dAry, 2, this.textAry_, 0, dAry.Length - 2);
							this.textIdx_ = 0;
							this.textLay_.SetText (this.textAry_[this.textIdx_]);
						}
					}
					else {
						this.textLay_.Flush ();
					}
				}
			}
			else if (this.type_ == 10) {
				int m = this.eventIds_[this.page_];
				if (this.frame_ == 1) {
					if (m == 0) {
						this.apdat_.PlayJingle (6);
					}
					else if (m == 1) {
						this.apdat_.PlayJingle (8);
					}
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					if (this.frame_ < 40) {
						this.frame_ = 40;
					}
					else if (this.frame_ >= 40) {
						this.Pop ();
					}
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
			}
			else if (this.type_ == 11) {
				this.frame_ = (this.frame_ + 1) % 20;
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + CONFIG_NAMES.Length) % CONFIG_NAMES.Length;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % CONFIG_NAMES.Length;
				}
				// The stored setting is turned into a display index. Reversed settings swap 0 and
				// 1, and orientation maps -1 to 0 and any other value to 1, so both editing paths
				// work on plain 0..max-1 indices.
				int menuId = this.GetTouchValue (CONFIG_VALUES[this.select_], 0);
				if (CONFIG_VALUE_REVERSE[this.select_]) {
					menuId = (menuId + 1) % 2;
				}
				if (this.select_ == CONFIG_ORIENTATION) {
					if (menuId == - 1) {
						menuId = 0;
					}
					else {
						menuId = 1;
					}
				}
				int beforeValue = menuId;
				// The speed setting can be edited only when sysSave_.ints[11] is non-zero; every
				// other setting can always be edited.
				if (this.select_ != CONFIG_SPEED || this.apdat_.sysSave_.ints[11] != 0) {
					if (this.canvas_.CheckKeyRepeat (65536)) {
						// For example, with CONFIG_VALUE_MAX 2 and index 0, a left step gives (0 -
						// 1 + 2) % 2 = 1.
						menuId = (menuId - 1 + CONFIG_VALUE_MAX[this.select_]) % CONFIG_VALUE_MAX[this.select_];
					}
					if (this.canvas_.CheckKeyRepeat (262144)) {
						menuId = (menuId + 1) % CONFIG_VALUE_MAX[this.select_];
					}
				}
				// Only a changed index is written back, after the mapping is undone. Reversed
				// values are flipped again, and orientation index 0 becomes -1 while 1 becomes the
				// app's current orientation. For example, a reversed setting stored as 1 shows as
				// 0, a step to 1 is stored as 0.
				if (beforeValue != menuId) {
					if (CONFIG_VALUE_REVERSE[this.select_]) {
						menuId = (menuId + 1) % 2;
					}
					if (this.select_ == CONFIG_ORIENTATION) {
						if (menuId == 0) {
							menuId = - 1;
						}
						else {
							menuId = this.app_.GetOrientation ();
						}
					}
					this.SetTouchValue (CONFIG_VALUES[this.select_], menuId);
				}
				// Leaving saves the system settings. A failed save is logged only when
				// Config.PRINT is on, and the form pops either way.
				if (this.apdat_.IsPushSoftLabel (3, 1048576)) {
					try {
						this.apdat_.SaveSystem ();
					}
					catch (System.Exception e) {
						if (Config.PRINT) {
							Log.Info (e);
						}
					}
					return formMan.Pop ();
				}
			}
			else if (this.type_ == 12) {
				int beforePage = this.page_;
				int y = this.apdat_.manualTexts_.Length + 1;
				// Confirm and key 262144 both go forward, so the last page wraps back to page 0.
				if (this.canvas_.CheckKeyPulse (1048576) || this.canvas_.CheckKeyRepeat (262144)) {
					this.page_ = (this.page_ + 1) % y;
				}
				if (this.canvas_.CheckKeyRepeat (65536)) {
					this.page_ = (this.page_ - 1 + y) % y;
				}
				if (beforePage != this.page_) {
					if (this.page_ != y - 1) {
						this.textLay_.SetText (this.apdat_.manualTexts_[this.page_]);
						this.textLay_.Flush ();
					}
				}
				if (this.apdat_.IsPushSoftLabel (3, 1048576)) {
					return formMan.Pop ();
				}
			}
			else if (this.type_ == 13) {
				if (this.saveState_ == 0) {
					this.saveState_ = 1;
				}
				else if (this.saveState_ == 1) {
					try {
						this.apdat_.SaveGame ();
						this.text_ = "ゲームセーブ完了";
					}
					catch (System.Exception e) {
						if (Config.PRINT) {
							Log.Info (e);
						}
						// On failure the message with saveLine_ and the exception is shown and
						// also appended to sysSave_.strs[10], which works as a running error log.
						this.text_ = "セーブに失敗しました【" + this.apdat_.saveLine_ + "】" + e;
						this.apdat_.sysSave_.strs[10] += e.ToString () + ":" + this.text_;
						// The log keeps only its last 1024 characters. For example, at length 1500
						// it is cut from index 476 onward.
						if (StringEx.Length (this.apdat_.sysSave_.strs[10]) > 1024) {
							this.apdat_.sysSave_.strs[10] = StringEx.SubstringJ (this.apdat_.sysSave_.strs[10], StringEx.Length (this.apdat_.sysSave_.strs[10]) - 1024);
						}
						// A failure while saving the system data is ignored, so the screen still
						// reaches state 2.
						try {
							this.apdat_.SaveSystem ();
						}
						catch (System.Exception) {
						}
					}
					this.saveState_ = 2;
				}
				else if (this.saveState_ == 2 && this.apdat_.IsPushSoftLabel (3, 1048576)) {
					return formMan.Pop ();
				}
			}
			else if (this.type_ == 14) {
				if (this.canvas_.CheckKeyRepeat (65536)) {
					this.page_ = (this.page_ - 1 + this.pagesNum_) % this.pagesNum_;
				}
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.page_ = (this.page_ + 1 + this.pagesNum_) % this.pagesNum_;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					this.page_ = this.page_ + 1;
					if (this.page_ >= this.pagesNum_) {
						return formMan.Pop ();
					}
				}
				if (this.apdat_.IsPushSoftLabel (3)) {
					return formMan.Pop ();
				}
			}
			else if (this.type_ == 15) {
				this.value1_--;
				if (this.value1_ <= 0) {
					return formMan.Pop ();
				}
			}
			else if (this.type_ == 16) {
				this.Update_clearPoint ();
			}
			else if (this.type_ == 20) {
				int num = 3;
				if (this.canvas_.CheckKeyPulse (2) || this.canvas_.CheckKeyPulse (8) || this.canvas_.CheckKeyPulse (128) || this.canvas_.CheckKeyPulse (512)) {
					return false;
				}
				if (this.canvas_.CheckKeyPulse (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyPulse (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				// value1_ counts down to 0 and is set to 3 whenever the name changes below.
				if (this.value1_ > 0) {
					this.value1_--;
				}
				if (this.select_ == 1) {
					// On row 1, the 65536 and 262144 repeats cycle userNameId_ through
					// UserData.USER_NAME with wraparound, and the choice is copied into
					// userNameIdCopy_ every frame this row is selected.
					int len = UserData.USER_NAME.Length;
					if (this.canvas_.CheckKeyRepeat (65536)) {
						this.udat_.userNameId_ = (this.udat_.userNameId_ - 1 + len) % len;
					}
					if (this.canvas_.CheckKeyRepeat (262144)) {
						this.udat_.userNameId_ = (this.udat_.userNameId_ + 1 + len) % len;
					}
					this.udat_.userNameIdCopy_ = this.udat_.userNameId_;
					if (this.canvas_.CheckKeyRepeat (65536) || this.canvas_.CheckKeyRepeat (262144)) {
						this.value1_ = 3;
					}
				}
				if (this.canvas_.CheckKeyPulse (1048576)) {
					// Row 0 checks newGameName_ against the banned-word list and either shows a
					// message or applies the name through SetName. Confirming on row 1 does
					// nothing.
					if (this.select_ == 0) {
						StreamingData temp = data.StreamingData.GetInstance ();
						if (temp.CheckIfHaveBanWord(this.apdat_.frmTitle_.newGameName_)) {
							Push ("不可使用禁用词，请重试");
						}else{
							this.apdat_.frmTitle_.SetName (TitleForm.CAPTION1, this.apdat_.frmTitle_.newGameName_, 14);
						}
					}
					else if (this.select_ != 1) {
						// Row 2 runs the same banned-word check and then starts the game in the
						// selected save slot. If NewGame or the form switch throws, save_ is
						// cleared and an error dialog is pushed instead.
						if (this.select_ == 2) {
							StreamingData temp = data.StreamingData.GetInstance ();
							if (temp.CheckIfHaveBanWord(this.apdat_.frmTitle_.newGameName_)) {
								Push ("不可使用禁用词，请重试");
							}else{
								try {
									this.apdat_.NewGame (this.apdat_.frmTitle_.GetSelectSave (), this.apdat_.frmTitle_.newGameName_);
									this.formMan_.ChangeCurrentForm (this.apdat_.frmGame_, false);
								}
								catch (System.Exception e) {
									this.apdat_.save_ = null;
									if (Config.PRINT) {
										Log.Info (e);
									}
									this.apdat_.save_ = null;
									this.Push (this.MakeDialog ("ゲーム開始に失敗しました"));
								}
							}
						}
					}
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					// Cancelling reports result_ -1 to whatever opened this form.
					this.result_ = - 1;
					return this.Pop ();
				}
			}
			else if (this.type_ == 21) {
				this.formMan_.DrawAllForms ();
				int num = 3;
				if (this.frame_ >= num) {
					int beforePage = this.page_;
					// buildList_ has three pages, each laid out as two columns: even select_
					// values are the left column and odd ones the right. Keys 131072 and 524288
					// move a whole row, two entries; for example, with 6 entries, 4 + 2 wraps to
					// 0.
					int l = this.buildList_[this.page_].Size ();
					if (this.canvas_.CheckKeyRepeat (131072)) {
						this.select_ = (this.select_ - 2 + l) % l;
					}
					if (this.canvas_.CheckKeyRepeat (524288)) {
						this.select_ = (this.select_ + 2) % l;
					}
					// Key 65536 moves from the right column to the left, or from the left column
					// to the previous page; key 262144 does the reverse toward the next page.
					if (this.canvas_.CheckKeyRepeat (65536)) {
						if (this.select_ % 2 == 1) {
							this.select_--;
						}
						else {
							this.page_ = (this.page_ - 1 + 3) % 3;
						}
					}
					if (this.canvas_.CheckKeyRepeat (262144)) {
						if (this.select_ % 2 == 0) {
							this.select_++;
						}
						else {
							this.page_ = (this.page_ + 1 + 3) % 3;
						}
					}
					// A page change resets the scroll and the selection. When the change came from
					// key 65536, select_ becomes 1, so the selection starts in the right column of
					// the new page.
					if (beforePage != this.page_) {
						this.scrollValue_ = 0;
						this.select_ = 0;
						if (this.canvas_.CheckKeyRepeat (65536)) {
							this.select_ = 1;
						}
					}
					int viewNum = 3;
					// Three rows are shown, and the scroll is clamped so the row select_/2 stays
					// visible. For example, select_ 7 is row 3, and a scroll of 0 becomes 1.
					if (this.scrollValue_ > this.select_ / 2) {
						this.scrollValue_ = this.select_ / 2;
					}
					if (this.scrollValue_ + viewNum <= this.select_ / 2) {
						this.scrollValue_ = this.select_ / 2 - viewNum + 1;
					}
					// -99 means the selection is past the list, which blocks confirm. Entries -1,
					// -2 and -3 are special actions, and entries of 0 or more index tenantData_.
					int wkUserDataId = - 99;
					if (this.select_ < this.buildList_[this.page_].Size ()) {
						wkUserDataId = ((JInteger)this.buildList_[this.page_].ElementAt (this.select_)).IntValue ();
					}
					if (this.canvas_.CheckKeyPulse (1048576) && wkUserDataId != - 99) {
						if (this.select_ < this.buildList_[this.page_].Size ()) {
							int elv = 0;
							if (wkUserDataId == - 1) {
								elv = 0;
							}
							else if (wkUserDataId == - 2) {
								elv = 100;
							}
							else if (wkUserDataId == - 3) {
								elv = 0;
							}
							// Only entry -2 has a requirement: save_.lngs[0] must be at least 100,
							// or event 11 runs and the frame returns false.
							if (elv > 0 && elv > this.apdat_.save_.lngs[0]) {
								this.apdat_.ExecEvent (11);
								return false;
							}
							if (wkUserDataId == - 1) {
								TenantData.ChangeTBMode (5);
								this.apdat_.frmGame_.ChangeState (1);
								this.formMan_.ChangeCurrentForm (this.apdat_.frmGame_, false);
								this.apdat_.frmGame_.SetSoftLabel (AppData.softLabels_[0], AppData.softLabels_[GameForm.softLabels_[1][1]], null, null);
							}
							else if (wkUserDataId == - 2) {
								TenantData.ChangeTBMode (9);
								this.apdat_.frmGame_.ChangeState (1);
								this.formMan_.ChangeCurrentForm (this.apdat_.frmGame_, false);
							}
							else if (wkUserDataId == - 3) {
								this.apdat_.frmGame_.ChangeState (7);
								TenantData.ChangeTBMode (12);
								this.formMan_.ChangeCurrentForm (this.apdat_.frmGame_, false);
								if (!this.apdat_.CheckAlreadyEvent (52)) {
									this.apdat_.ExecEvent (52);
								}
							}
							else {
								// Tenant flags choose the build mode: 2 gives mode 1, 64 gives
								// mode 3, and otherwise mode 0. Before mode 0, flag 131072 opens
								// the capstone list instead, and flag 262144 with GetSetNum() of 0
								// shows event 20 and stops there.
								TenantData td = this.apdat_.tenantData_[wkUserDataId];
								if (BitUtil.Check (td.flag_, 2)) {
									TenantData.ChangeTBMode (1);
								}
								else if (BitUtil.Check (td.flag_, 64)) {
									TenantData.ChangeTBMode (3);
								}
								else {
									if (BitUtil.Check (td.flag_, 131072)) {
										SubForm newForm = new SubForm (TYPE_CAPSTONE_LIST);
										return this.Push (newForm);
									}
									if (BitUtil.Check (td.flag_, 262144) && td.GetSetNum () == 0) {
										this.apdat_.ExecEvent (20, td.name_);
										return false;
									}
									TenantData.ChangeTBMode (0);
								}
								// The chosen tenant is recorded in the static TenantData fields
								// before the game form is switched to state 1 and shown.
								TenantData.tenantBuildId = td.id_;
								TenantData.tenantBuildInversion = 0;
								this.apdat_.frmGame_.ChangeState (1);
								this.formMan_.ChangeCurrentForm (this.apdat_.frmGame_, false);
								td.new_ = false;
								this.apdat_.frmGame_.SetBuildTenantRect(td);
								if (td.storeType_ == 5) {
									if (!this.apdat_.CheckAlreadyEvent (137)) {
										this.apdat_.ExecEvent (137);
									}
								}
								else if (BitUtil.Check (td.flag_, 64)) {
									if (!this.apdat_.CheckAlreadyEvent (138)) {
										this.apdat_.ExecEvent (138);
										Push(MakeTalkForm(-1, MyFormBase.LT("不思議な扉を設置します!!<br>置き始めたい場所をタッチで決めると、そのままドラッグで伸ばせます。"), string.Empty));
									}
								}
								else if ( td.storeType_ == 4)
								{
								}
							}
							// The cursor is centred after every choice that gets this far, special
							// entries included, but not after the early returns above.
							game.Camera.PlaceCursorToCenter ();
						}
					}
					else if (this.apdat_.IsPushSoftLabel (3)) {
						this.Pop ();
					}
					else if (this.apdat_.IsPushSoftLabel (21) && wkUserDataId >= 0) {
						TenantData td = this.apdat_.tenantData_[wkUserDataId];
						SubForm newForm = new SubForm (TYPE_TENANT_INFO);
						newForm.isTenantConfirm_ = true;
						newForm.tenantData_ = td;
						this.Push (newForm);
					}
				}
			}
			else if (this.type_ == 22) {
				this.frame_ = (this.frame_ + 1) % 2147483647;
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.select_ = 1 - this.select_;
				}
				else if (this.canvas_.CheckKeyRepeat (65536)) {
					this.select_ = 1 - this.select_;
				}
				else if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					this.result_ = this.select_;
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.result_ = - 1;
					this.Pop ();
				}
			}
			else if (this.type_ == 23) {
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.select_ = 1 - this.select_;
				}
				else if (this.canvas_.CheckKeyRepeat (65536)) {
					this.select_ = 1 - this.select_;
				}
				else if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					if (this.select_ == 0) {
						int[] wkPos = (int[])this.udat_.capStoneList_.ElementAt (this.value1_);
						int[] wkPos2 = game.Map.MAPCHIP_SPOS[wkPos[1]][wkPos[0]];
						this.apdat_.AddEffectAnime (8, wkPos2[0] + game.Camera.R_W / 2 + game.Camera.R_W * wkPos[2] / 2, wkPos2[1] + game.Camera.TR_H / 2 + game.Camera.TR_H, 0, 0);
						this.udat_.capStoneList_.RemoveElementAt (this.value1_);
						game.Tenant.Update_outTriangle ();
						this.apdat_.frmGame_.SetAllDraw ();
						this.apdat_.PlaySe (15);
					}
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
			}
			else if (this.type_ == 24) {
				this.textLay_.Frame ();
				if (this.canvas_.CheckKeyRepeat (65536)) {
					this.select_ = (this.select_ - 1 + 2) % 2;
				}
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.select_ = (this.select_ + 1) % 2;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
			}
			else if (this.type_ == 25 || this.type_ == 26) {
				int[] wkSoftLabels;
				if (this.type_ == 25 && this.isFromMainWindow_ && this.udat_.ChEventFlg2 (16)) {
					wkSoftLabels = softLabels_[this.type_];
					if (this.leftSoftLabel_ == AppData.softLabels_[22]) {
						this.SetSoftLabel (AppData.softLabels_[51], AppData.softLabels_[wkSoftLabels[1]]);
					}
				}
				// Two pages with one visible at a time, so scrollValue_ simply follows page_.
				// page_ is first clamped in case it came in as 2 or more.
				int num = 2;
				if (this.page_ >= num) {
					this.page_ = num - 1;
				}
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.page_ = (this.page_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.page_ = (this.page_ + 1) % num;
				}
				int viewNum = 1;
				if (this.scrollValue_ > this.page_) {
					this.scrollValue_ = this.page_;
				}
				if (this.scrollValue_ + viewNum <= this.page_) {
					this.scrollValue_ = this.page_ - viewNum + 1;
				}
				// On confirm, type 26 pops. Type 25 opens item crafting (type 31) for the same
				// clerk, but only when event flag 64 is set.
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					if (this.type_ == 26) {
						this.Pop ();
					}
					else if (this.type_ == 25 && this.udat_.ChEventFlg (64)) {
						if (!this.apdat_.CheckAlreadyEvent (161)) {
							this.apdat_.ExecEvent (161);
						}
						SubForm newForm = new SubForm (31);
						newForm.clerkData_ = this.clerkData_;
						this.Push (newForm);
					}
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (22)) {
					// Looks for a human of objType_ 0 whose clerk id matches. If one is found the
					// camera follows it in state 1 on the game form; otherwise event 167 names the
					// clerk.
					Human human = null;
					for (int n = 0; n < this.udat_.humans_.Size (); n++) {
						Human human2 = (Human)this.udat_.humans_.ElementAt (n);
						if (human2.objType_ == 0) {
							ClerkData cd = human2.GetClerkData ();
							if (cd.id_ == this.clerkData_.id_) {
								human = human2;
								break;
							}
						}
					}
					if (human != null) {
						this.apdat_.camera.subHuman_ = human;
						this.apdat_.camera.lastHuman_ = human;
						this.apdat_.camera.ChangeState (1);
						this.formMan_.ChangeCurrentForm (this.apdat_.frmGame_, false);
					}
					else {
						this.apdat_.ExecEvent (167, this.clerkData_.name_);
					}
				}
				else if (this.apdat_.IsPushSoftLabel (51)) {
					SubForm newForm = new SubForm (33);
					newForm.clerkData_ = this.clerkData_;
					this.Push (newForm);
				}
			}
			else if (this.type_ == 27) {
				if (this.subForm_ != null) {
					this.subForm_ = null;
					this.ary3 = new Vector ();
					for (int n = 0; n < this.ary2.Size (); n++) {
						int ip = ((JInteger)this.ary2.ElementAt (n)).IntValue ();
						Vector vec = new Vector ();
						for (int j = 0; j < this.ary1.Size (); j++) {
							int id = ((JInteger)this.ary1.ElementAt (j)).IntValue ();
							if (id != - 1) {
								ClerkData cd = this.apdat_.clerkData_[id];
								if (cd.policy_ == ip) {
									vec.AddElement (cd);
								}
							}
						}
						this.ary3.AddElement (vec);
					}
				}
				// Pages 0 and 1 list the clerks in ary1, and page 2 lists the policies in ary2,
				// with 5 and 6 rows visible.
				int num = this.ary1.Size ();
				if (this.page_ == 2) {
					num = this.ary2.Size ();
				}
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				int viewNum = 0;
				if (this.page_ == 0 || this.page_ == 1) {
					viewNum = 5;
				}
				else if (this.page_ == 2) {
					viewNum = 6;
				}
				if (this.scrollValue_ > this.select_) {
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + viewNum <= this.select_) {
					this.scrollValue_ = this.select_ - viewNum + 1;
				}
				// value2_ counts down, and any up or down move clears it.
				if (this.value2_ > 0) {
					this.value2_--;
				}
				if (this.canvas_.CheckKeyRepeat (131072) || this.canvas_.CheckKeyRepeat (524288)) {
					this.value2_ = 0;
				}
				if (this.type_ == 27) {
					// On pages 0 and 1, the 65536 and 262144 keys step the selected clerk's
					// policy_ through ary2 with wraparound, starting from index 0 when the current
					// policy is not found. For example, with 4 policies, index 3 stepped right
					// becomes 0. The groups are then rebuilt.
					if (this.canvas_.CheckKeyRepeat (65536) || this.canvas_.CheckKeyRepeat (262144)) {
						if (this.page_ == 0 || this.page_ == 1) {
							int id = ((JInteger)this.ary1.ElementAt (this.select_)).IntValue ();
							if (id != - 1) {
								ClerkData cd = this.apdat_.clerkData_[id];
								int ip = cd.policy_;
								int beforePage = 0;
								for (int n = 0; n < this.ary2.Size (); n++) {
									int ip2 = ((JInteger)this.ary2.ElementAt (n)).IntValue ();
									if (ip == ip2) {
										beforePage = n;
										break;
									}
								}
								int beforePage2 = this.ary2.Size ();
								if (this.canvas_.CheckKeyRepeat (65536)) {
									beforePage = (beforePage - 1 + beforePage2) % beforePage2;
								}
								if (this.canvas_.CheckKeyRepeat (262144)) {
									beforePage = (beforePage + 1) % beforePage2;
								}
								cd.policy_ = ((JInteger)this.ary2.ElementAt (beforePage)).IntValue ();
								this.value1_ = 1;

								this.ary3 = new Vector ();
								for (int n = 0; n < this.ary2.Size (); n++) {
									int ip2 = ((JInteger)this.ary2.ElementAt (n)).IntValue ();
									Vector vec = new Vector ();
									for (int j = 0; j < this.ary1.Size (); j++) {
										ClerkData cd2 = null;
										int id2 = ((JInteger)this.ary1.ElementAt (j)).IntValue ();
										if (id2 != - 1) {
											cd2 = this.apdat_.clerkData_[id2];
										}
										if (cd2 != null) {
											if (cd2.policy_ == ip2) {
												vec.AddElement (cd2);
											}
										}
									}
									this.ary3.AddElement (vec);
								}

								// value2_ is set to 30 when the new policy maps to a skill whose
								// bit is in the clerk's goodSkill_, and cleared otherwise.
								int skillId = ClerkData.GetSkillIdFromPolicy (cd.policy_);
								if (skillId != - 1 && BitUtil.Check (cd.goodSkill_, 1 << skillId)) {
									this.value2_ = 30;
								}
								else {
									this.value2_ = 0;
								}
							}
						}
					}
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					if (this.type_ == 27) {
						// Confirm opens details (type 25) for a real clerk. An empty row opens
						// type 28 and keeps it in subForm_ so the rebuild above runs when it
						// closes. Confirming on page 2 does nothing.
						if (this.page_ == 0 || this.page_ == 1) {
							ClerkData cd = null;
							int id = ((JInteger)this.ary1.ElementAt (this.select_)).IntValue ();
							if (id != - 1) {
								cd = this.apdat_.clerkData_[id];
							}
							if (cd != null) {
								SubForm newForm = new SubForm (25);
								newForm.clerkData_ = cd;
								this.Push (newForm);
							}
							else {
								this.subForm_ = new SubForm (28);
								return this.Push (this.subForm_);
							}
						}
					}
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.udat_.ReleaseClerkNew ();
					this.udat_.OffEventFlg (1024);
					this.udat_.OffEventFlg (512);
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (18)) {
					this.page_ = (this.page_ + 1) % 3;
					num = this.ary1.Size ();
					viewNum = 5;
					if (this.page_ == 2) {
						num = this.ary2.Size ();
						viewNum = 6;
					}
					if (this.select_ >= num) {
						this.select_ = 0;
					}
					if (this.scrollValue_ + viewNum >= num) {
						this.scrollValue_ = num - viewNum;
					}
					if (this.scrollValue_ < 0) {
						this.scrollValue_ = 0;
					}
					if (this.scrollValue_ > this.select_) {
						this.scrollValue_ = this.select_;
					}
					if (this.scrollValue_ + viewNum <= this.select_) {
						this.scrollValue_ = this.select_ - viewNum + 1;
					}
				}
			}
			else if (this.type_ == 28) {
				int num = this.ary1.Size ();
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				if (this.canvas_.CheckKeyRepeat (131072) || this.canvas_.CheckKeyRepeat (524288)) {
					this.value1_ = 1;
				}
				int viewNum = 5;
				if (this.scrollValue_ > this.select_) {
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + viewNum <= this.select_) {
					this.scrollValue_ = this.select_ - viewNum + 1;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					int ip = ((JInteger)this.ary1.ElementAt (this.select_)).IntValue ();
					// Collects the clerks with state_ 2 and shuffles them by swapping each
					// position with the index GameUtil.Random returns, before SetPolicyAllClerk
					// applies the policy.
					Vector vector = new Vector ();
					for (int j = 0; j < this.apdat_.clerkData_.Length; j++) {
						ClerkData cd = this.apdat_.clerkData_[j];
						if (cd.state_ == 2) {
							vector.AddElement (cd);
						}
					}
					for (int k = 0; k < vector.Size (); k++) {
						ClerkData cd = (ClerkData)vector.ElementAt (k);
						int rnd = game.GameUtil.Random (vector.Size ());
						if (rnd != k) {
							vector.SetElementAt (vector.ElementAt (rnd), k);
							vector.SetElementAt (cd, rnd);
						}
					}
					SubForm2.SetPolicyAllClerk (ip, vector, this.ary1);
					string prizeName = string.Empty;
					// A policy of -1 uses its own label, and any other value is looked up in
					// POLICYALL_NAME for event 146.
					if (ip == - 1) {
						prizeName = MyFormBase.LT ("全員得意");
					}
					else {
						prizeName = MyFormBase.LT (ClerkData.POLICYALL_NAME[ip]);
					}
					this.apdat_.ExecEvent (146, prizeName);
					// Pushes the result list (type 29) and then pops this form.
					this.Push (new SubForm (29));
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
			}
			else if (this.type_ == 29) {
				int viewNum = 5;
				int num = AppData.ClampMin (this.ary1.Size () - viewNum + 1, 0);
				if (num > 0) {
					if (this.canvas_.CheckKeyRepeat (131072)) {
						this.scrollValue_ = (this.scrollValue_ - 1 + num) % num;
					}
					if (this.canvas_.CheckKeyRepeat (524288)) {
						this.scrollValue_ = (this.scrollValue_ + 1) % num;
					}
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					return this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
			}
			else if (this.type_ == 30) {
				int num = this.ary1.Size ();
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				int viewNum = 5;
				if (this.scrollValue_ > this.select_) {
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + viewNum <= this.select_) {
					this.scrollValue_ = this.select_ - viewNum + 1;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.udat_.ReleaseClerkNew ();
					this.Pop ();
				}
			}
			else if (this.type_ == 31) {
				int num = this.ary1.Size ();
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				int viewNum = 5;
				if (this.scrollValue_ > this.select_) {
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + viewNum <= this.select_) {
					this.scrollValue_ = this.select_ - viewNum + 1;
				}
				if (this.canvas_.CheckKeyRepeat (65536)) {
					this.page_ = (this.page_ - 1 + 2) % 2;
				}
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.page_ = (this.page_ + 1) % 2;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					ItemData id = (ItemData)this.ary1.ElementAt (this.select_);
					ClerkData cd = this.clerkData_;
					// The clerk's base parameter 2 must reach NEED_KNOWLEDGE for the item's
					// needLv_; otherwise event 10 runs and the form stays open.
					if (cd.GetBaseParam (2) < ItemData.NEED_KNOWLEDGE[id.needLv_]) {
						this.apdat_.ExecEvent (10);
						return false;
					}
					// Only a different item is set. The form returned by event 86 is told to show
					// this clerk through humanCharaType_ 1 and its index.
					if (cd.craft_[0] != id.id_) {
						cd.SetCraft (id);
						SubForm newForm = this.apdat_.ExecEvent (86, id.name_);
						newForm.humanCharaType_ = 1;
						newForm.humanCharaIndex_ = cd.id_;
					}
					this.udat_.ReleaseItemDataNew ();
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.udat_.ReleaseItemDataNew ();
					this.Pop ();
				}
			}
			else if (this.type_ == 32) {
				int num = this.ary1.Size ();
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				int viewNum = 5;
				if (this.scrollValue_ > this.select_) {
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + viewNum <= this.select_) {
					this.scrollValue_ = this.select_ - viewNum + 1;
				}
				if (this.canvas_.CheckKeyRepeat (65536)) {
					this.page_ = (this.page_ - 1 + 4) % 4;
				}
				if (this.canvas_.CheckKeyRepeat (262144)) {
					this.page_ = (this.page_ + 1) % 4;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					ClerkData cd = (ClerkData)this.ary1.ElementAt (this.select_);
					SubForm newForm = new SubForm (33);
					newForm.clerkData_ = cd;
					this.Push (newForm);
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
			}
			else if (this.type_ == 33) {
				int num = this.ary1.Size ();
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				int num2 = 5;
				if (this.scrollValue_ > this.select_) {
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + num2 <= this.select_) {
					this.scrollValue_ = this.select_ - num2 + 1;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					int wkIp = ((JInteger)this.ary1.ElementAt (this.select_)).IntValue ();
					// Coaching costs 20 heart points. The check comes first, so a short balance
					// shows event 12 and nothing is subtracted.
					if (!this.udat_.ChPayHeartPoint (20)) {
						this.apdat_.ExecEvent (12);
						return false;
					}
					this.udat_.SubHeartPoint (20);
					SubForm newForm = new SubForm (34);
					newForm.clerkData_ = this.clerkData_;
					// The new form receives the chosen item in value1_. In this form, value1_ is
					// the 0/1 toggle switched by soft label 18.
					newForm.value1_ = wkIp;
					this.Push (newForm);
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (18)) {
					this.value1_ = 1 - this.value1_;
				}
			}
			else if (this.type_ == 34) {
				this.UpdateEffect ();
				int animeTime = COACH_ANIME_ALL[this.page_];
				if (this.page_ == 0 && this.frame_ >= animeTime) {
					this.page_ = 1;
					this.frame_ = 0;
					return false;
				}
				if (this.page_ == 1) {
					// The skill-level-up step is checked frame by frame over the span from frame_
					// to frame_ + 1, so skipping ahead below can hand it the whole skipped span
					// instead.
					this.ChCoachSkillLvUp (this.frame_, this.frame_ + 1);
				}
				if ((this.page_ == 1 && this.frame_ == COACH_ANIME_SKILLUP[0]) || (this.page_ == 2 && this.frame_ == COACH_ANIME_BPUP[0])) {
					this.apdat_.PlaySe (19);
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					if (this.page_ == 0) {
					}
					else if (this.page_ == 1) {
						// On page 1, the first confirm covers frames frame_ to animeTime in one
						// call and jumps to the end, and the next confirm moves on to page 2.
						// Confirming on page 0 does nothing.
						if (this.frame_ < animeTime) {
							this.ChCoachSkillLvUp (this.frame_, animeTime);
							this.frame_ = animeTime;
						}
						else {
							this.page_ = 2;
							this.frame_ = 0;
						}
					}
					else if (this.page_ == 2) {
						// On page 2, confirms jump first to 5 frames before COACH_ANIME_BPUP[2],
						// then to COACH_ANIME_BPUP[3], and the next one applies the results and
						// pops.
						if (this.frame_ < COACH_ANIME_BPUP[2] - 5) {
							this.frame_ = COACH_ANIME_BPUP[2] - 5;
						}
						else if (this.frame_ < COACH_ANIME_BPUP[3]) {
							this.frame_ = COACH_ANIME_BPUP[3];
						}
						else {
							int skillIp = this.value1_;
							ClerkData cd = this.clerkData_;
							// The results come from column 3 of the first element of ary1 (the
							// skill gain) and of each row in the first element of ary2 (one
							// base-parameter gain per row). The clerk also loses 20 condition,
							// passed through ClampMin with 0, and coachNum_ goes up by one.
							int[][] wkDat = (int[][])this.ary1.ElementAt (0);
							cd.AddSkill (skillIp, wkDat[0][3]);
							int[][] wkDat2 = (int[][])this.ary2.ElementAt (0);
							for (int n = 0; n < wkDat2.Length; n++) {
								cd.AddBaseParam (n, wkDat2[n][3]);
							}
							cd.condition_value_ = AppData.ClampMin (cd.condition_value_ - 20, 0);
							cd.condition_week_ = 0;
							cd.coachNum_++;
							this.apdat_.frmGame_.PlayMainBGM ();
							this.Pop ();
						}
					}
				}
			}
			else if (this.type_ == 35 || this.type_ == 36 || this.type_ == 37) {
				if (this.type_ == 36 && this.frame_ == 1) {
					this.apdat_.PlayJingle (7);
				}
				if (this.type_ == 35) {
					int num = 5;
					if (this.canvas_.CheckKeyRepeat (65536)) {
						this.value1_ = (this.value1_ - 1 + num) % num;
					}
					if (this.canvas_.CheckKeyRepeat (262144)) {
						this.value1_ = (this.value1_ + 1) % num;
					}
				}
				else if (this.type_ == 37) {
					// Type 37 moves over a 30-cell card, 6 cells per row. For example, cell 27
					// moved down gives (27 + 6) % 30 = 3.
					int num = 30;
					if (this.canvas_.CheckKeyRepeat (65536)) {
						this.value1_ = (this.value1_ - 1 + num) % num;
					}
					if (this.canvas_.CheckKeyRepeat (262144)) {
						this.value1_ = (this.value1_ + 1) % num;
					}
					if (this.canvas_.CheckKeyRepeat (131072)) {
						this.value1_ = (this.value1_ - 6 + num) % num;
					}
					if (this.canvas_.CheckKeyRepeat (524288)) {
						this.value1_ = (this.value1_ + 6) % num;
					}
					// The 1048576 repeat key toggles a move mode. The first press finds the prize
					// whose stamps[1] - 1 equals stamp_endCardNum_ * 30 + value1_ and enters mode
					// 1 only if one is found; the next press writes the current cell plus 1 into
					// that prize. For example, card 1 and cell 4 give 34, matching a stamps[1] of
					// 35.
					if (this.canvas_.CheckKeyRepeat (1048576)) {
						if (this.value2_ == 0) {
							this.value3_ = - 1;
							int wkNum = this.udat_.stamp_endCardNum_ * 30 + this.value1_;
							for (int n = 0; n < this.prizeList_.Size (); n++) {
								object[] datas = (object[])this.prizeList_.ElementAt (n);
								int[] stamps = (int[])datas[1];
								if (stamps[1] - 1 == wkNum) {
									this.value3_ = n;
									break;
								}
							}
							if (this.value3_ != - 1) {
								this.value2_ = 1;
							}
						}
						else {
							this.value2_ = 0;
							if (this.value3_ != - 1) {
								int wkNum = this.udat_.stamp_endCardNum_ * 30 + this.value1_;
								object[] datas = (object[])this.prizeList_.ElementAt (this.value3_);
								int[] stamps = (int[])datas[1];
								stamps[1] = wkNum + 1;
							}
						}
					}
					// Key 128 logs every prize's stamps[1] value.
					if (this.canvas_.CheckKeyRepeat (128)) {
						Log.Info ("■SubForm.java update() ｽﾀﾝﾌﾟﾅﾝﾊﾞｰの出力 -------------------------");
						for (int n = 0; n < this.prizeList_.Size (); n++) {
							object[] datas = (object[])this.prizeList_.ElementAt (n);
							int[] stamps = (int[])datas[1];
							Log.Info (string.Empty + stamps[1]);
						}
					}
				}
				// Confirm pops types 35 and 36, while type 37 stays open. On type 37, soft label 3
				// moves to the previous card instead of closing, and soft label 47 moves to the
				// next card.
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					if (this.type_ == 37) {
					}
					else {
						this.Pop ();
					}
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					if (this.type_ == 37) {
						this.udat_.stamp_endCardNum_--;
						return false;
					}
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (45)) {
					if (!this.apdat_.CheckAlreadyEvent (48)) {
						this.apdat_.ExecEvent (48);
					}
					this.Push (new SubForm (TYPE_STAMP_PRIZELIST));
					this.udat_.OffEventFlg (8);
				}
				else if (this.apdat_.IsPushSoftLabel (47)) {
					this.udat_.stamp_endCardNum_++;
				}
			}
			else if (this.type_ == 38) {
				int num = this.ary1.Size ();
				if (this.canvas_.CheckKeyRepeat (131072)) {
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat (524288)) {
					this.select_ = (this.select_ + 1) % num;
				}
				int viewNum = 5;
				if (this.scrollValue_ > this.select_) {
					this.scrollValue_ = this.select_;
				}
				if (this.scrollValue_ + viewNum <= this.select_) {
					this.scrollValue_ = this.select_ - viewNum + 1;
				}
				if (this.canvas_.CheckKeyPulse (1048576) || (Config.DEBUG_CMD && this.canvas_.CheckKeyState (64))) {
					Vector wkEndCards = this.prizeList_;
					int wkNum = this.value1_ + 1;
					// Every prize already on this card is removed first. The loop runs backwards
					// so that RemoveElementAt does not shift entries that have not been checked
					// yet.
					for (int n = wkEndCards.Size () - 1; n >= 0; n--) {
						object[] datas = (object[])wkEndCards.ElementAt (n);
						int[] stamps = (int[])datas[1];
						if (stamps[1] == wkNum) {
							wkEndCards.RemoveElementAt (n);
						}
					}
					int[] wkPrize = (int[])this.ary1.ElementAt (this.select_);
					// A prize id of -1 leaves the card empty. Any other id adds an entry with
					// fixed name strings and ints holding the card number at index 1, the entry's
					// second value at 2 and its id at 3.
					if (wkPrize[0] != - 1) {
						string[] n = new string[] {
							"temp_name",
							"temp_explain"
						};
						int[] ints = new int[] {
							0,
							0,
							wkPrize[1],
							wkPrize[0],
							0,
							0
						};
						ints[2] = wkPrize[1];
						ints[3] = wkPrize[0];
						ints[1] = wkNum;
						wkEndCards.AddElement (new object[] {
							n,
							ints
						});
					}
					this.Pop ();
				}
				else if (this.apdat_.IsPushSoftLabel (3)) {
					this.Pop ();
				}
			}
			else {
				// Every type not handled above is processed by Update2, and its result is
				// returned.
				return this.Update2 ();
			}
			return true;
		}
	}
}
