/*
 * Update3 runs one frame of the SubForm's current modal sequence, choosing the branch by type_.
 * The sequences include stamp-card animations, camera pans, full-moon and UFO scenes, pyramid
 * contest results, rank-up dialogs, yes/no prompts, customer appearances, a capstone picker and
 * short jingle scenes. Most branches share frame_ and page_: a press before a page's end frame
 * jumps frame_ forward, and a press after it moves to the next page or finishes. Returning Pop()'s
 * result ends the state, and falling through to false keeps it running. AddMenu appends a {menuId,
 * state} row to menus_, growing the array by one each call.
 */
namespace form {
	public partial class SubForm : MyFormBase {

		/**
		 * 更新処理を行います。
		 * @return この状態を終了する場合はtrueを返します。
		 */
		public bool Update3() {
			// A press before the last STAMPASSOCIATION_ANIME frame also pops, but that frame still
			// returns false; only reaching the end frame returns Pop()'s result.
			if( type_ == 39 ) {
				if( frame_ >= STAMPASSOCIATION_ANIME[STAMPASSOCIATION_ANIME.Length - 1] ) {
					return Pop();
				}
				else {
					if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
						Pop();
					}
				}
			}
			else if( type_ == 40 ) {
				//◆スタンプを押す
				if( frame_ == 1 && page_ == 0 ) {
					apdat_.PlayJingle( 7 );
				}
				UpdateEffect();
				// tmpf is the page's end frame that a press is measured against: 40 on pages 0 and
				// 1, and STAMP_TIME_ALL[2] on page 2.
				int tmpf = 40;
				if( page_ == 2 ) {
					tmpf = STAMP_TIME_ALL[2];
				}
				if( page_ == 2 ) {
					// ary1 holds the stamps drawn on the current card. At 30 the card is cleared
					// and value2_ counts the filled cards, so 30 * value2_ + ary1.Size() below is
					// the running stamp number.
					if( ary1.Size() >= 30 ) {
						ary1.RemoveAllElements();
						value2_++;
					}
					if( frame_ >= STAMP_TIME_ALL[0] ) {
						if( frame_ < STAMP_TIME_ALL[1] ) {
							// tmpi is the position inside one stamp cycle, whose length is
							// STAMP_TIME's last entry, counted from STAMP_TIME_ALL[0]. For
							// example, a start of 10, a length of 8 and frame 27 give 17 % 8 = 1.
							int tmpi = ( frame_ - STAMP_TIME_ALL[0] ) % STAMP_TIME[STAMP_TIME.Length - 1];
							// Once per cycle, at STAMP_TIME[3], the front id of ary2 moves to ary1
							// with a sound. ary2 must still hold an element here.
							if( tmpi == STAMP_TIME[3] ) {
								apdat_.PlaySe( 11 );
								int tmpid = ( (java.lang.JInteger)ary2.ElementAt( 0 ) ).IntValue();
								ary1.AddElement( new java.lang.JInteger( tmpid ) );
								ary2.RemoveElementAt( 0 );

								//景品？
								object[] o = null;
								// Each prizeList_ entry has an int array in slot 1: [1] is the
								// stamp number that wins it and [2] is the type passed to the
								// effect. Only the first match is used.
								int m = ary1.Size() + 30 * value2_;
								for( int i = 0; i < prizeList_.Size(); i++ ) {
									object[] oo = (object[])prizeList_.ElementAt( i );
									int[] oon = (int[])oo[1];
									if( oon[1] == m ) {
										o = oo;
										break;
									}
								}
								if( o != null ) {
									int[] oon = (int[])o[1];
									int type = oon[2];

									int x = 103;
									int y = 92;
									// Stamps sit on a 6-column grid 19 px apart, starting at
									// (103,92). The 8th stamp has index 7, so column 1 and row 1
									// give (122,111).
									int x2 = x + 19 * ( ( ary1.Size() - 1 ) % 6 );
									int y2 = y + 19 * ( ( ary1.Size() - 1 ) / 6 );

									AddEffectVStop( 21, x2, y2, 0, type );
									// Won prizes gather in ary3 and are only handed out when the
									// final press commits the page.
									ary3.AddElement( o );

									AddEffectAnime( 22, x2 + 10, y2 - 5, 10, 0 );
									apdat_.PlaySe( 19 );
								}
							}
							// On the last step of each cycle, frame_ also gains STAMP_TIME[0].
							// This moves where the next cycle starts and brings STAMP_TIME_ALL[1]
							// closer.
							if( tmpi == STAMP_TIME[STAMP_TIME.Length - 1] - 1 ) {
								frame_ += STAMP_TIME[0];
							}
						}
					}
				}

				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					// Before tmpf a press jumps to tmpf on pages 0 and 1 only. On page 2 an early
					// press does nothing, so the stamping animation always plays out.
					if( frame_ < tmpf ) {
						if( page_ == 0 ) {
							frame_ = tmpf;
						}
						if( page_ == 1 ) {
							frame_ = tmpf;
						}
					}
					else {
						if( frame_ >= tmpf ) {
							if( page_ == 0 || page_ == 1 ) {
								frame_ = 0;
								page_++;
							}
							else {
								if( page_ == 2 ) {
									//スタンプを押す
									for( int i = 0; i < request_.stampNum_; i++ ) {
										udat_.stamp_list_.AddElement( new java.lang.JInteger( request_.stampIcon_ ) );
										if( udat_.stamp_list_.Size() >= 30 ) {
											udat_.stamp_list_.RemoveAllElements();
											udat_.stamp_endCardNum_++;
											//現在進行形のスタンプラリーも終了とする
											udat_.SetCreateNewStampCard();
											if( !apdat_.CheckAlreadyEvent( 303 ) ) {
												apdat_.ExecEvent( 303, null, null );
											}
										}
									}
									// Each won prize becomes its own type 41 SubForm, pushed in
									// the order it was won, before this form pops.
									for( int i = 0; i < ary3.Size(); i++ ) {
										object[] o = (object[])ary3.ElementAt( i );
										SubForm subForm = new SubForm( 41 );
										subForm.stampPrizeData_ = o;
										Push( subForm );
									}
								}
								return Pop();
							}
						}
					}

				}
			}
			else if( type_ == TYPE_CAMERA_MOVE ) {
				// speed is the distance from the camera to cameraMovePos. RateConvert turns it
				// into this frame's step length, speed_result.
				formMan_.DrawAllForms();
				int[] xy = cameraMovePos;
				bririlin.unity.m3d4.util3d.Vector3D cp = game.Camera.pos;
				bririlin.unity.m3d4.util3d.Vector3D v = apdat_.camera.v;
				float speed = (float)java.lang.JMath.Sqrt( ( xy[0] - cp.x_ ) * ( xy[0] - cp.x_ ) + ( xy[1] - cp.y_ ) * ( xy[1] - cp.y_ ) );
				float speed_result = game.GameUtil.RateConvert( speed, 10, 150, 5, 26, true );
				// When the distance left is shorter than one step, pos and cursor_pos snap exactly
				// onto the target and the state ends, so the camera never overshoots.
				if( speed < speed_result ) {
					game.Camera.pos.x_ = xy[0];
					game.Camera.pos.y_ = xy[1];
					game.Camera.cursor_pos.x_ = xy[0];
					game.Camera.cursor_pos.y_ = xy[1];
					return Pop();
				}
				// v is the direction to the target scaled to speed_result. An offset of (30,40)
				// gives a distance of 50, so a step of 10 makes v = (6,8). v is the shared
				// apdat_.camera.v and is overwritten each frame.
				v.x_ = ( xy[0] - cp.x_ ) * speed_result / speed;
				v.y_ = ( xy[1] - cp.y_ ) * speed_result / speed;
				game.Camera.pos.Add( v );
				game.Camera.cursor_pos.Add( v );
				apdat_.frmGame_.SetAllDraw();
			}
			else if( type_ == TYPE_CAMERACURSOR_MOVE ) {
				formMan_.DrawAllForms();
				int[] xy = cameraMovePos;
				// Unlike the branch above, this one measures from cursor_pos and copies it into
				// pos every frame. It also resets cursorCnt_ and refreshes the camera rect each
				// time.
				bririlin.unity.m3d4.util3d.Vector3D cp = game.Camera.cursor_pos;
				bririlin.unity.m3d4.util3d.Vector3D v = apdat_.camera.v;
				float speed = (float)java.lang.JMath.Sqrt( ( xy[0] - cp.x_ ) * ( xy[0] - cp.x_ ) + ( xy[1] - cp.y_ ) * ( xy[1] - cp.y_ ) );
				float speed_result = game.GameUtil.RateConvert( speed, 10, 150, 5, 26, true );
				apdat_.camera.cursorCnt_ = 0;
				if( speed < speed_result ) {
					game.Camera.cursor_pos.x_ = xy[0];
					game.Camera.cursor_pos.y_ = xy[1];
					game.Camera.pos.Set( game.Camera.cursor_pos );
					apdat_.camera.SetCameraRect();
					// If a catch was pending on arrival, the camera switches to state 1, the flag
					// clears and the game form starts tracking focus.
					if( apdat_.camera.isCatching_ ) {
						apdat_.camera.ChangeState( 1 );
						apdat_.camera.isCatching_ = false;
						apdat_.frmGame_.trackingFocus_ = true;
					}
					return Pop();
				}
				v.x_ = ( xy[0] - cp.x_ ) * speed_result / speed;
				v.y_ = ( xy[1] - cp.y_ ) * speed_result / speed;
				game.Camera.cursor_pos.Add( v );
				game.Camera.pos.Set( game.Camera.cursor_pos );
				apdat_.camera.SetCameraRect();
				apdat_.frmGame_.SetAllDraw();
			}
			else if( type_ == TYPE_FULLMOON ) {
				if( frame_ == 1 && page_ == 1 ) {
					apdat_.PlayJingle( 7 );
				}
				int[] frames = null;
				// value1_ 0 plays two pages, FULLMOON_ANIME then FULLMOON_PYRAMIDCHARM, with the
				// jingle at the start of page 1. value1_ 1 plays the single FULLMOON_ANIME_UFO
				// page.
				if( value1_ == 0 ) {
					if( page_ == 0 ) {
						frames = FULLMOON_ANIME;
					}
					else if( page_ == 1 ) {
						frames = FULLMOON_PYRAMIDCHARM;
					}
				}
				else if( value1_ == 1 ) {
					frames = FULLMOON_ANIME_UFO;
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					if( value1_ == 0 ) {
						if( frame_ < frames[frames.Length - 1] ) {
							//ピラミッドチャーム渡すシーンの前にスキップした
							if( frame_ < PYRAMID_CHARMUP_ANIME[2] - 10 ) {
								frame_ = PYRAMID_CHARMUP_ANIME[2] - 10;
							}
							//チャーム渡すシーンの手前だった
							else if( frame_ < PYRAMID_CHARMUP_ANIME[3] ) {
								frame_ = PYRAMID_CHARMUP_ANIME[3];
							}
							//チャーム渡している途中だった
							else {
								frame_ = frames[frames.Length - 1];
							}
						}
						else if( frame_ >= frames[frames.Length - 1] ) {
							if( page_ == 0 ) {
								//満月は普通にスキップ
								page_ = 1;
								frame_ = 0;
							}
							else if( page_ == 1 ) {
								return Pop();
							}
						}
					}
					else if( value1_ == 1 ) {
						// The UFO version has no stages: one press jumps to the end and the next
						// press pops.
						if( frame_ < frames[frames.Length - 1] ) {
							frame_ = frames[frames.Length - 1];
						}
						else if( frame_ >= frames[frames.Length - 1] ) {
							return Pop();
						}
					}
				}
			}
			else if( type_ == TYPE_PYRAMID_CONTEST ) {
				formMan_.DrawAllForms();
				// Page 0 moves on by itself at PC_ALL[0], without a press, and returns false at
				// once so that frame does no key handling.
				if( page_ == 0 ) {
					int value3 = PC_ALL[page_];
					if( frame_ >= value3 ) {
						page_++;
						frame_ = 0;
						return false;
					}
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					// Each page ends 10 frames after PC_ALL[page_]. On pages 2–4 a press first
					// steps through PC_CYCLE3 marks [2], [3] and [5].
					int value3 = PC_ALL[page_] + 10;
					if( frame_ < value3 ) {
						if( page_ == 2 || page_ == 3 || page_ == 4 ) {
							if( frame_ < PC_CYCLE3[2] ) {
								frame_ = PC_CYCLE3[2];
							}
							else if( frame_ < PC_CYCLE3[3] ) {
								frame_ = PC_CYCLE3[3];
							}
							else if( frame_ < PC_CYCLE3[5] ) {
								frame_ = PC_CYCLE3[5];
							}
							else {
								frame_ = value3;
							}
						}
						else {
							frame_ = value3;
						}
					}
					else {
						// Results are applied only when the last PC_ALL page is confirmed. Every
						// other page just moves on.
						if( page_ >= PC_ALL.Length - 1 ) {
							int x = GetContestMedalId();
							// befx is taken from the stored best score before that score is
							// updated below, so it reflects the earlier best.
							int befx = GetContestMedalId( udat_.contestTopScore_ );
							// The event argument joins apdat_.save_.strs[0] and the user name with
							// a tab.
							string name = apdat_.save_.strs[0] + "\t" + udat_.GetUserName();
							//金か銀か銅かランクダウン
							if( x == 0 ) {
								if( !apdat_.CheckAlreadyEvent( 67 ) ) {
									apdat_.ExecEvent( 67, null, null );
								}
								else {
									apdat_.ExecEvent( 68, null, null );
								}
								udat_.OnEventFlg( 2097152 );
								if( !apdat_.CheckAlreadyEvent( 313 ) ) {
									apdat_.ExecEvent( 313, name, null );
								}
							}
							else if( x == 1 ) {
								apdat_.ExecEvent( 69, null, null );
								udat_.OnEventFlg( 4194304 );
								if( befx >= 1 && !apdat_.CheckAlreadyEvent( 312 ) ) {
									apdat_.ExecEvent( 312, name, null );
								}
							}
							else if( x == 2 ) {
								apdat_.ExecEvent( 70, null, null );
								udat_.OnEventFlg( 8388608 );
								if( befx >= 2 && !apdat_.CheckAlreadyEvent( 311 ) ) {
									apdat_.ExecEvent( 311, name, null );
								}
							}
							else {
								apdat_.ExecEvent( 71, null, null );
								udat_.OnEventFlg( 16777216 );
								if( befx == 3 && !apdat_.CheckAlreadyEvent( 310 ) ) {
									apdat_.ExecEvent( 310, name, null );
								}
							}
							// The sum of pyramidP_[11..13] replaces contestTopScore_ only if it is
							// higher. The three parts are always stored in contestScorePri_ as the
							// latest result.
							int tempScore = pyramidP_[11] + pyramidP_[12] + pyramidP_[13];
							if( udat_.contestTopScore_ < tempScore ) {
								udat_.contestTopScore_ = tempScore;
							}
							udat_.contestScorePri_[0] = pyramidP_[11];
							udat_.contestScorePri_[1] = pyramidP_[12];
							udat_.contestScorePri_[2] = pyramidP_[13];
							udat_.OnEventFlg( 33554432 );
							apdat_.frmGame_.PlayMainBGM();
							return Pop();
						}
						else {
							page_++;
							frame_ = 0;
						}
					}
				}
			}
			//スペースを知らせる
			else if( type_ == TYPE_INFORM_SPACE ) {
				bririlin.unity.util.Log.Info( "//---------- スペースを知らせる ----------", null );
				formMan_.DrawAllForms();
				udat_.UpdateTruck();
				apdat_.UpdateEffect();
				// The scene ends by itself at the last INFORM_SPACE_ANIME frame and clears the
				// new-space highlight. A press only skips once the second-to-last mark has been
				// reached.
				if( frame_ >= INFORM_SPACE_ANIME[INFORM_SPACE_ANIME.Length - 1] ) {
					apdat_.frmGame_.drawsNewSpaceRect_ = false;
					return Pop();
				}
				else if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					if( frame_ >= INFORM_SPACE_ANIME[INFORM_SPACE_ANIME.Length - 2] ) {
						frame_ = INFORM_SPACE_ANIME[INFORM_SPACE_ANIME.Length - 1];
					}
				}
			}
			else if( type_ == TYPE_PYRAMID_ASSOCIATION ) {
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					//特別賞達成した
					if( udat_.pyramidRank_ >= 6 ) {
						Pop();
						return false;
					}
					//決定済
					else if( isConfirm_ ) {
						//メニューへ
						return Pop();
					}
					else {
						if( select_ == 0 ) {
							//わざ習得
							if( udat_.ChRankUpTerm() ) {
								/**
								 * ０：登場 
								 * １：塔のアドバイス／満月とマップの話 
								 * ２：コンテスト 
								 * ３：スペースを知らせる 
								 * ４：スタンプラリー 
								 * ５：便利屋さん
								 */
								//基本ランク付け
								if( udat_.pyramidRank_ == 0 ) {
									apdat_.ExecEvent( 88, null, null );
									udat_.OnEventFlg2( 16 );
									udat_.OnEventFlg2( 32 );
									apdat_.AddPopupMessage( 23, null );
								}
								else if( udat_.pyramidRank_ == 1 ) {
									apdat_.ExecEvent( 89, null, null );
									apdat_.ExecEvent( 90, udat_.GetUserName(), null );
									udat_.OnEventFlg( 16384 );
									udat_.OnEventFlg( 32768 );
									apdat_.AddPopupMessage( 23, null );
									udat_.OnEventFlg( 64 );
									udat_.OnEventFlg( 1024 );
									apdat_.AddPopupMessage( 13, data.ClerkData.SKILL_NAME[3] );
								}
								else if( udat_.pyramidRank_ == 2 ) {
									apdat_.ExecEvent( 91, null, null );
									SubForm subForm = new SubForm( TYPE_GET_OBJ_FROM_AWARD );
									subForm.getObjType_ = 2;
									subForm.getObjValue_ = data.TenantData.tenantData_elevator.id_;
									apdat_.Push( subForm );
									apdat_.ExecEvent( 154, null, null );
								}
								else if( udat_.pyramidRank_ == 3 ) {
									apdat_.ExecEvent( 92, null, null );
									SubForm subForm = new SubForm( TYPE_GET_OBJ_FROM_AWARD );
									subForm.getObjType_ = 2;
									subForm.getObjValue_ = data.TenantData.tenantData_magicCarpet.id_;
									apdat_.Push( subForm );
									apdat_.ExecEvent( 155, null, null );
								}
								else if( udat_.pyramidRank_ == 4 ) {
									apdat_.ExecEvent( 93, null, null );
								}
								else if( udat_.pyramidRank_ == 5 ) {
									//景品渡す
									apdat_.ExecEvent( 94, null, null );
									SubForm subForm = new SubForm( TYPE_GET_OBJ_FROM_AWARD );
									subForm.getObjType_ = 2;
									subForm.getObjValue_ = data.TenantData.tenantData_sphinx.id_;
									apdat_.Push( subForm );

									apdat_.ExecEvent( 156, null, null );
								}
								// Menus are removed before the rank rises. Event 162 is then
								// checked against the new rank.
								apdat_.RemoveAllMenuForms();
								udat_.AddPyramidRank();

								// This tests the rank as AddPyramidRank left it, so the step that
								// reaches rank 1–5 runs event 162.
								if( udat_.pyramidRank_ >= 1 && udat_.pyramidRank_ <= 5 ) {
									apdat_.ExecEvent( 162, null, null );
								}
							}
							else {
								// When the condition is not met, ranks 0–4 run events 95–99 with
								// chRankUpTermDataAry[0] as text.
								if( udat_.pyramidRank_ == 0 ) {
									//依頼あり
									apdat_.ExecEvent( 95, game.UserData.chRankUpTermDataAry[0] + string.Empty, null );
								}
								else if( udat_.pyramidRank_ == 1 ) {
									//依頼あり
									apdat_.ExecEvent( 96, game.UserData.chRankUpTermDataAry[0] + string.Empty, null );
								}
								else if( udat_.pyramidRank_ == 2 ) {
									//依頼あり
									apdat_.ExecEvent( 97, game.UserData.chRankUpTermDataAry[0] + string.Empty, null );
								}
								else if( udat_.pyramidRank_ == 3 ) {
									//依頼あり
									apdat_.ExecEvent( 98, game.UserData.chRankUpTermDataAry[0] + string.Empty, null );
								}
								else if( udat_.pyramidRank_ == 4 ) {
									//依頼あり
									apdat_.ExecEvent( 99, game.UserData.chRankUpTermDataAry[0] + string.Empty, null );
								}
								else if( udat_.pyramidRank_ == 5 ) {
									//依頼あり
									int c = 3;
									// The medal name uses the flags set by contest outcomes 1 and
									// 2 above: c is 1 or 2 if one of them is set, otherwise 3.
									if( udat_.ChEventFlg( 4194304 ) ) {
										c = 1;
									}
									else if( udat_.ChEventFlg( 8388608 ) ) {
										c = 2;
									}
									apdat_.ExecEvent( 100, CONTEST_MEDAL_NAME[c], null );
								}
							}
						}
						// Every press here pops, whether or not a rank was gained, and the frame
						// returns false.
						Pop();
					}
				}
				else if( apdat_.IsPushSoftLabel( 3 ) ) {
					Pop();
				}
			}
			else if( type_ == TYPE_CUSTOMER_AP_PY ) {
				//はい・いいえ
				int max = 2;
				if( canvas_.CheckKeyRepeat( 65536 ) ) {
					// Selection wraps by modulo: from 0 the previous key gives (0 - 1 + 2) % 2 =
					// 1.
					select_ = ( select_ - 1 + max ) % max;
				}
				if( canvas_.CheckKeyRepeat( 262144 ) ) {
					select_ = ( select_ + 1 ) % max;
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					// Only choice 0 sets the flags, runs event 83 and clears menus. Either choice
					// closes the prompt.
					if( select_ == 0 ) {
						//アイテム取る
						//このフェーズはUIポイントランク上げないからこんなふうに■☆
						udat_.OnEventFlg( 8192 );
						apdat_.ExecEvent( 83, null, null );
						udat_.OnEventFlg( 32 );
						udat_.OnEventFlg( 512 );
						udat_.OnEventFlg( 2048 );
						apdat_.AddPopupMessage( 13, data.ClerkData.ACT_NAME[2] );
						apdat_.RemoveAllMenuForms();
					}
					Pop();
				}
				else if( apdat_.IsPushSoftLabel( 3 ) ) {
					Pop();
				}
			}
			else if( type_ == TYPE_CUSTOMER_AP_APPLY || type_ == TYPE_CUSTOMER_AP_COUNTRY ) {
				if( frame_ == 1 ) {
					//音楽＆お客さん全員ためく
					apdat_.PlayJingle( 7 );
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					// Presses are ignored until the last MANYHUMAN_ANIME frame.
					if( frame_ >= MANYHUMAN_ANIME[MANYHUMAN_ANIME.Length - 1] ) {
						// APPLY puts country 0 into state 1 and each customer in its
						// firstAppearData_ into state 2. COUNTRY instead puts every CustomerData
						// in ary1 into state 2.
						if( type_ == TYPE_CUSTOMER_AP_APPLY ) {
							udat_.OnEventFlg( 8192 );
							udat_.OnEventFlg( 32 );
							udat_.OnEventFlg( 512 );
							apdat_.AddPopupMessage( 13, data.ClerkData.ACT_NAME[2] );
							data.CountryData tmpcoun = apdat_.countryData_[0];
							tmpcoun.ChangeState( 1 );
							for( int i = 0; i < tmpcoun.firstAppearData_.Length; i++ ) {
								int id = tmpcoun.firstAppearData_[i];
								apdat_.customerData_[id].ChangeState( 2 );
							}
						}
						else if( type_ == TYPE_CUSTOMER_AP_COUNTRY || type_ == TYPE_CUSTOMER_AP_HEART ) {
							for( int i = 0; i < ary1.Size(); i++ ) {
								data.CustomerData cpData = (data.CustomerData)ary1.ElementAt( i );
								cpData.ChangeState( 2 );
							}
						}
						Pop();
					}
				}
			}
			else if( type_ == TYPE_CUSTOMER_AP_HEART ) {
				// There are two pages, each ending at CUSTOMER_APHEART_ALL[page_]. A sound plays
				// on frame 1 of page 1.
				int endFrame = CUSTOMER_APHEART_ALL[page_];

				if( page_ == 1 && frame_ == 1 ) {
					apdat_.PlaySe( 13 );
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					if( frame_ < endFrame ) {
						if( page_ == 0 ) {
							frame_ = endFrame;
						}
						else if( page_ == 1 ) {
							frame_ = endFrame;
						}
					}
					else {
						if( frame_ >= endFrame ) {
							if( page_ == 0 ) {
								frame_ = 0;
								page_++;
							}
							else {
								return Pop();
							}
						}
					}
				}
			}
			else if( type_ == TYPE_CAPSTONE_LIST ) {
				// select_ wraps over the ary1 entries.
				int max = ary1.Size();
				if( canvas_.CheckKeyRepeat( 131072 ) ) {
					select_ = ( select_ - 1 + max ) % max;
				}
				if( canvas_.CheckKeyRepeat( 524288 ) ) {
					select_ = ( select_ + 1 ) % max;
				}
				int viewMax = 5;
				// scrollValue_ keeps select_ inside a 5-row window. For example, select_ 7 with
				// scroll 2 moves the scroll to 3.
				if( scrollValue_ > select_ ) {
					scrollValue_ = select_;
				}
				if( scrollValue_ + viewMax <= select_ ) {
					scrollValue_ = select_ - viewMax + 1;
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					// Each entry is {id, count}, and only a count above 0 starts placement. This
					// branch enters build mode on the game form and does not pop.
					int[] idNumAry = (int[])ary1.ElementAt( select_ );
					if( idNumAry[1] > 0 ) {
						data.TenantData.ChangeTBMode( 13 );
						udat_.capStoneSelectId_ = idNumAry[0];
						data.TenantData.tenantBuildId = data.TenantData.tenantData_capStone.id_;
						data.TenantData.tenantBuildInversion = 0;
						apdat_.frmGame_.ChangeState( 1 );
						formMan_.ChangeCurrentForm( apdat_.frmGame_, false );
						apdat_.frmGame_.SetBuildTenantRect( data.TenantData.tenantData_capStone );
						// flg starts true when event 133 has already run. Otherwise flg becomes
						// true only if some mapchip has flg_build_, and event 133 runs if none
						// does.
						bool flg = true;
						if( !apdat_.CheckAlreadyEvent( 133 ) ) {
							flg = false;
							for( int i = 0; i < apdat_.mapchip_.Length; i++ ) {
								for( int j = 0; j < apdat_.mapchip_[i].Length; j++ ) {
									game.Mapchip mp = apdat_.mapchip_[i][j];
									if( mp.flg_build_ ) {
										flg = true;
										break;
									}
								}
							}
							if( !flg ) {
								//もう出した
								apdat_.ExecEvent( 133, null, null );
							}
						}
						// Event 61 runs at most once, and only when flg is true.
						if( flg && !apdat_.CheckAlreadyEvent( 61 ) ) {
							apdat_.ExecEvent( 61, null, null );
						}
					}
				}
				else if( apdat_.IsPushSoftLabel( 3 ) ) {
					Pop();
				}
			}
			else if( type_ == TYPE_MUMMY_CHANGE_CLERK ) {
				int endFrame = MUMMYCLERK_ANIME_ALL[page_];
				//戻り値を使い回しているので気をつける…嫌だけどこうすることしか
				if( page_ == 0 && frame_ >= endFrame ) {
					frame_ = 0;
					page_++;
					return false;
				}
				if( page_ == 1 && frame_ == 1 ) {
					apdat_.PlayJingle( 7 );
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					if( frame_ < endFrame ) {
						if( page_ == 0 ) {
							frame_ = endFrame;
						}
						else if( page_ == 1 ) {
							frame_ = endFrame;
						}
					}
					else {
						if( frame_ >= endFrame ) {
							if( page_ == 0 ) {
								frame_ = 0;
								page_++;
							}
							else {
								return Pop();
							}
						}
					}
				}
			}
			else if( type_ == TYPE_CAMEL_GET ) {
				if( frame_ == 1 ) {
					apdat_.PlayJingle( 7 );
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					// This scene uses a fixed end frame of 40: the first press jumps there and the
					// next one pops.
					if( frame_ < 40 ) {
						frame_ = 40;
					}
					else {
						if( frame_ >= 40 ) {
							return Pop();
						}
					}
				}
			}
			else if( type_ == TYPE_UFO || type_ == TYPE_UFO_FALL ) {
				int[] frames = null;
				if( type_ == TYPE_UFO ) {
					frames = FULLMOON_ANIME_UFO;
					// The sound plays once, exactly 5 frames after FULLMOON_ANIME_UFO[4].
					int tmpi = ( frame_ - FULLMOON_ANIME_UFO[4] - 5 );
					if( tmpi == 0 ) {
						apdat_.PlaySe( 19 );
					}
				}
				else if( type_ == TYPE_UFO_FALL ) {
					frames = FULLMOON_ANIME_UFO_FALL;
				}
				if( canvas_.CheckKeyPulse( 1048576 ) || ( bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState( 64 ) ) ) {
					if( frame_ >= frames[frames.Length - 1] ) {
						// TYPE_UFO grants item value1_ with a popup. Both types resume the main
						// BGM, and only UFO_FALL runs event 164.
						if( type_ == TYPE_UFO ) {
							data.ItemData ii = apdat_.itemData_[value1_];
							ii.AddItem();
							apdat_.AddPopupMessage( 15, ii.name_ );
						}
						apdat_.frmGame_.PlayMainBGM();
						if( type_ == TYPE_UFO_FALL ) {
							apdat_.ExecEvent( 164, null, null );
						}
						return Pop();
					}
				}
			}
			// Reaching here keeps the current state for another frame.
			return false;
		}

		/**
		 * メニューを追加します。
		 * @param menuId 
		 */
		private void AddMenu( int menuId, int state ) {
			// A null menus_ is treated as empty. Rows are copied into an array one longer and the
			// new row is appended last, so insertion order is kept.
			if( menus_ == null ) {
				menus_ = new int[0][];
			}
			int[][] temp = new int[menus_.Length + 1][];
			if( menus_.Length > 0 ) {
				java.lang.JSystem.Arraycopy( menus_, 0, temp, 0, menus_.Length );
			}
			temp[temp.Length - 1] = new int[] { menuId, state };
			menus_ = temp;
		}
	}
}
