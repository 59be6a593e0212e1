/*
 * Draws one event dialog for the sub form, choosing its layout from type_. The layouts are a
 * pyramid-association application or rank-up, a pyramid-opening yes/no prompt, customers arriving,
 * a new customer shown with orbiting hearts, a capstone list, a mummy revealing a clerk, a camel
 * gift, and a UFO visit that either drops an item or crashes. Each branch draws the window and box
 * through apdat_, then places sprites by comparing frame_ (and frame2_ for the mummy smoke)
 * against timing tables. It then reveals text through a growing clip rectangle and, once the
 * animation's last frame is reached, shows the bottom cursor. The method reads fields such as
 * page_, select_, scrollValue_, ary1, udat_, customerData_ and countryData_ without assigning any
 * of them, so the caller has to advance frame_ and page_ between draws.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.graph;
using surface;
using data;
using main;
using game;
 
namespace form
{
	public partial class SubForm : MyFormBase 
	{
		///<summary>pyramidevent</summary>
		private void _draw3(Graphics g)
		{
			// a, b, c and d are scratch coordinates reused by every branch, and value stays 0 for
			// each DrawWindow call.
			int a, b, c, d, value = 0;

			d = b = a = value;
			c = value;
			
			
			// Fetched once so the heart and UFO branches can measure message widths and centre a
			// line that mixes text with icons.
			Font font = g.GetFont(null);
			

			


			if(type_ == TYPE_PYRAMID_ASSOCIATION)
			{
				string title = string.Empty;
				// Rank 0 gets the first title and every higher rank gets the second, so one dialog
				// serves both joining and ranking up.
				if(udat_.pyramidRank_ == 0)  title = "加盟申請";
				else  title = "ﾗﾝｸｱｯﾌﾟ申請";

				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, value, title);
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				b = 67;
				g.DrawImage(apdat_.resEvent_.img[14], 30, b);
				
				
				a = 77;
				b = 73;
				g.DrawImage(apdat_.resEvent_.img[16], a, b);
				
				
				d = 99;
				a = 80;
				b = 102;
				g.DrawImage(apdat_.resEvent_.img[22], a, b);
				
				
				a = 120;
				b = 76;
				Draw_topEventLogMsg(g, "ピラミッド協会", a, b);
				
				
				// Stars appear only from rank 1 on; ClampMax caps rank-1 at 5, so rank 3 passes 2
				// and rank 8 passes 5.
				if(udat_.pyramidRank_ >= 1)  
				{
					int stackArrayNum = AppData.ClampMax( udat_.pyramidRank_ - 1, 5);
					Draw_star(g, a, b+30, stackArrayNum, 5, 2);
				}
				
				
				
				// Two sprites share the baseline y=144, one at x=54 and one at x=186, framing the
				// text area.
				c = 54;
				d = 144;
				apdat_.DrawSeb(g, c, d, apdat_.resCom_.seb[5], apdat_.resCom_.img[126], 0);
				
				c = 186;
				apdat_.DrawSeb(g, c, d, apdat_.resCom_.seb[10], apdat_.resCom_.img[175], 1);
				
				
				b = 152;
				g.SetColor(SC_WINDOW_BLACK);
				
				// The first text line sits at 158 and the second 17 pixels lower, at 175.
				d = b+6;
				// RANKUPTERM_STR_L2 and the L1 tables are indexed directly by pyramidRank_, so
				// each needs an entry for every reachable rank, including 6.
				g.DrawString2( LF("10, , +1"), game.UserData.RANKUPTERM_STR_L2[udat_.pyramidRank_], 120, d, 2 );
				if(Jp())  g.DrawString2( game.UserData.RANKUPTERM_STR_L1[udat_.pyramidRank_], 120, d + 12+5, 2 );
				else
				{
					int n = udat_.pyramidRank_;
					// When Jp() is false, the second line joins a header and a term, and the term
					// is filled with CHRANKUPTERM_DATA[n][1] for the current rank.
					g.DrawString2( LF("10, , +1"), LT(game.UserData.RANKUPTERM_HEADER_STR_L1_EN[n])+" "+LT(game.UserData.RANKUPTERM_STR_L1_EN[n], game.UserData.CHRANKUPTERM_DATA[n][1]), 120, d + 12+5, 2 );
				}
				
				b = 192;
				// At rank 6, or when isConfirm_ is set, the acknowledge button is drawn and touch
				// 2 is registered; otherwise the apply button is drawn with no AddTouch call here.
				if(udat_.pyramidRank_ == 6 || isConfirm_)
				{
					Draw_btmMsg(g, "了解", 120, b, true, true, 0);
					surface.GameView.AddTouch(2);
				}
				else Draw_btmMsg(g, "申請する", 120, b, true, true, 0);
			}
			else if(type_ == TYPE_CUSTOMER_AP_PY)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, value, "ﾋﾟﾗﾐｯﾄﾞOPEN!");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				
				b = 67;
				g.DrawImage(apdat_.resEvent_.img[14], 30, b);
				
				
				a = 77;
				b = 73;
				g.DrawImage(apdat_.resEvent_.img[16], a, b);
				
				
				d = 99;
				a = 80;
				b = 102;
				g.DrawImage(apdat_.resEvent_.img[22], a, b);
				
				
				a = 120;
				b = 76;
				Draw_topEventLogMsg(g, "ピラミッド協会", a, b);
				
				c = 54;
				d = 144;
				apdat_.DrawSeb(g, c, d, apdat_.resCom_.seb[5], apdat_.resCom_.img[126], 0);
				
				c = 186;
				apdat_.DrawSeb(g, c, d, apdat_.resCom_.seb[10], apdat_.resCom_.img[175], 1);
				
				
				b = 152;
				g.SetColor(SC_WINDOW_BLACK);
				
				d = b+6;
				g.DrawString2( "ピラミッドをオープンして", 120, d, 2 );
				d += 17;
				g.DrawString2( "お客さんを迎え入れます", 120, d, 2 );
				d += 17;
				
				b = 192;
				int xx = 40;
				// The buttons sit at x 80 and 160 (120±40), and select_ decides which gets the
				// highlight flags; any select_ other than 0 or 1 draws neither button.
				if(select_ == 0)
				{
					Draw_btmMsg(g, "はい", 120-xx, b, true, true, 0);
					Draw_btmMsg(g, "いいえ", 120+xx, b, false, false, 1);
				}
				else if(select_ == 1)
				{
					Draw_btmMsg(g, "はい", 120-xx, b, false, false, 0);
					Draw_btmMsg(g, "いいえ", 120+xx, b, true, true, 1);
				}
			}
			else if(type_ == TYPE_CUSTOMER_AP_APPLY || type_ == TYPE_CUSTOMER_AP_COUNTRY)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, value, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				b = 67;
				g.DrawImage(apdat_.resEvent_.img[9], 30, b);
				
				
				
				b = 159;
				int ix;
				int v2 = 144;
				int px = 220;
				int py = 120;
				int ihei = 16;
				
				// Clips walkers to the 180x80 picture so they can enter from off the image; the
				// PopClip after the loop must stay paired with this call.
				g.ClipRect(30, 67, 180, 80);
				for(int j=0; j<ary1.Size(); j++)
				{
					// Each walker moves from x=220 to x=120 over frames 0..MANYHUMAN_ANIME[0],
					// then shifts right by 16 per index so the group trails; at the end, j=2
					// stands at 152.
					ix = GameUtil.RateConvert(frame_, 0, MANYHUMAN_ANIME[0], px, py, true );
					ix += j * ihei;
					
					// In this branch ary1 holds CustomerData, while the capstone branch reads
					// int[] from it, so its contents must match type_.
					data.CustomerData cudata = (data.CustomerData)ary1.ElementAt(j);
					// Cycles 0..3 and changes every 4 frames; frame 13 gives (13%16)/4 = 3.
					int animaL = (frame_ % 16) / 4;

					UserData.SetDispPlayerData(0, cudata.imgId_, animaL, 2, frame_, 1);
					UserData.DrawDispPlayer(g, ix, v2, animaL);
				}
				g.PopClip();
				
				// The speech bubble appears only after the first walk phase has ended.
				if(frame_ >= MANYHUMAN_ANIME[0])
				{
					apdat_.Draw_fukidashi(g, "楽しみ", py, v2-40 );
				}
				
				
				b = 176;
				
				
				// The clip height grows from 0 to 48 (54 when Jp() is false) between frames 5 and
				// 40, uncovering the text from y=158 downward.
				int h2 = GameUtil.RateConvert(frame_, 5,40, 0,Jp() ? 48 : 54, true);
				g.ClipRect(0, b-18, 240, h2);


				if(type_ == TYPE_CUSTOMER_AP_APPLY)
				{
					bool shorttext = true;
					// For en-US the lines are reordered: the third string moves to the top at b-18
					// and the first two shift down 18.
					if(bririlin.unity.util.Language.GetLanguageCode() == "en-US")  shorttext = false;
					
					
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("ピラミッド協会に", 120, shorttext ? b-18 : b, 2);
					g.DrawString("加盟したことにより", 120, shorttext ? b : b+18, 2);
					g.DrawString("お客さんが来店し始めます!!", 120, shorttext ? b+18 : b-18, 2);
				}
				else if(type_ == TYPE_CUSTOMER_AP_COUNTRY)
				{
					data.CountryData cd = countryData_;
					bool shorttext = true;
					if(bririlin.unity.util.Language.GetLanguageCode() == "en-US")  shorttext = false;

					g.SetColor(SC_WINDOW_BLACK);
					// shorttext swaps the two lines: the country line is on top at b-8 normally,
					// and below at b+10 for en-US.
					g.DrawString( LT("<0>から", cd.name_), 120, shorttext ? b-8 : b+10, 2);
					g.DrawString("お客さんが来店し始めます!!", 120, shorttext ? b+8 : b-10, 2);
				}
				
				
				g.PopClip();
				
				// The cursor waits for the last MANYHUMAN_ANIME entry and is given the frames
				// elapsed since then.
				if(frame_ >= MANYHUMAN_ANIME[MANYHUMAN_ANIME.Length-1])
				{
					Draw_btmCursor(g, frame_ - MANYHUMAN_ANIME[MANYHUMAN_ANIME.Length-1] );
				}
				
				surface.GameView.AddTouch(2);
				
			}
			




			else if(type_ == TYPE_CUSTOMER_AP_HEART)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, value, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				
				data.CustomerData cudata = customerData_;
				data.CountryData cd = countryData_;
				

				
				
				// cx and cxstart are the two radii of the heart ring; page 0 eases the ring from
				// 28 down to 5, and page 1 eases it back out.
				float cx = 28;
				float cxstart = 5;
				
				
				// Ring rotation in degrees: page 0 turns from 100 to 210.
				int rotateStart = 100;
				int rotateEnd = 210;

				
				
				b = 67;
				g.DrawImage(apdat_.resEvent_.img[9], 30, b);

				a = 77;
				b = 73;
				g.DrawImage(apdat_.resEvent_.img[16], a, b);

				
				c = 120;
				d = 120;
				bool spChange = false;
				if(page_ == 0)
				{
					// Repeats the page-0 easing only to detect the end of the shrink; once the
					// radius drops below 10 (cxstart+5), the other sprite is drawn in the centre.
					int hop1 = CUSTOMER_APHEART_ANIME1[1]-CUSTOMER_APHEART_ANIME1[0];
					int hop2 = frame_-CUSTOMER_APHEART_ANIME1[0];
					float aa = Graph.Easing(cx, cxstart, hop1, hop2, 100);
					if(aa < cxstart+5)  spChange = true;
				}
				
				if(page_ == 0)
				{
					if(spChange == true)  apdat_.DrawSeb(g, c, d, apdat_.resEvent_.seb[19], apdat_.resEvent_.img[62]);
					else  apdat_.DrawSeb(g, c, d, apdat_.resCom_.seb[64], apdat_.resCom_.img[288], 1);
				}
				else
				{
					// Page 1 replaces the centre sprite with the arriving customer.
					UserData.SetDispPlayerData(0, cudata.imgId_, 0, 2, frame_, 1);
					UserData.DrawDispPlayer(g, c-2, d, 0);
				}
				
				
				
				bool partsDraw = false;
				if(page_ == 0 && frame_ >= CUSTOMER_APHEART_ANIME1[0])  partsDraw = true;
				if(page_ == 1)  partsDraw = true;
				if(partsDraw == true)
				{
					int hop1 = 0;
					int hop2 = 0;
					float cz = 0;
					int czrt = 0;
					int dis = 60;
					int xx = 0;
					// While shrinking, the radius eases 28→5, the angle goes 100→210 and the
					// sprite frame xx goes 0→5; after the phase ends the final values are held.
					if(page_ == 0 && frame_ >= CUSTOMER_APHEART_ANIME1[0] && frame_ < CUSTOMER_APHEART_ANIME1[1])
					{
						hop1 = CUSTOMER_APHEART_ANIME1[1]-CUSTOMER_APHEART_ANIME1[0];
						hop2 = frame_-CUSTOMER_APHEART_ANIME1[0];
						cz = Graph.Easing(cx, cxstart, hop1, hop2, 100);
						czrt = rotateStart + GameUtil.RateConvert(hop2, 0,hop1, 0,rotateEnd-rotateStart, true );
						czrt %= 360;
						xx = GameUtil.RateConvert(hop2, 0,hop1, 0,5, true );
					}
					else if(page_ == 0 && frame_ >= CUSTOMER_APHEART_ANIME1[1])
					{
						cz = cxstart;
						czrt = rotateEnd;
						xx = 5;
					}
					else if(page_ == 1)
					{
						// Page 1 measures time from frame_ directly, using the length of the
						// ANIME1[2]..[3] span.
						hop1 = CUSTOMER_APHEART_ANIME1[3]-CUSTOMER_APHEART_ANIME1[2];
						hop2 = frame_;
						cz = Graph.Easing(cxstart, cx, hop1, hop2, 80);
						// Before hop1 the angle turns back from 210 toward 100; after hop1 it
						// continues from 100 by up to -88 (80% of the 110-degree span).
						if(hop2 >= hop1)  czrt = rotateStart + GameUtil.RateConvert(hop2-hop1, 0,hop1, 0,-(rotateEnd-rotateStart)*8/10, false );
						else  czrt = rotateEnd + GameUtil.RateConvert(hop2, 0,hop1, 0,-(rotateEnd-rotateStart), false );
						czrt %= 360;
						xx = GameUtil.RateConvert(hop2, 0,hop1, 5, 0, true );
					}


					
					int cy = 120;
					int cy2 = 96;
					
					for(int k=0; k<6; k++)
					{
						// The six sprites are 60 degrees apart around (120,96); the y term
						// subtracts the sine so larger angles move up on screen.
						int rt = (czrt + (dis*k)) % 360;
						c = cy + (int)(cz * GameUtil.Cos(rt));
						d = cy2 - (int)(cz * GameUtil.Sin(rt));
						
						apdat_.DrawSeb(g, c, d, apdat_.resEvent_.seb[18], apdat_.resEvent_.img[61], xx);
					}
				}
				
				
				
				data.CustomerData cudata2 = null;
				// Shows the customer before this one by id: id_ 5 shows customerData_[4], and id_
				// 0 falls back to customerData_[1].
				if(cudata.id_-1 >= 0)
					cudata2 = apdat_.customerData_[cudata.id_-1];
				else
					cudata2 = apdat_.customerData_[1];
				
				c = 179;
				d = 144;
				int dev = 1;
				int animation = 0;
				if(page_ == 0)  animation = 0;
				else  animation = 1;
				UserData.SetDispPlayerData(dev, cudata2.imgId_, animation, 2, frame_, 1);
				UserData.DrawDispPlayer(g, c, d, animation);

				
					// Draws list entries 1 then 0 at x 65 and 47, so dispClerkList_ must hold at
					// least two clerks.
					for(int j=1; j >= 0; j--)
					{
						data.ClerkData cldata = (data.ClerkData)dispClerkList_.ElementAt(j);
						c = 47 + 18*j;
						d = 143;
						int sex = 1;
						if(page_ == 0)
						{
							dev = 0;
							animation = 0;
						}
						else
						{
							dev = 6;
							
							// On page 1, four phases of Human.CONFET frames each: phase 0 uses the
							// idle pose (dev 0, animation 0), and phases 1..3 become animations
							// 4..6 because sex is always 1 here.
							animation = (frame_ % (Human.CONFET * 4))/Human.CONFET;
							
							if(animation == 0)
							{
								dev = 0;
								animation = 0;
							}
							else
							{
								animation--;
								if(sex == 1)  animation += 4;
							}
						}
						UserData.SetDispPlayerData(dev, cldata.imgId_, animation, sex, frame_, 0);
						UserData.DrawDispPlayer(g, c, d, animation);
					}




				b = 176;
				
				
				bool lastDraw = false;
				// Only page 1 reveals its text through a growing clip; page 0 text is drawn in
				// full at once.
				if(page_ == 1)  lastDraw = true;
				
				if(lastDraw == true)
				{
					int h2 = GameUtil.RateConvert(frame_, 5,40, 0,Jp() ? 48 : 53, true);
					g.ClipRect(0, b-18, 240, h2);
				}
				

				if(page_ == 0)
				{
					g.SetColor(SC_WINDOW_BLACK);
					if(bririlin.unity.util.Language.GetLanguageCode() != "en-US")
					{
						String msg = LT("<0>の", cd.name_);
						// The line width is the text width plus 36 for the icon and spacing; the
						// message starts at the left edge, the icon sits 32 pixels inside the
						// right edge, and "が" is anchored at the right edge.
						int dmsgw = font.StringWidth(msg) + 4 + 16 + 4 + 12;
						g.DrawString(msg, 120-dmsgw/2, b-8, 1);
						Draw_icon(g, 120+dmsgw/2-32, b-8-2, 12, 0);
						g.DrawString("が", 120+dmsgw/2, b-8, 4);
						g.DrawString("たくさん集まったことにより…", 120, b+8, 2);
					}
					else
					{
						// en-US stacks three lines dmsgh+6 pixels apart, starting at b-18.
						int cb1 = b-18;
						int dmsgh = g.GetFont(null).GetHeight();
						g.DrawString(LT("<0>の"), 120, cb1, 2);
						g.DrawString("が", 120, cb1+dmsgh+6, 2);
						Draw_icon(g, 122, cb1+dmsgh+6-1, 12, 0);
						g.DrawString( StringUtil.Replace(LT("たくさん集まったことにより…"), cd.name_), 120, cb1+(dmsgh+6)*2, 2);
					}
				}
				else if(page_ == 1)
				{
					g.SetColor(SC_WINDOW_BLACK);
					if(bririlin.unity.util.Language.GetLanguageCode() != "en-US")
					{
						g.DrawString2(LT("<co=0065FF><0></co>さんが", cudata.name_), 120, b-8, 2);
						g.DrawString("新しく来店し始めます!!", 120, b+8, 2);
					}
					else
					{
						int cb1 = b-18;
						int dmsgh = g.GetFont(null).GetHeight();
						g.DrawString2(LT("<co=0065FF><0></co>さんが", cudata.name_), 120, cb1, 2);
						g.DrawString(StringUtil.Replace(LT("新しく来店し始めます!!"), "!!", "!"), 120, cb1+dmsgh+6, 2);
						g.DrawString(LT("<0>から", cd.name_), 120, cb1+(dmsgh+6)*2, 2);
					}
				}
				
				
				if(lastDraw == true)  g.PopClip();
				
				
				// CUSTOMER_APHEART_ALL is indexed by page_, so page_ must be 0 or 1 here.
				int totalFrame = CUSTOMER_APHEART_ALL[page_];
				if(frame_ >= totalFrame)
				{
					Draw_btmCursor(g, frame_ - totalFrame );
				}

				surface.GameView.AddTouch(2);
				
			}
			
			
			else if(type_ == TYPE_CAPSTONE_LIST)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, value, "ｷｬｯﾌﾟｽﾄｰﾝ選択");
				apdat_.DrawBox(g, 17, 74, 219, 184);
				
				
				b = 69;
				a = 46;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("名前", a, b, 1);
				a = 178;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("所持", a, b, 1);
				
				
				a = 30;
				b = 97;
				
				// Shows at most five rows starting at scrollValue_, 19 pixels apart from y=97;
				// with scrollValue_ 3, j=5 is row 2 at y=135.
				for(int j=scrollValue_; j<ary1.Size(); j++)
				{
					int inlocalIDX = j - scrollValue_;
					if(inlocalIDX >= 5)  break;
					
					c = a;
					d = b + (inlocalIDX*19);
					
					// Each element is an int[] holding the capstone id in [0] and the owned count
					// in [1].
					int[] capstone = (int[])ary1.ElementAt(j);
					int scapId = capstone[0];
					int myCount = capstone[1];
					
					// The highlight compares the absolute index j with select_, so select_ counts
					// from the top of the full list, not the visible window.
					if(j == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect(c-7, d-2, 191, 16);
					}
					// The row index j is OR-ed into the touch id so the handler can tell which row
					// was tapped.
					surface.GameView.AddTouch(g, 11, 23, d-2, 191, 16, 131072 | j, bririlin.unity.surface.TouchOption.Create(16) );
					Draw_icon(g, c-1, d-2, 27, j);
					
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(game.UserData.CAPSTONE_NAME[scapId], c+18, d);
					
					if(j == select_)  apdat_.resCom_.seb[18].Draw(g, c-9, d+8, apdat_.resCom_.img);
					
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LT("<0>個", myCount), c+18+161, d, 4);
				}
				
				// With five items or fewer both flag bits are set; with more, scrollFlag is 0. The
				// touch also receives the item count and the page size of 5.
				int scrollFlag = (ary1.Size() <= 5) ? 512 : 0;
				scrollFlag |= (ary1.Size() <= 5) ? 2 : 0;
				surface.GameView.AddTouch(g, 12, 221, 88, 3, 105, 262144, bririlin.unity.surface.TouchOption.Create(new int[] { ary1.Size(), 5, 131072 }).Flag(scrollFlag) );
				
				
				b = 197;
			}
			
			
			else if(type_ == TYPE_MUMMY_CHANGE_CLERK)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, value, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				
				data.CustomerData cudata = customerData_;
				
				b = 67;
				g.DrawImage(apdat_.resEvent_.img[9], 30, b);

				a = 77;
				b = 73;
				g.DrawImage(apdat_.resEvent_.img[16], a, b);

				
				c = 120;
				d = 120;
				int sex;
				int animation = 0;
				int animation2 = 2;
				int animation3 = 0;
				int propD = 0;
				int drawAmm = 0;
				if(page_ == 0)
				{
					// Before MUMMYCLERK_ANIME[5] the customer's image is drawn; from then on the
					// clerk at mummyClerkData_ is drawn.
					if(frame_ < MUMMYCLERK_ANIME[5])
					{
						sex = 1;
						drawAmm = cudata.imgId_;
					}
					else
					{
						data.ClerkData cldata = apdat_.clerkData_[cudata.mummyClerkData_];
						sex = 0;
						drawAmm = cldata.imgId_;
					}
					
					if(frame_ >= MUMMYCLERK_ANIME[4] && frame_ < MUMMYCLERK_ANIME[5])
					{
						animation = 2;
						animation3 = 1;
						// Between [4] and [5] the sprite hops on a parabola of height 8, negated
						// so it rises on screen.
						propD = -(int)GameUtil.GetParabolaValue( 8, MUMMYCLERK_ANIME[5]-MUMMYCLERK_ANIME[4], frame_-MUMMYCLERK_ANIME[4]);
					}
					else if(frame_ >= MUMMYCLERK_ANIME[2] && frame_ < MUMMYCLERK_ANIME[3])
					{
						// Pose steps every 2 frames; elapsed 5 gives test 2, so animation is 3 and
						// animation2 is 1.
						int test = (frame_-MUMMYCLERK_ANIME[2])/2;
						
						if(test == 0 || test == 3)
						{
							animation = 0;
							if(test == 0)  animation2 = 2;
							else  animation2 = 1;
						}
						else if(test == 1)
						{
							animation = 3;
							animation2 = 2;
						}
						else if(test == 2)
						{
							animation = 3;
							animation2 = 1;
						}
					}
				}
				else
				{
					data.ClerkData cldata = apdat_.clerkData_[cudata.mummyClerkData_];
					sex = 0;
					drawAmm = cldata.imgId_;

					animation2 = 2;
					animation3 = 0;
				}
				
				apdat_.DrawSeb(g, c, d, apdat_.resCom_.seb[65], apdat_.resCom_.img[247]);
				
				// This call passes animation first and animation2 fourth, and uses frame2_ rather
				// than frame_, unlike the other SetDispPlayerData calls.
				UserData.SetDispPlayerData(animation, drawAmm, animation3, animation2, frame2_, sex);
				UserData.DrawDispPlayer(g, c, d+propD, 0);

				


				if(page_ == 0)
				{
					data.TenantData cltdata = apdat_.tenantData_[cudata.mummyFavorTenant_];
					
					a = 77;
					b = 73;
					g.ClipRect(a, b, 86, 70);
					
					if(frame_ >= MUMMYCLERK_ANIME[0] && frame_ < MUMMYCLERK_ANIME[1])
					{
						
						// Picks the icon cell icon_tenantUse_*10 for the favoured tenant.
						int x = cltdata.icon_tenantUse_*10 + 0;
						int finalNumber = 14;
						int effectOffset = 6;
						int st = (d-60);
						int ed = (d-15);
						int effectFrame = frame_ - MUMMYCLERK_ANIME[0];
						int usefulFrame = 0;
						
						// Up to five icons, started 6 frames apart, each fall from y 60 to 105
						// over frames 0..14; at effectFrame 20 only j=1..3 are drawn.
						for(int j=0; j<5; j++)
						{
							usefulFrame = effectFrame - (effectOffset*j);
							
							if(usefulFrame < 0 || usefulFrame > finalNumber)  continue;
							
							int y =  GameUtil.RateConvert(usefulFrame, 0,finalNumber, st,ed, true );
							Draw_icon(g, 112, y-8, 17, x);
						}
					}
					
					g.PopClip();
				}
				
				
				// The smoke lasts as long as the last EFTIME_SMOKE entry after
				// MUMMYCLERK_ANIME[5], timed by frame2_; the frame is the first k whose threshold
				// is still ahead of the elapsed time.
				int cz = AppData.EFTIME_SMOKE[AppData.EFTIME_SMOKE.Length-1];
				if(frame2_ >= MUMMYCLERK_ANIME[5] && frame2_ < MUMMYCLERK_ANIME[5] + cz)
				{
					
					int crstart = frame2_ - MUMMYCLERK_ANIME[5];
					int crd = 0;
					for(int k=0; k<AppData.EFTIME_SMOKE.Length; k++)
					{
						if(crstart < AppData.EFTIME_SMOKE[k])
						{
							crd = k;
							break;
						}
					}
					apdat_.DrawSeb(g, c, d-11, apdat_.resEffect_.seb[7], apdat_.resEffect_.img[26], crd);
					
				}
				

				
				
				b = 176;
				bool isClp = false;
				
				
				if(page_ == 1)  isClp = true;
				if(isClp == true)
				{
					// The page-1 reveal grows from 0 to 48 pixels between frames 5 and 40.
					int h2 = GameUtil.RateConvert(frame_, 5,40, 0,48, true);
					g.ClipRect(0, b-18, 240, h2);
				}
				

				
				if(page_ == 0)
				{
					data.TenantData cltdata = apdat_.tenantData_[cudata.mummyFavorTenant_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("<0>さんが", 	cudata.name_), 		120, b-8, 2);
					g.DrawString2(LT("<co=0065FF><0></co>に満足してます…", cltdata.name_), 	120, b+8, 2);
				}
				else if(page_ == 1)
				{
					data.ClerkData cldata = apdat_.clerkData_[cudata.mummyClerkData_];
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString2(LT("なんと<0>さんの正体は", 	cudata.name_), 		120, b-16, 2);
					String msg = LT("<co=0065FF><0></co>さん", 		cldata.name_);
					if(!Jp())  msg += " ";
					g.DrawString2( msg, 	120, b, 2);
					g.DrawString2("だったようです!!", 		120, b+16, 2);
				}
				
				
				if(isClp == true)  g.PopClip();
				
				
				int totalFrame = MUMMYCLERK_ANIME_ALL[page_];
				if(frame_ >= totalFrame)
				{
					Draw_btmCursor(g, frame_ - totalFrame );
				}

				surface.GameView.AddTouch(2);
				
			}
			
			else if(type_ == TYPE_CAMEL_GET)
			{
				// windowHeightMag is 0, so every offset derived from it currently adds nothing.
				int windowHeightMag = 0;
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1+windowHeightMag, value, "貿易出発");
				apdat_.DrawBox(g, 15, 139-windowHeightMag/2, 224, 139-windowHeightMag/2+63+windowHeightMag);
				
				b = 67-windowHeightMag/2;
				g.DrawImage(apdat_.resEvent_.img[14], 30, b);
				
				b = 67-windowHeightMag/2;
				int animeY = 0;
				// cycle steps 0..3 every 8 frames; animeY is 1 on cycles 1 and 3, which bobs the
				// riders against the camel.
				int cycle = (frame_ % 32)/8;
				if(cycle == 1 || cycle == 3)  animeY = 1;
				else  animeY = 0;
				
				a = 48;
				b = 140-15-1-windowHeightMag/2;

				int dev = 0;
				// CAMEL_OBJ_POS[0] gives the two rider offsets relative to the camel, which stands
				// at (120,141).
				int[][] tableA = CAMEL_OBJ_POS[dev];

				c = a + 72;
				d = b + 17;
				int jumpFrame = cycle;
				apdat_.DrawSeb(g, c, d, apdat_.resEvent_.seb[8+dev], apdat_.resEvent_.img[20], jumpFrame);

				
				apdat_.DrawSeb(g, c+tableA[0][0], d+tableA[0][1]+animeY, apdat_.resEvent_.seb[10], apdat_.resEvent_.img[21], 1+2*dev );

				apdat_.DrawSeb(g, c+tableA[1][0], d+tableA[1][1]+animeY, apdat_.resEvent_.seb[10], apdat_.resEvent_.img[21], 0+2*dev );
				
				
				
				{
				b = 159;
				// Same reveal timing as the other branches; the cursor threshold of 40 below
				// matches the end of that reveal.
				int h2 = GameUtil.RateConvert(frame_, 5,40, 0,48, true);
				g.ClipRect(0, b, 240, h2);

				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString2("ﾋﾟﾗﾐｯﾄﾞ協会から", 				120, b+8, 2);
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString2("らくだを譲ってもらいました!!", 	120, b+18+8, 2);
				
				g.PopClip();
				}

				if(frame_ >= 40)
				{
					Draw_btmCursor(g, frame_ - 40 );
				}
				
				surface.GameView.AddTouch(2);
			}
			



			else if(type_ == TYPE_UFO || type_ == TYPE_UFO_FALL)
			{
				apdat_.DrawWindow(g, 220, DEF_WSIZE_H1, value, "イベント");
				apdat_.DrawBox(g, 15, 139, 224, 202);
				
				b = 67;
				// The item comes from value1_; later drawing checks toolInfo for null before using
				// it.
				data.ItemData toolInfo = apdat_.itemData_[value1_];
				
				g.SetClip(30, b, 180, 80);
				
				int heightMove = 0;
				if(type_ == TYPE_UFO)
				{
					// For TYPE_UFO the scene scrolls up 50 pixels over FULLMOON_ANIME_UFO[0]..[1],
					// and every y below subtracts heightMove.
					heightMove = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO[0],FULLMOON_ANIME_UFO[1], 0,50, true);
				}
				else if(type_ == TYPE_UFO_FALL)
				{
					heightMove = 0;
				}
				Draw_pyramidFullMoon(g, b, heightMove, frame_, TYPE_UFO);
				
				int dispNum = 2;
				// At most two clerks are drawn, fewer if dispClerkList_ is shorter.
				dispNum = AppData.ClampMax(dispNum, dispClerkList_.Size());
				
				int ufoy = 156;
				
				int startx = 96;
				for(int j=0; j<dispNum; j++)
				{
					int sex = 1;
					if(j < 2)
					{
						c = 76 + (j*20);
						sex = 1;
					}
					else
					{
						c = 144 + ((j-2)*20);
						sex = 2;
					}
					d = b + (115-heightMove)+7;
					
					int animaL = (frame_ % 16) / 4;
					int animation = 0;
					int animation3 = 0;
					
					{
						
						animation = 0;
						animaL = 0;
						// Clerk 0 plays animation 9 after [4]; clerk 1 walks from x 96 to 156
						// between [2] and [3], waits there, and from [4] switches to animation 10
						// with sex 2.
						if(j == 0)
						{
							if(frame_ >= FULLMOON_ANIME_UFO[4])
							{
								int brus = frame_-FULLMOON_ANIME_UFO[4];
								animation = 9;
								animaL = Human.GetAnimeIndex(animation, brus);
							}
						}
						else if(j == 1)
						{
							if(frame_ >= FULLMOON_ANIME_UFO[2])
							{
								if(frame_ < FULLMOON_ANIME_UFO[3])
								{
									c = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO[2],FULLMOON_ANIME_UFO[3], startx,ufoy, true);
									animaL = (frame_ % 16) / 4;
								}
								else if(frame_ < FULLMOON_ANIME_UFO[4])
								{
									c = ufoy;
									animaL = 0;
								}
								else
								{
									c = ufoy;
									animaL = 0;
									sex = 2;
									animation = 10;
								}
							}
						}
						data.ClerkData cldata = (data.ClerkData)dispClerkList_.ElementAt(j);
						UserData.SetDispPlayerData(animation, cldata.imgId_, animaL, sex, frame_, 0);
						UserData.DrawDispPlayer(g, c, d+animation3, animaL);
						
					
					
					
						// The bubble over clerk 1 lasts 30 frames, starting 10 frames before its
						// walk.
						if(j == 1 && frame_ >= FULLMOON_ANIME_UFO[2]-10 && frame_ < FULLMOON_ANIME_UFO[2]-10+30)
						{
							apdat_.Draw_fukidashi(g, "なんだろう", c, d+animation3-43);
						}
						
						// Over clerk 1's head, the rank frame is drawn and then the item icon; a
						// drop effect starts 5 frames after [4] and runs for the last
						// EFTIME_W_DROPITEM entry.
						if(j == 1 && frame_ >= FULLMOON_ANIME_UFO[4] && toolInfo != null)
						{
							Draw_icon(g, c-8, d+animation3-32-2, 26, toolInfo.rank_);
							Draw_icon(g, c-8, d+animation3-32-2, 25, toolInfo.icon_);
							
							int c2 = frame_-FULLMOON_ANIME_UFO[4]-5;
							if(c2 >= 0 && c2 < AppData.EFTIME_W_DROPITEM[AppData.EFTIME_W_DROPITEM.Length-1])
							{
								int frame2 = apdat_.GetEffectFrame(22, c2);
								apdat_.DrawSeb(g, c, d+animation3-24-2, apdat_.resEffect_.seb[15], apdat_.resEffect_.img[6], frame2);
							}
						}
					}
				}
				

				
				// With b=67 this is 116-heightMove, the height at which the UFO hovers.
				int ufoBodyOY = b + (60-heightMove) - 11;
				int ufoBodyOX = ufoy;
				
				int ufoStartX = 210;
				int ufoStartY = ufoy;
				int ufoJumpDis = 30;
				

				
				if(type_ == TYPE_UFO)
				{
					// The UFO flies in from x 210 to 156 while easing down 20 pixels, hovers, then
					// eases toward x 30 while climbing 60 pixels.
					if(frame_ >= FULLMOON_ANIME_UFO_BODY[0] && 
						frame_ < FULLMOON_ANIME_UFO_BODY[FULLMOON_ANIME_UFO_BODY.Length-1])
					{
						
						if(frame_ < FULLMOON_ANIME_UFO_BODY[1])
						{
							c = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO_BODY[0],FULLMOON_ANIME_UFO_BODY[1], ufoStartX,ufoStartY, true);
							d = Graph.Easing(ufoBodyOY-20, ufoBodyOY, FULLMOON_ANIME_UFO_BODY[1]-FULLMOON_ANIME_UFO_BODY[0], frame_-FULLMOON_ANIME_UFO_BODY[0], 100 );
						}
						else if(frame_ < FULLMOON_ANIME_UFO_BODY[2])
						{
							c = ufoStartY;
							d = ufoBodyOY;
						}
						else if(frame_ < FULLMOON_ANIME_UFO_BODY[3])
						{
							c = Graph.Easing(ufoStartY, ufoJumpDis, FULLMOON_ANIME_UFO_BODY[3]-FULLMOON_ANIME_UFO_BODY[2], frame_-FULLMOON_ANIME_UFO_BODY[2], -100 );
							d = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO_BODY[2],FULLMOON_ANIME_UFO_BODY[3], ufoBodyOY,ufoBodyOY-60, true);
						}
						
						apdat_.DrawSeb(g, c, d, apdat_.resEventFullMoon_.seb[1], apdat_.resEventFullMoon_.img[4], 0);
						
						// The icon bubble shows from 5 frames after arrival until the UFO starts
						// to leave.
						if(frame_ >= FULLMOON_ANIME_UFO_BODY[1]+5 && frame_ < FULLMOON_ANIME_UFO_BODY[2])
						{
							apdat_.Draw_fukidashiPPowerIcon(g, c+1, d-41);
						}
					}
					

					
					if(frame_ >= FULLMOON_ANIME_UFO_BODY[2] && frame_ < FULLMOON_ANIME_UFO[3])
					{
						int jumptime = 1;
						int jumph = 6;
						
						// The hopping sprite's y is clamped so it never sits below b+115 before
						// heightMove is applied; mapping animaL 3 to 1 makes the sequence 0,1,2,1.
						int df = (int)GameUtil.GetParabolaPos(jumptime, jumph, frame_-FULLMOON_ANIME_UFO_BODY[2]);
						int yy = ufoBodyOY + -df;
						if(yy > b + 115)  yy = b + 115;
						yy -= heightMove;
						
						int animaL = (frame_ % 16) / 4;
						if(animaL == 3)  animaL = 1;
						
						apdat_.DrawSeb(g, ufoBodyOX, yy, apdat_.resEventFullMoon_.seb[3], apdat_.resEventFullMoon_.img[8], animaL);
					}
				}
				
				
				else if(type_ == TYPE_UFO_FALL)
				{
					if(frame_ >= FULLMOON_ANIME_UFO_BODY_FALL[0] && 
						frame_ < FULLMOON_ANIME_UFO_BODY_FALL[FULLMOON_ANIME_UFO_BODY_FALL.Length-1])
					{

						int animeSock = 4;
						int animeSock2 = 0;
						int tairinfx = -1;
						
						if(frame_ < FULLMOON_ANIME_UFO_BODY_FALL[1])
						{
							c = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO_BODY_FALL[0],FULLMOON_ANIME_UFO_BODY_FALL[1], ufoStartX, ufoStartY, true);
							d = Graph.Easing(ufoBodyOY-20, ufoBodyOY, FULLMOON_ANIME_UFO_BODY_FALL[1]-FULLMOON_ANIME_UFO_BODY_FALL[0], frame_-FULLMOON_ANIME_UFO_BODY_FALL[0], 100 );
						}
						else if(frame_ < FULLMOON_ANIME_UFO_BODY_FALL[2])
						{
							c = ufoBodyOX;
							d = ufoBodyOY;
						}
						else if(frame_ < FULLMOON_ANIME_UFO_BODY_FALL[3])
						{
							// In the crash phase the UFO slides 170 pixels left and drops 60; a
							// Random(10) result of 1 or less nudges x by -1, 8 or more by +1.
							c = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO_BODY_FALL[2],FULLMOON_ANIME_UFO_BODY_FALL[3], ufoBodyOX,ufoBodyOX-170, true);
							d = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO_BODY_FALL[2],FULLMOON_ANIME_UFO_BODY_FALL[3], ufoBodyOY,ufoBodyOY+60, true);
							
							
							int rndx = GameUtil.Random(10);
							if(rndx <= 1)  rndx = -1;
							else if(rndx >= 8)  rndx = 1;
							else  rndx = 0;
							c += rndx;
							
							// The crash switches to image 9 frame 1 and enables the trailing
							// effect, which alternates frames every 6.
							animeSock = 9;
							animeSock2 = 1;
							tairinfx = (frame_ % 12)/6;
						}
						apdat_.DrawSeb(g, c, d, apdat_.resEventFullMoon_.seb[1], apdat_.resEventFullMoon_.img[animeSock], animeSock2);
						
						
						// The explosion starts 10 frames after the hover spot is reached; its
						// frame is the first EF_UFOFALL00_TIME threshold above diff, with offsets
						// from the OX/OY tables.
						int diff = frame_ - (10+FULLMOON_ANIME_UFO_BODY_FALL[1]);
						
						if(diff >= 0 && diff < EF_UFOFALL00_TIME[EF_UFOFALL00_TIME.Length-1])
						{
							int effectFrame = 0;
							for(int k=0; k<EF_UFOFALL00_TIME.Length; k++)
							{
								if(diff < EF_UFOFALL00_TIME[k])
								{
									effectFrame = k;
									break;
								}
							}
							
							apdat_.DrawSeb(g, c+EF_UFOFALL00_OX[effectFrame], d+EF_UFOFALL00_OY[effectFrame], apdat_.resEventFullMoon_.seb[4], apdat_.resEventFullMoon_.img[10], effectFrame);
						}
						
						if(tairinfx != -1)
						{
							apdat_.DrawSeb(g, c+8, d-14, apdat_.resEventFullMoon_.seb[5], apdat_.resEventFullMoon_.img[11], tairinfx);
						}
						
					}
				}
				
				
				
				// The border is drawn before PopClip, so it is clipped to the picture like the
				// sprites.
				g.SetColor(Graphics.GetColorOfRGB(0x83, 0x7c, 0x25));
				g.DrawRect(30, b, 179, 79);
				
				g.PopClip();
				

				
				
				b = 152;
				// The text clip is 58 pixels tall, and during the reveal span it grows from 0 to
				// 58 so the next message wipes in.
				int clipH = 58;
				if(type_ == TYPE_UFO)
				{
					if(frame_ >= FULLMOON_ANIME_UFO[4] && frame_ < FULLMOON_ANIME_UFO[5])
					{
						clipH = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO[4],FULLMOON_ANIME_UFO[5], 0,58, true);
					}
				}
				else if(type_ == TYPE_UFO_FALL)
				{
					if(frame_ >= FULLMOON_ANIME_UFO_FALL[1] && frame_ < FULLMOON_ANIME_UFO_FALL[2])
					{
						clipH = GameUtil.RateConvert(frame_, FULLMOON_ANIME_UFO_FALL[1],FULLMOON_ANIME_UFO_FALL[2], 0,58, true);
					}
				}
				g.SetClip(0, b, 240, clipH);
				

				
				if(type_ == TYPE_UFO)
				{
					if(frame_ < FULLMOON_ANIME_UFO[0])
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("未確認飛行物体が", 120, b+14, 2);
						g.DrawString("出現しました!!", 120, b+14+18, 2);
					}
					else if(frame_ < FULLMOON_ANIME_UFO[4])
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("何かを落としたみたいです!", 120, b+14+10, 2);
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
						
						
						if(toolInfo != null)
						{
							String msg = LT("<0>を", toolInfo.name_);
							
							// The width adds 20 for the icon to the text, centring both on 120;
							// the rank frame is drawn under the item icon.
							int dmsgw = 20 + font.StringWidth(msg);
							Draw_icon(g, 120-dmsgw/2, b+14-2, 26, toolInfo.rank_);
							Draw_icon(g, 120-dmsgw/2, b+14-2, 25, toolInfo.icon_);

							g.SetColor(SC_WINDOW_BLACK);
							
							g.DrawString(msg, 120-dmsgw/2+20, b+14);
							g.DrawString( "獲得しました!!", 120, b+14+18, 2);
						}
					}
				}
				else if(type_ == TYPE_UFO_FALL)
				{
					// dmsgh holds a frame span here, not a height: the first message stays up
					// until FULLMOON_ANIME_UFO_FALL[0] plus the hover length.
					int dmsgh = FULLMOON_ANIME_UFO_BODY_FALL[2] - FULLMOON_ANIME_UFO_BODY_FALL[1];
					if(frame_ < FULLMOON_ANIME_UFO_FALL[0] + dmsgh)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("未確認飛行物体が", 120, b+14, 2);
						g.DrawString("出現しました!!", 120, b+14+18, 2);
					}
					else if(frame_ < FULLMOON_ANIME_UFO_FALL[1])
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString2("爆発が起きたようです!!", 120, b+14+10, 2);
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString("未確認飛行物体は", 120, b+14, 2);
						g.DrawString("墜落してしまいました。", 120, b+14+18, 2);
					}
				}
				g.PopClip();
				
				
				
				// The cursor appears after the last entry of whichever UFO timing table matches
				// type_.
				int totalFrame = 0;
				if(type_ == TYPE_UFO)  totalFrame = FULLMOON_ANIME_UFO[FULLMOON_ANIME_UFO.Length-1];
				else if(type_ == TYPE_UFO_FALL)  totalFrame = FULLMOON_ANIME_UFO_FALL[FULLMOON_ANIME_UFO_FALL.Length-1];
				if(frame_ >= totalFrame)
				{
					Draw_btmCursor(g, frame_ - totalFrame );
				}

				surface.GameView.AddTouch(2);
			}
			
			
			
			
		}
	}
}
