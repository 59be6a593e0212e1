/*
 * Prepares a SubForm for the screen kind held in type_, and is reached through Init. It resets the
 * frame counters and sets the two soft labels from the softLabels_ table. It then runs one branch
 * per type_, which either adds menu entries or fills the per-screen state (ary1, ary2, ary3,
 * buildList_, textLay_, select_, page_) that Draw and the input code read afterwards. Kinds with
 * no branch here go to Init2, and its result is returned. A few list screens that come out empty
 * push a one-button dialog instead and return what Pop returns, rather than true.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.common.cfg;
using java.lang;
using game;
using data;
using java.util;
using main;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		//----------------------------------------
		// _init
		//----------------------------------------
		public bool _init()
		{
			err_method = "init()";

			// 初期化
			base.Init();

			// udat_ is cached here because almost every branch below, and Draw as well, reads user
			// flags and lists through it.
			udat_ = game.UserData.GetInstance();

			// checkevent
			canvas_.DecideKeyState();

			// frame_ is reset on every Init, which matters to Update_clearPoint: it only accepts
			// the confirm key once frame_ has passed EFFECT_TIME.
			jingle_ = -1;

			frame_ = 0;

			// Each softLabels_ row is a {left, right} pair of indexes into AppData.softLabels_.
			// type_ has to be below 103, the table's length, or this throws. Type 2, for example,
			// yields 7 and 3.
			int leftLabel = softLabels_[type_][0];
			int rightLabel = softLabels_[type_][1];

			if (Config.TRIAL_VERSION)
			{
				// IsMenu covers types 2 to 9 and 19, so the inner test limits the trial swap of
				// the left label to the main menu and the setting menu.
				if (IsMenu())
				{
					if (type_ == 2 || type_ == 9)
					{
						leftLabel = 13;
					}
				}
			}

			SetSoftLabel(AppData.softLabels_[leftLabel], AppData.softLabels_[rightLabel], null, null);

			// メインメニュー
			if (type_ == 2)
			{
				menus_ = null;

				AddMenu(0, 1);
				AddMenu(6, 1);
				AddMenu(8, 1);

				AddMenu(1, 1);
				// Six entries are always added in this branch; entry 3 is a seventh that is left
				// out once event flag 8192 is set.
				if (!udat_.ChEventFlg(8192))
				{
					AddMenu(3, 1);
				}

				AddMenu(9, 1);
				AddMenu(10, 1);

				// These two user recalculations run every time the main menu is built, after its
				// entries are listed.
				udat_.SetIsExistBuildNew();
				udat_.SetPyramidCharmAndPPower();
			}
			// お店・スタッフメニュー
			else if (type_ == 3)
			{
				AddMenu(11, 1);

				// Entries 12, 13 and 14 each have their own unlock test, and entry 14 reads the
				// second flag set through ChEventFlg2.
				if (udat_.ChEventFlg(1))
				{
					AddMenu(12, 1);
				}

				if (udat_.ChEventFlg(16384))
				{
					AddMenu(13, 1);
				}

				if (udat_.ChEventFlg2(16))
				{
					AddMenu(14, 1);
				}
			}
			// checkpoint
			else if (type_ == 4)
			{
				AddMenu(21, 1);
				AddMenu(22, 1);
			}
			// customerinfo
			else if (type_ == 5)
			{
				// Before event flag 1 is set, this menu gets no entries at all.
				if (udat_.ChEventFlg(1))
				{
					AddMenu(17, 1);
					AddMenu(18, 1);
				}
			}
			// opening
			else if (type_ == 6)
			{
				AddMenu(23, 1);
				AddMenu(24, 1);
			}
			// statusmenu
			else if (type_ == 8)
			{
				AddMenu(25, 1);
				AddMenu(29, 1);
				AddMenu(32, 1);
				AddMenu(27, 1);

				AddMenu(26, 1);
				AddMenu(30, 1);
			}
			// settingmenu
			else if (type_ == 9)
			{
				AddMenu(33, 1);
				AddMenu(34, 1);
				AddMenu(35, 1);
				AddMenu(36, 1);
				if (Config.DEBUG)
				{
					AddMenu(37, 1);
				}
				else
				{
					AddMenu(37, 1);
				}
				AddMenu(41, 1);
			}
			// manual
			else if (type_ == 12)
			{
				textLay_ = new TextLayout(Jp(), true);

				// Jp() picks the layout: 152 wide with 12-point text, otherwise 182 wide with
				// 10-point text. Both use a 6-pixel line gap.
				textLay_.SetSize(Jp() ? 152 : 182, 124);
				textLay_.SetFontSize(Jp() ? 12 : 10);
				textLay_.SetLineSpace(6);
				textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
				// page_ must already be a valid index into manualTexts_ when Init runs.
				textLay_.SetText(apdat_.manualTexts_[page_]);

				textLay_.Flush();
			}
			// gameover
			else if (type_ == 13)
			{
				// Because the body is empty, InitDialog sets text_ to the title alone.
				InitDialog("ゲームセーブ中", string.Empty);
			}
			// ending
			else if (type_ == 16)
			{
				apdat_.PlayBgm(1);

				// The high score is read before SetClearPoint runs, so the ending screen shows the
				// value held before that call, beside udat_.clearPoint_.
				clearPoint_highScore = apdat_.GetHighScore();

				udat_.SetClearPoint();
			}
			// 開発者モード
			else if (type_ == 19)
			{
				AddMenu(38, 1);
				AddMenu(39, 1);
				AddMenu(40, 1);

				// This overrides the labels set at the top of the method, leaving the left label
				// empty.
				SetSoftLabel(string.Empty, AppData.softLabels_[3], null, null);
			}
			// 工事現場
			else if (type_ == 21)
			{
				// There are three pages, one per tenant category_, so every listed tenant's
				// category_ must be 0, 1 or 2 to index buildList_.
				buildList_ = new Vector[3];
				for (int i = 0; i < buildList_.Length; i++)
				{
					buildList_[i] = new Vector();
				}

				for (int i = 0; i < apdat_.tenantData_.Length; i++)
				{
					TenantData tenant = apdat_.tenantData_[i];

					// Tenants with flag bit 128, or with state_ 0, are left off every page.
					if (BitUtil.Check(tenant.flag_, 128))
					{
						continue;
					}

					if (tenant.state_ == 0)
					{
						continue;
					}

					int category = tenant.category_;

					buildList_[category].AddElement(new JInteger(tenant.id_));
				}

				// 地面を追加
				buildList_[0].InsertElementAt(new JInteger(-1), 1);

				// 移動用地面を追加
				if (UserData.ISACT_TENANTMOOVE)
				{
					// Page 0 gets ground (-1) at position 1, right after its first tenant, and,
					// when moving is enabled, movable ground (-2) at position 2. Draw names these
					// rows directly instead of looking them up as tenants.
					buildList_[0].InsertElementAt(new JInteger(-2), 2);
				}

				// 足りない場合全部埋める
				for (int i = 0; i < buildList_.Length; i++)
				{
					// The next three loops pad with -99, which Draw shows as "-" and never
					// explains as a tenant. An empty page first gets one -99 so it is not blank.
					if (buildList_[i].Size() == 0)
					{
						buildList_[i].AddElement(new JInteger(-99));
					}
				}

				// ２の倍数になってないやつは埋める
				for (int i = 0; i < buildList_.Length; i++)
				{
					// Draw lays rows out two to a line, so an odd count is made even: a page of 3
					// ids becomes 4.
					if (buildList_[i].Size() % 2 == 1)
					{
						buildList_[i].AddElement(new JInteger(-99));
					}
				}

				// ６ずつまで
				for (int i = 0; i < buildList_.Length; i++)
				{
					// Draw shows three lines of two at once, so each page is filled to at least 6.
					// The page of 4 above gains two more -99, and an empty page goes from 1 to 2
					// to 6.
					while (buildList_[i].Size() < 6)
					{
						buildList_[i].AddElement(new JInteger(-99));
					}
				}

				udat_.UpdateCapstoneSetableNum();
			}
			// 課題
			else if (type_ == 22)
			{
				// Draw marks the row equal to select_, so these two yes/no screens open with いいえ,
				// button 1, selected.
				select_ = 1;
			}
			// 顧客
			else if (type_ == 23)
			{
				select_ = 1;
			}
			// 顧客情報
			else if (type_ == 24)
			{
				CustomerData customer = customerData_;

				// The comment text comes from SubForm2. The 116×28 layout is drawn by Draw at (24,
				// 120), below the customer's stats.
				string comment = SubForm2.GetCustomerComment(customer);

				textLay_ = new TextLayout();

				textLay_.SetSize(116, 28);
				textLay_.SetSpeed(3000);
				textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
				textLay_.SetLineSpace(4);
				textLay_.SetText(comment);
			}
			// スタッフ一覧
			else if (type_ == 27)
			{
				// all clerk
				ary1 = new Vector();
				// ary1 holds the ids of employed clerks (state_ 2), followed by a -1 row that Draw
				// shows as 全員の方針.
				for (int i = 0; i < apdat_.clerkData_.Length; i++)
				{
					ClerkData clerk = apdat_.clerkData_[i];

					if (clerk.state_ == 2)
					{
						ary1.AddElement(new JInteger(clerk.id_));
					}
				}

				ary1.AddElement(new JInteger(-1));

				// A size of 1 means only the -1 row is there, so there is no clerk to list.
				if (ary1.Size() == 1)
				{
					Push(MakeDialog("従業員が存在しません"));

					return Pop();
				}

				// deposit
				ary2 = new Vector();

				// ary2 is the list of policies: the defaults, plus 3, 4, 6 and 7 as each event
				// flag unlocks them.
				for (int i = 0; i < ClerkData.POLICY_DEFAUT.Length; i++)
				{
					ary2.AddElement(new JInteger(ClerkData.POLICY_DEFAUT[i]));
				}

				if (udat_.ChEventFlg(32))
				{
					ary2.AddElement(new JInteger(3));
				}

				if (udat_.ChEventFlg(64))
				{
					ary2.AddElement(new JInteger(4));
				}

				if (udat_.ChEventFlg(256))
				{
					ary2.AddElement(new JInteger(6));
				}

				if (udat_.ChEventFlg(128))
				{
					ary2.AddElement(new JInteger(7));
				}

				// This is an exchange sort into ascending order. For each slot i, any later value
				// smaller than slot i is swapped in, so slot i ends as the minimum of the rest.
				// With {4, 3, 6}, i = 0 swaps in 3 to give {3, 4, 6}.
				for (int i = 0; i < ary2.Size() - 1; i++)
				{
					for (int j = ary2.Size() - 1; j > i; j--)
					{
						JInteger a = (JInteger) ary2.ElementAt(i);
						JInteger b = (JInteger) ary2.ElementAt(j);
						if (b.IntValue() < a.IntValue())
						{
							ary2.SetElementAt(b, i); ary2.SetElementAt(a, j);
						}
					}
				}

				// set clerk per policy
				ary3 = new Vector();

				// ary3 runs parallel to ary2: entry i is a Vector of the clerks whose policy_
				// equals ary2's entry i. Draw's page 2 shows its size beside the policy name.
				for (int i = 0; i < ary2.Size(); i++)
				{
					int policy = ((JInteger) ary2.ElementAt(i)).IntValue();

					Vector clerks = new Vector();

					for (int j = 0; j < ary1.Size(); j++)
					{
						// The -1 row is skipped because it is not an index into clerkData_.
						int clerkId = ((JInteger) ary1.ElementAt(j)).IntValue();

						// omote
						if (clerkId == -1)
						{
							continue;
						}

						ClerkData clerk = apdat_.clerkData_[clerkId];

						if (clerk.policy_ == policy)
						{
							clerks.AddElement(clerk);
						}
					}

					ary3.AddElement(clerks);
				}

				SetDispClerkList();
			}
			// 方針選択
			else if (type_ == 28 || type_ == 29)
			{
				// This builds the same policy list as type 27, but in ary1. Type 28 adds -1, which
				// the sort below moves to the front because it is the smallest value; Draw names
				// it 全員得意.
				ary1 = new Vector();

				for (int i = 0; i < ClerkData.POLICY_DEFAUT.Length; i++)
				{
					ary1.AddElement(new JInteger(ClerkData.POLICY_DEFAUT[i]));
				}

				if (udat_.ChEventFlg(32))
				{
					ary1.AddElement(new JInteger(3));
				}

				if (udat_.ChEventFlg(64))
				{
					ary1.AddElement(new JInteger(4));
				}

				if (udat_.ChEventFlg(256))
				{
					ary1.AddElement(new JInteger(6));
				}

				if (udat_.ChEventFlg(128))
				{
					ary1.AddElement(new JInteger(7));
				}

				if (type_ == 28)
				{
					ary1.AddElement(new JInteger(-1));
				}

				for (int i = 0; i < ary1.Size() - 1; i++)
				{
					for (int j = ary1.Size() - 1; j > i; j--)
					{
						JInteger a = (JInteger) ary1.ElementAt(i);
						JInteger b = (JInteger) ary1.ElementAt(j);
						if (b.IntValue() < a.IntValue())
						{
							ary1.SetElementAt(b, i); ary1.SetElementAt(a, j);
						}
					}
				}

				// set clerk per policy
				ary3 = new Vector();

				for (int i = 0; i < ary1.Size(); i++)
				{
					int policy = ((JInteger) ary1.ElementAt(i)).IntValue();

					Vector clerks = new Vector();

					for (int j = 0; j < apdat_.clerkData_.Length; j++)
					{
						ClerkData clerk = apdat_.clerkData_[j];

						// Here clerks are taken straight from clerkData_ rather than from a
						// prebuilt id list, using the same employed test.
						if (clerk.state_ == 2 && clerk.policy_ == policy)
						{
							clerks.AddElement(clerk);
						}
					}

					ary3.AddElement(clerks);
				}
			}
			// トレードスタッフ編成
			else if (type_ == 30)
			{
				ary1 = new Vector();

				for (int i = 0; i < apdat_.clerkData_.Length; i++)
				{
					ClerkData clerk = apdat_.clerkData_[i];

					if (clerk.state_ == 2)
					{
						ary1.AddElement(clerk);
					}
				}
			}
			// 製作
			else if (type_ == 31)
			{
				// ary1 holds the items with state_ 1 and type_ 0, ordered by sortNumber_ with the
				// same exchange sort.
				ary1 = new Vector();

				for (int i = 0; i < apdat_.itemData_.Length; i++)
				{
					ItemData item = apdat_.itemData_[i];

					if (item.state_ != 1)
					{
						continue;
					}

					if (item.type_ != 0)
					{
						continue;
					}

					ary1.AddElement(item);
				}

				for (int i = 0; i < ary1.Size() - 1; i++)
				{
					for (int j = ary1.Size() - 1; j > i; j--)
					{
						ItemData a = (ItemData) ary1.ElementAt(i);
						ItemData b = (ItemData) ary1.ElementAt(j);
						if (b.sortNumber_ < a.sortNumber_)
						{
							ary1.SetElementAt(b, i); ary1.SetElementAt(a, j);
						}
					}
				}

				// ary2 is parallel to ary1. For each item it holds the employed clerks without
				// flag bit 2 whose first craft_ slot is that item's id, and Draw's page 1 shows
				// these counts.
				ary2 = new Vector();

				for (int i = 0; i < ary1.Size(); i++)
				{
					ItemData item = (ItemData) ary1.ElementAt(i);

					Vector clerks = new Vector();

					for (int j = 0; j < apdat_.clerkData_.Length; j++)
					{
						ClerkData clerk = apdat_.clerkData_[j];

						if (BitUtil.Check(clerk.flag_, 2))
						{
							continue;
						}

						if (clerk.state_ != 2)
						{
							continue;
						}

						if (clerk.craft_[0] == item.id_)
						{
							clerks.AddElement(clerk);
						}
					}

					ary2.AddElement(clerks);
				}
			}
			// 訓練するスタッフの選択
			else if (type_ == 32)
			{
				// すべてのクラークからルール通りのクラークだけピックアップしていく
				ary1 = new Vector();

				for (int i = 0; i < apdat_.clerkData_.Length; i++)
				{
					ClerkData clerk = apdat_.clerkData_[i];

					if (clerk.state_ != 2)
					{
						continue;
					}

					ary1.AddElement(clerk);
				}
			}
			// 訓練する技能の選択
			else if (type_ == 33)
			{
				ary1 = new Vector();
				// Rows are skill indexes 0 to 3. Skill 2 is listed only after event flag 32 and
				// skill 3 only after flag 64, so the list has two to four rows.
				for (int i = 0; i < 4; i++)
				{
					// 接客
					if (i == 2)
					{
						if (!udat_.ChEventFlg(32))
						{
							continue;
						}
					}
					// 製作
					else if (i == 3)
					{
						if (!udat_.ChEventFlg(64))
						{
							continue;
						}
					}

					ary1.AddElement(new JInteger(i));
				}
			}
			// 訓練
			else if (type_ == 34)
			{
				// value1_ (the skill) and clerkData_ (the trainee) must both be set before Init.
				int skill = value1_;

				ClerkData clerk = clerkData_;

				int conditionId = clerk.GetConditionId();

				ary1 = new Vector();

				int[][] skillRows = JTool.MakeArray<int[][]>(2, 4);

				// base部分
				int gain = ClerkData.SKILLLV_UNIT[skill] * 2 * ClerkData.COACH_SKILL_UPPARSENT[conditionId] / 100;
				// The base gain is SKILLLV_UNIT[skill] × 2 × the condition's percentage / 100,
				// then jittered by spread, a tenth of the gain. With unit 50 at 100%, the gain is
				// 100, the spread 10, and Random(10) minus 5 is added.
				int spread = gain * 10 / 100;

				if (spread > 0)
				{
					gain += GameUtil.Random(spread) - spread / 2;

					if (gain < 0)
					{
						gain = 0;
					}
				}
				else
				{
					// Below a gain of 10 the spread is 0, so a jitter of Random(3) minus 1 is used
					// instead. Either way the gain never goes below 0.
					gain += GameUtil.Random(3) - 1;

					if (gain < 0)
					{
						gain = 0;
					}
				}

				int before = clerk.skill_[skill];
				// The new value is capped at SKILLVALUE_MAX[skill]. Row 0 of skillRows keeps {0,
				// before, after, diff} in raw points, and ChCoachSkillLvUp animates from [1] to
				// [2].
				int after = AppData.Clamp(before + gain, 0, ClerkData.SKILLVALUE_MAX[skill]);

				skillRows[0][0] = 0;
				skillRows[0][1] = before;
				skillRows[0][2] = after;
				skillRows[0][3] = after - before;

				skillRows[1][0] = 0;
				// Row 1 is the same change scaled by 20 / SKILLLV_UNIT. With unit 50, 120 → 220
				// becomes 48 → 88, a rise of 40.
				skillRows[1][1] = before * 20 / ClerkData.SKILLLV_UNIT[skill];
				skillRows[1][2] = after * 20 / ClerkData.SKILLLV_UNIT[skill];
				skillRows[1][3] = skillRows[1][2] - skillRows[1][1];

				ary1.AddElement(skillRows);

				// upvalue部分
				ary2 = new Vector();

				int[] upValues = new int[4];

				// upTotal is split over the four base parameters in proportion to the skill's
				// rates: a total of 20 with rates {1, 1, 2, 0} gives 5, 5, 10 and 0.
				int upTotal = ClerkData.COACH_BP_UVALUE[conditionId];

				float[] upRates = ClerkData.COACH_BP_UPRATE[skill];

				float rateSum = 0;

				for (int i = 0; i < upRates.Length; i++)
				{
					rateSum += upRates[i];
				}

				for (int i = 0; i < upValues.Length; i++)
				{
					upValues[i] = (int) (upTotal * upRates[i] / rateSum);

					// Each share gets a jitter of a tenth of itself, at least 2 wide, by mapping a
					// 0–99 roll onto −spread/2 … spread/2. The result is then floored at 0.
					spread = upValues[i] * 10 / 100;

					if (spread < 2)
					{
						spread = 2;
					}

					upValues[i] += GameUtil.RateConvert(GameUtil.Random(100), 0, 99, -spread / 2, spread / 2, true);

					upValues[i] = AppData.ClampMin(upValues[i], 0);
				}

				// GetUpValue gives two rows, read as the parameters before and after the rise.
				// paramRows turns them into {index, before, after, diff}, the same shape as
				// skillRows.
				int[][] baseParams = clerkData_.GetUpValue(upValues);

				int[][] paramRows = JTool.MakeArray<int[][]>(4, 4);

				for (int i = 0; i < paramRows.Length; i++)
				{
					paramRows[i][0] = i;
					paramRows[i][1] = baseParams[0][i];
					paramRows[i][2] = baseParams[1][i];
					paramRows[i][3] = baseParams[1][i] - baseParams[0][i];
				}

				ary2.AddElement(paramRows);

				apdat_.PlayBgm(2);

				// coach情報格納
				coachFukidashi_ = new int[COACH_FUKIDASHI.Length];
				// This stores one random line index per COACH_FUKIDASHI group. Draw shows group
				// 0's line on page 0 and group 1's line afterwards.
				for (int i = 0; i < coachFukidashi_.Length; i++)
				{
					coachFukidashi_[i] = GameUtil.Random(COACH_FUKIDASHI[i].Length);
				}
			}
			// スタンプ交換ページ
			else if (type_ == 35 || type_ == 36 || type_ == 37)
			{
				CreateStampPrizeListAry();
			}
			// トレード必要スキル
			else if (type_ == 38)
			{
				// skilltype, needskillvalue
				int[][] needSkills = new int[][] {new int[] {1, 10}, new int[] {4, 11}, new int[] {2, 0}, new int[] {2, 1}, new int[] {5, 3}, new int[] {- 1, 0}};

				// Each row is a {skill type, needed value} pair, and Draw prints both numbers of
				// each row.
				ary1 = new Vector();

				for (int i = 0; i < needSkills.Length; i++)
				{
					ary1.AddElement(needSkills[i]);
				}
			}
			//clerk check
			else if (type_ == 41)
			{
				SetDispClerkList();
			}
			// request
			else if (type_ == TYPE_STAMP_REQUEST)
			{
				RefreshRequestList();

				if (ary1.Size() == 0)
				{
					Push(MakeDialog("現在依頼はありません"));

					return Pop();
				}
			}
			// 依頼成果確認
			else if (type_ == 43)
			{
				RefreshRequestList();

				// The list opens on request_'s page when request_ is in the list; otherwise page_
				// keeps its value.
				int index = ary1.IndexOf(request_);
				if (index != -1)
				{
					page_ = index;
				}

				if (ary1.Size() == 0)
				{
					Push(MakeDialog("依頼が存在しません"));

					return Pop();
				}
			}
			// スタンプ景品リスト
			else if (type_ == TYPE_STAMP_PRIZELIST)
			{
				// スタンプ景品のアイテムリスト
				ary1 = new Vector();
				// ary1 is the very Vector held in prizeList_, not a copy. It is empty only when
				// there are no stamp prizes, since CreateStampPrizeListAry lists every prize for
				// two cards.
				CreateStampPrizeListAry(); ary1 = prizeList_;

				if (ary1.Size() == 0)
				{
					Push(MakeDialog("スタンプ景品が存在しません"));

					return Pop();
				}
			}
			// 海外視察
			else if (type_ == TYPE_BUSINESS_PROJECT)
			{
				RefreshBusinessList();
			}
			// 視察結果
			else if (type_ == TYPE_BUSINESS_TOUR)
			{
				ary1 = new Vector();

				// 視察相手
				CustomerData customer = customerData_;

				// This makes ten rows, all naming the same visiting customer.
				for (int i = 0; i < 10; i++)
				{
					ary1.AddElement(customer);
				}

				// クラークリスト用
				SetDispClerkList();
			}
			// 見本供与先選択
			else if (type_ == TYPE_BUSINESS_TRADE_CUSTOMERSELECT)
			{
				ary1 = new Vector();

				for (int i = 0; i < apdat_.customerData_.Length; i++)
				{
					CustomerData customer = apdat_.customerData_[i];

					if (customer.state_ == 2)
					{
						ary1.AddElement(customer);
					}
				}
			}
			// 見本供与人選択
			else if (type_ == TYPE_BUSINESS_TRADE_CLERK)
			{
				ary1 = new Vector();

				for (int i = 0; i < apdat_.clerkData_.Length; i++)
				{
					ClerkData clerk = apdat_.clerkData_[i];

					if (clerk.state_ != 2)
					{
						continue;
					}
					ary1.AddElement(clerk);
				}
			}
			// 見本供与アイテム選択
			else if (type_ == TYPE_BUSINESS_TRADE_ITEM)
			{
				ary1 = new Vector();

				// ary1 gets fresh JInteger copies of the trade list's item ids, so sorting ary1
				// leaves udat_.tradeItemData_ in its own order.
				for (int i = 0; i < udat_.tradeItemData_.Size(); i++)
				{
					int itemId = ((JInteger) udat_.tradeItemData_.ElementAt(i)).IntValue();

					ary1.AddElement(new JInteger(itemId));
				}

				// アイテム並び替え
				for (int i = 0; i < ary1.Size() - 1; i++)
				{
					for (int j = ary1.Size() - 1; j > i; j--)
					{
						// Ids are compared by their items' sortNumber_, and the swap writes new
						// JInteger objects into both slots.
						int itemIdA = ((JInteger) ary1.ElementAt(i)).IntValue();
						int itemIdB = ((JInteger) ary1.ElementAt(j)).IntValue();
						ItemData a = apdat_.itemData_[itemIdA];
						ItemData b = apdat_.itemData_[itemIdB];
						if (b.sortNumber_ < a.sortNumber_)
						{
							ary1.SetElementAt(new JInteger(itemIdB), i); ary1.SetElementAt(new JInteger(itemIdA), j);
						}
					}
				}

				// The -1 row at the end is the one Draw shows as 品物を追加.
				ary1.AddElement(new JInteger(-1));
			}

			// 見本供与アイテム選択追加可用
			else if (type_ == TYPE_BUSINESS_TRADE_ITEMADD)
			{
				// 使う予定のアイテム数を減らしていく
				for (int i = 0; i < apdat_.itemData_.Length; i++)
				{
					// haveNum_minusTrade starts at the count held and drops by one for each time
					// the item is listed in the trade, floored at 0. An item held twice and listed
					// 3 times gives 0, not −1.
					ItemData item = apdat_.itemData_[i];

					item.haveNum_minusTrade = item.haveNum_;
				}

				for (int i = 0; i < udat_.tradeItemData_.Size(); i++)
				{
					int itemId = ((JInteger) udat_.tradeItemData_.ElementAt(i)).IntValue();

					// omote
					if (itemId == -1)
					{
						continue;
					}

					ItemData item = apdat_.itemData_[itemId];

					item.haveNum_minusTrade = AppData.ClampMin(item.haveNum_minusTrade - 1, 0);
				}

				ary1 = new Vector();

				for (int i = 0; i < apdat_.itemData_.Length; i++)
				{
					ItemData item = apdat_.itemData_[i];

					// Only items with some count left after the trade's share are offered; they
					// are sorted by sortNumber_ below.
					if (item.haveNum_minusTrade <= 0)
					{
						continue;
					}

					ary1.AddElement(item);
				}

				for (int i = 0; i < ary1.Size() - 1; i++)
				{
					for (int j = ary1.Size() - 1; j > i; j--)
					{
						ItemData a = (ItemData) ary1.ElementAt(i);
						ItemData b = (ItemData) ary1.ElementAt(j);
						if (b.sortNumber_ < a.sortNumber_)
						{
							ary1.SetElementAt(b, i); ary1.SetElementAt(a, j);
						}
					}
				}

				// 足りない場合は表示しない
				if (ary1.Size() == 0)
				{
					Push(MakeDialog("追加できるアイテム\nがありません"));

					return Pop();
				}
			}
			// 貿易からの帰還
			else if (type_ == TYPE_BUSINESS_TRADE_RETURN)
			{
				apdat_.PlayBgm(3);
			}
			// 結果
			else if (type_ == TYPE_BUSINESS_TRADE_RESULT)
			{
				// 結果送信相手
				ary1 = new Vector();

				// ary1 copies the trade result rows, and Draw reads each one as an int[] reward.
				for (int i = 0; i < udat_.tradeResultData_.Size(); i++)
				{
					ary1.AddElement(udat_.tradeResultData_.ElementAt(i));
				}
			}
			else
			{
				// Every type_ not matched above goes through Init2, and its result is returned.
				return Init2();
			}

			return true;
		}

	}

}
