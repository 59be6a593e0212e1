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

			udat_ = game.UserData.GetInstance();

			// checkevent
			canvas_.DecideKeyState();

			jingle_ = -1;

			frame_ = 0;

			int j1 = softLabels_[type_][0];
			int j2 = softLabels_[type_][1];

			if (Config.TRIAL_VERSION)
			{
				if (IsMenu())
				{
					if (type_ == 2 || type_ == 9)
					{
						j1 = 13;
					}
				}
			}

			SetSoftLabel(AppData.softLabels_[j1], AppData.softLabels_[j2], null, null);

			// kendou構成
			if (type_ == 2)
			{
				menus_ = null;

				AddMenu(0, 1);
				AddMenu(6, 1);
				AddMenu(8, 1);

				AddMenu(1, 1);
				if (!udat_.ChEventFlg(8192))
				{
					AddMenu(3, 1);
				}

				AddMenu(9, 1);
				AddMenu(10, 1);

				udat_.SetIsExistBuildNew();
				udat_.SetPyramidCharmAndPPower();
			}
			// tenant onmenu構成
			else if (type_ == 3)
			{
				AddMenu(11, 1);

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

				textLay_.SetSize(Jp() ? 152 : 182, 124);
				textLay_.SetFontSize(Jp() ? 12 : 10);
				textLay_.SetLineSpace(6);
				textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
				textLay_.SetText(apdat_.manualTexts_[page_]);

				textLay_.Flush();
			}
			// gameover
			else if (type_ == 13)
			{
				InitDialog("ゲームセーブ中", string.Empty);
			}
			// ending
			else if (type_ == 16)
			{
				apdat_.PlayBgm(1);

				clearPoint_highScore = apdat_.GetHighScore();

				udat_.SetClearPoint();
			}
			// 開発者モード
			else if (type_ == 19)
			{
				AddMenu(38, 1);
				AddMenu(39, 1);
				AddMenu(40, 1);

				SetSoftLabel(string.Empty, AppData.softLabels_[3], null, null);
			}
			// 工事現場
			else if (type_ == 21)
			{
				buildList_ = new Vector[3];
				for (int j5 = 0; j5 < buildList_.Length; j5++)
				{
					buildList_[j5] = new Vector();
				}

				for (int j16 = 0; j16 < apdat_.tenantData_.Length; j16++)
				{
					TenantData j17 = apdat_.tenantData_[j16];

					if (BitUtil.Check(j17.flag_, 128))
					{
						continue;
					}

					if (j17.state_ == 0)
					{
						continue;
					}

					int j18 = j17.category_;

					buildList_[j18].AddElement(new JInteger(j17.id_));
				}

				// 地面を追加
				buildList_[0].InsertElementAt(new JInteger(-1), 1);

				// 移動用地面を追加
				if (UserData.ISACT_TENANTMOOVE)
				{
					buildList_[0].InsertElementAt(new JInteger(-2), 2);
				}

				// 足りない場合全部埋める
				for (int j19 = 0; j19 < buildList_.Length; j19++)
				{
					if (buildList_[j19].Size() == 0)
					{
						buildList_[j19].AddElement(new JInteger(-99));
					}
				}

				// ２の倍数になってないやつは埋める
				for (int j20 = 0; j20 < buildList_.Length; j20++)
				{
					if (buildList_[j20].Size() % 2 == 1)
					{
						buildList_[j20].AddElement(new JInteger(-99));
					}
				}

				// ６ずつまで
				for (int j21 = 0; j21 < buildList_.Length; j21++)
				{
					while (buildList_[j21].Size() < 6)
					{
						buildList_[j21].AddElement(new JInteger(-99));
					}
				}

				udat_.UpdateCapstoneSetableNum();
			}
			// 課題
			else if (type_ == 22)
			{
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
				CustomerData j5 = customerData_;

				string j18 = SubForm2.GetCustomerComment(j5);

				textLay_ = new TextLayout();

				textLay_.SetSize(116, 28);
				textLay_.SetSpeed(3000);
				textLay_.SetColor(Graphics.GetColorOfRGB(37, 35, 54));
				textLay_.SetLineSpace(4);
				textLay_.SetText(j18);
			}
			// スタッフトレードオン
			else if (type_ == 27)
			{
				// all clerk
				ary1 = new Vector();
				for (int j5 = 0; j5 < apdat_.clerkData_.Length; j5++)
				{
					ClerkData j17 = apdat_.clerkData_[j5];

					if (j17.state_ == 2)
					{
						ary1.AddElement(new JInteger(j17.id_));
					}
				}

				ary1.AddElement(new JInteger(-1));

				if (ary1.Size() == 1)
				{
					Push(MakeDialog("従業員が存在しません"));

					return Pop();
				}

				// deposit
				ary2 = new Vector();

				for (int j16 = 0; j16 < ClerkData.POLICY_DEFAUT.Length; j16++)
				{
					ary2.AddElement(new JInteger(ClerkData.POLICY_DEFAUT[j16]));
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

				for (int j18 = 0; j18 < ary2.Size() - 1; j18++)
				{
					for (int j23 = ary2.Size() - 1; j23 > j18; j23--)
					{
						JInteger j24 = (JInteger) ary2.ElementAt(j18);
						JInteger j25 = (JInteger) ary2.ElementAt(j23);
						if (j25.IntValue() < j24.IntValue())
						{
							ary2.SetElementAt(j25, j18); ary2.SetElementAt(j24, j23);
						}
					}
				}

				// set clerk per policy
				ary3 = new Vector();

				for (int j24 = 0; j24 < ary2.Size(); j24++)
				{
					int j25 = ((JInteger) ary2.ElementAt(j24)).IntValue();

					Vector j27 = new Vector();

					for (int j32 = 0; j32 < ary1.Size(); j32++)
					{
						int j33 = ((JInteger) ary1.ElementAt(j32)).IntValue();

						// omote
						if (j33 == -1)
						{
							continue;
						}

						ClerkData j34 = apdat_.clerkData_[j33];

						if (j34.policy_ == j25)
						{
							j27.AddElement(j34);
						}
					}

					ary3.AddElement(j27);
				}

				SetDispClerkList();
			}
			// スタッフトレードルール
			else if (type_ == 28 || type_ == 29)
			{
				ary1 = new Vector();

				for (int j5 = 0; j5 < ClerkData.POLICY_DEFAUT.Length; j5++)
				{
					ary1.AddElement(new JInteger(ClerkData.POLICY_DEFAUT[j5]));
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

				for (int j16 = 0; j16 < ary1.Size() - 1; j16++)
				{
					for (int j18 = ary1.Size() - 1; j18 > j16; j18--)
					{
						JInteger j19 = (JInteger) ary1.ElementAt(j16);
						JInteger j20 = (JInteger) ary1.ElementAt(j18);
						if (j20.IntValue() < j19.IntValue())
						{
							ary1.SetElementAt(j20, j16); ary1.SetElementAt(j19, j18);
						}
					}
				}

				// set clerk per policy
				ary3 = new Vector();

				for (int j19 = 0; j19 < ary1.Size(); j19++)
				{
					int j20 = ((JInteger) ary1.ElementAt(j19)).IntValue();

					Vector j24 = new Vector();

					for (int j25 = 0; j25 < apdat_.clerkData_.Length; j25++)
					{
						ClerkData j27 = apdat_.clerkData_[j25];

						if (j27.state_ == 2 && j27.policy_ == j20)
						{
							j24.AddElement(j27);
						}
					}

					ary3.AddElement(j24);
				}
			}
			// トレードスタッフ編成
			else if (type_ == 30)
			{
				ary1 = new Vector();

				for (int j5 = 0; j5 < apdat_.clerkData_.Length; j5++)
				{
					ClerkData j17 = apdat_.clerkData_[j5];

					if (j17.state_ == 2)
					{
						ary1.AddElement(j17);
					}
				}
			}
			// 技術者団体
			else if (type_ == 31)
			{
				ary1 = new Vector();

				for (int j5 = 0; j5 < apdat_.itemData_.Length; j5++)
				{
					ItemData j17 = apdat_.itemData_[j5];

					if (j17.state_ != 1)
					{
						continue;
					}

					if (j17.type_ != 0)
					{
						continue;
					}

					ary1.AddElement(j17);
				}

				for (int j16 = 0; j16 < ary1.Size() - 1; j16++)
				{
					for (int j18 = ary1.Size() - 1; j18 > j16; j18--)
					{
						ItemData j19 = (ItemData) ary1.ElementAt(j16);
						ItemData j20 = (ItemData) ary1.ElementAt(j18);
						if (j20.sortNumber_ < j19.sortNumber_)
						{
							ary1.SetElementAt(j20, j16); ary1.SetElementAt(j19, j18);
						}
					}
				}

				ary2 = new Vector();

				for (int j19 = 0; j19 < ary1.Size(); j19++)
				{
					ItemData j20 = (ItemData) ary1.ElementAt(j19);

					Vector j24 = new Vector();

					for (int j25 = 0; j25 < apdat_.clerkData_.Length; j25++)
					{
						ClerkData j27 = apdat_.clerkData_[j25];

						if (BitUtil.Check(j27.flag_, 2))
						{
							continue;
						}

						if (j27.state_ != 2)
						{
							continue;
						}

						if (j27.craft_[0] == j20.id_)
						{
							j24.AddElement(j27);
						}
					}

					ary2.AddElement(j24);
				}
			}
			// 座席会社
			else if (type_ == 32)
			{
				// すべてのクラークからルール通りのクラークだけピックアップしていく
				ary1 = new Vector();

				for (int j5 = 0; j5 < apdat_.clerkData_.Length; j5++)
				{
					ClerkData j17 = apdat_.clerkData_[j5];

					if (j17.state_ != 2)
					{
						continue;
					}

					ary1.AddElement(j17);
				}
			}
			// set浮浪者法人
			else if (type_ == 33)
			{
				ary1 = new Vector();
				for (int j5 = 0; j5 < 4; j5++)
				{
					// ピラミッドチャーム
					if (j5 == 2)
					{
						if (!udat_.ChEventFlg(32))
						{
							continue;
						}
					}
					// 座席部屋
					else if (j5 == 3)
					{
						if (!udat_.ChEventFlg(64))
						{
							continue;
						}
					}

					ary1.AddElement(new JInteger(j5));
				}
			}
			// 座席訓練
			else if (type_ == 34)
			{
				int j5 = value1_;

				ClerkData j16 = clerkData_;

				int j17 = j16.GetConditionId();

				ary1 = new Vector();

				int[][] j30 = JTool.MakeArray<int[][]>(2, 4);

				// base部分
				int j18 = ClerkData.SKILLLV_UNIT[j5] * 2 * ClerkData.COACH_SKILL_UPPARSENT[j17] / 100;
				int j19 = j18 * 10 / 100;

				if (j19 > 0)
				{
					j18 += GameUtil.Random(j19) - j19 / 2;

					if (j18 < 0)
					{
						j18 = 0;
					}
				}
				else
				{
					j18 += GameUtil.Random(3) - 1;

					if (j18 < 0)
					{
						j18 = 0;
					}
				}

				int j20 = j16.skill_[j5];
				int j24 = AppData.Clamp(j20 + j18, 0, ClerkData.SKILLVALUE_MAX[j5]);

				j30[0][0] = 0;
				j30[0][1] = j20;
				j30[0][2] = j24;
				j30[0][3] = j24 - j20;

				j30[1][0] = 0;
				j30[1][1] = j20 * 20 / ClerkData.SKILLLV_UNIT[j5];
				j30[1][2] = j24 * 20 / ClerkData.SKILLLV_UNIT[j5];
				j30[1][3] = j30[1][2] - j30[1][1];

				ary1.AddElement(j30);

				// upvalue部分
				ary2 = new Vector();

				int[] j25 = new int[4];

				int j32 = ClerkData.COACH_BP_UVALUE[j17];

				float[] j33 = ClerkData.COACH_BP_UPRATE[j5];

				float j34 = 0;

				for (int j35 = 0; j35 < j33.Length; j35++)
				{
					j34 += j33[j35];
				}

				for (int j35 = 0; j35 < j25.Length; j35++)
				{
					j25[j35] = (int) (j32 * j33[j35] / j34);

					j19 = j25[j35] * 10 / 100;

					if (j19 < 2)
					{
						j19 = 2;
					}

					j25[j35] += GameUtil.RateConvert(GameUtil.Random(100), 0, 99, -j19 / 2, j19 / 2, true);

					j25[j35] = AppData.ClampMin(j25[j35], 0);
				}

				int[][] j26 = clerkData_.GetUpValue(j25);

				int[][] j27 = JTool.MakeArray<int[][]>(4, 4);

				for (int j28 = 0; j28 < j27.Length; j28++)
				{
					j27[j28][0] = j28;
					j27[j28][1] = j26[0][j28];
					j27[j28][2] = j26[1][j28];
					j27[j28][3] = j26[1][j28] - j26[0][j28];
				}

				ary2.AddElement(j27);

				apdat_.PlayBgm(2);

				// coach情報格納
				coachFukidashi_ = new int[COACH_FUKIDASHI.Length];
				for (int j29 = 0; j29 < coachFukidashi_.Length; j29++)
				{
					coachFukidashi_[j29] = GameUtil.Random(COACH_FUKIDASHI[j29].Length);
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
				int[][] j5 = new int[][] {new int[] {1, 10}, new int[] {4, 11}, new int[] {2, 0}, new int[] {2, 1}, new int[] {5, 3}, new int[] {- 1, 0}};

				ary1 = new Vector();

				for (int j16 = 0; j16 < j5.Length; j16++)
				{
					ary1.AddElement(j5[j16]);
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

				int j5 = ary1.IndexOf(request_);
				if (j5 != -1)
				{
					page_ = j5;
				}

				if (ary1.Size() == 0)
				{
					Push(MakeDialog("依頼が存在しません"));

					return Pop();
				}
			}
			// スタンプ釣り用リスト
			else if (type_ == TYPE_STAMP_PRIZELIST)
			{
				// スタンプ釣り用アイテムリスト
				ary1 = new Vector();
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
				CustomerData j5 = customerData_;

				for (int j16 = 0; j16 < 10; j16++)
				{
					ary1.AddElement(j5);
				}

				// クラークリスト用
				SetDispClerkList();
			}
			// 見本供与先選択
			else if (type_ == TYPE_BUSINESS_TRADE_CUSTOMERSELECT)
			{
				ary1 = new Vector();

				for (int j5 = 0; j5 < apdat_.customerData_.Length; j5++)
				{
					CustomerData j16 = apdat_.customerData_[j5];

					if (j16.state_ == 2)
					{
						ary1.AddElement(j16);
					}
				}
			}
			// 見本供与人選択
			else if (type_ == TYPE_BUSINESS_TRADE_CLERK)
			{
				ary1 = new Vector();

				for (int j5 = 0; j5 < apdat_.clerkData_.Length; j5++)
				{
					ClerkData j16 = apdat_.clerkData_[j5];

					if (j16.state_ != 2)
					{
						continue;
					}
					ary1.AddElement(j16);
				}
			}
			// 見本供与アイテム選択
			else if (type_ == TYPE_BUSINESS_TRADE_ITEM)
			{
				ary1 = new Vector();

				for (int j5 = 0; j5 < udat_.tradeItemData_.Size(); j5++)
				{
					int j16 = ((JInteger) udat_.tradeItemData_.ElementAt(j5)).IntValue();

					ary1.AddElement(new JInteger(j16));
				}

				// アイテム並び替え
				for (int j16 = 0; j16 < ary1.Size() - 1; j16++)
				{
					for (int j17 = ary1.Size() - 1; j17 > j16; j17--)
					{
						int j18 = ((JInteger) ary1.ElementAt(j16)).IntValue();
						int j19 = ((JInteger) ary1.ElementAt(j17)).IntValue();
						ItemData j20 = apdat_.itemData_[j18];
						ItemData j24 = apdat_.itemData_[j19];
						if (j24.sortNumber_ < j20.sortNumber_)
						{
							ary1.SetElementAt(new JInteger(j19), j16); ary1.SetElementAt(new JInteger(j18), j17);
						}
					}
				}

				ary1.AddElement(new JInteger(-1));
			}

			// 見本供与アイテム選択追加可用
			else if (type_ == TYPE_BUSINESS_TRADE_ITEMADD)
			{
				// 使う予定のアイテム数を減らしていく
				for (int j5 = 0; j5 < apdat_.itemData_.Length; j5++)
				{
					ItemData j16 = apdat_.itemData_[j5];

					j16.haveNum_minusTrade = j16.haveNum_;
				}

				for (int j5 = 0; j5 < udat_.tradeItemData_.Size(); j5++)
				{
					int j16 = ((JInteger) udat_.tradeItemData_.ElementAt(j5)).IntValue();

					// omote
					if (j16 == -1)
					{
						continue;
					}

					ItemData j17 = apdat_.itemData_[j16];

					j17.haveNum_minusTrade = AppData.ClampMin(j17.haveNum_minusTrade - 1, 0);
				}

				ary1 = new Vector();

				for (int j5 = 0; j5 < apdat_.itemData_.Length; j5++)
				{
					ItemData j16 = apdat_.itemData_[j5];

					if (j16.haveNum_minusTrade <= 0)
					{
						continue;
					}

					ary1.AddElement(j16);
				}

				for (int j16 = 0; j16 < ary1.Size() - 1; j16++)
				{
					for (int j17 = ary1.Size() - 1; j17 > j16; j17--)
					{
						ItemData j18 = (ItemData) ary1.ElementAt(j16);
						ItemData j19 = (ItemData) ary1.ElementAt(j17);
						if (j19.sortNumber_ < j18.sortNumber_)
						{
							ary1.SetElementAt(j19, j16); ary1.SetElementAt(j18, j17);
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
			// かえろ
			else if (type_ == TYPE_BUSINESS_TRADE_RETURN)
			{
				apdat_.PlayBgm(3);
			}
			// 結果
			else if (type_ == TYPE_BUSINESS_TRADE_RESULT)
			{
				// 結果送信相手
				ary1 = new Vector();

				for (int j5 = 0; j5 < udat_.tradeResultData_.Size(); j5++)
				{
					ary1.AddElement(udat_.tradeResultData_.ElementAt(j5));
				}
			}
			else
			{
				return Init2();
			}

			return true;
		}

	}

}
