/*
 * Draws a full-map panel for two form types, the info all-map and the pyramid contest, onto a
 * Graphics context. It paints a background specific to the form type, then a 224x128 gradient
 * grid. Each occupied map chip is drawn as a colored 8x8 cell with its edge-triangle images, and
 * each layer sits inside its own pushed and popped clip. For the contest, page_ and frame_ step an
 * animated scoring sequence that reads pyramidP_ and the PC_* frame tables, and page 7 shows a
 * result window comparing scores with udat_.contestScorePri_. The caller's origin is restored
 * before the final GameView.AddTouch(2) call.
 */
namespace form
{
using System;
using System.Linq;

using main;
using game;
using data;
using surface;
using bririlin.unity;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.graph;

public partial class SubForm : MyFormBase
{
/// <summary>
/// formType picks the background, the legend and the frame overlays. The scoring animation further
/// down is keyed on the field type_, and the page 7 result window on page_ alone.
/// </summary>
public void DrawCommonAllMap(Graphics g, int formType)
{
	Font f1;

	// The font captured here is used later only to measure text widths, both for the bubble
	// message and for the prize name.
	f1 = g.GetFont();

	int	i, j;
	int x, y, x2, y2;
	int	width, height;

	GameView gView = GameView.GetInstance();

	width = gView.GetGameWidth();
	height = gView.GetGameHeight();
	
	// background
	if (formType == TYPE_INFO_ALLMAP)
	{
		// The info background is drawn with the origin forced to 0,0 so that it lands at fixed
		// screen coordinates from y 22 down. The render mode is reset and the origin restored
		// right after, so later drawing keeps the caller's offset.
		int backupOriginX = g.GetOriginX();
		int backupOriginY = g.GetOriginY();
		g.SetOrigin(0, 0);
		g.SetRenderMode(1, 0xc0);
		g.SetColor(Graphics.GetColorOfRGB(30, 161, 195));
		g.FillRect(0, 22, width, height - 22);
		g.SetRenderMode();
		g.SetOrigin(backupOriginX, backupOriginY);
	}
	else if (formType == TYPE_PYRAMID_CONTEST)
	{
		int backupOriginX = g.GetOriginX();
		int backupOriginY = g.GetOriginY();
		// Only x is zeroed here. The first fill subtracts the vertical origin from its top and
		// adds it to its height, so it starts at screen y 22 and ends at local y 165, exactly
		// where the darker band begins.
		g.SetOrigin(0, backupOriginY);

		g.SetRenderMode(1, 0xc0);
		g.SetColor(Graphics.GetColorOfRGB(162, 139, 0));
		g.FillRect(0, 22 - g.GetOriginY(), width, 143 + g.GetOriginY());
		g.SetColor(Graphics.GetColorOfRGB(114, 91, 0));
		g.FillRect(0, 165, width, height - 165);
		g.SetColor(Graphics.GetColorOfRGB(162, 139, 0));
		g.FillRect(0, 170, width, 59);

		g.SetRenderMode();
		
		g.SetOrigin(backupOriginX, backupOriginY);
		
		apdat_.DrawSeb(g,  1, 170, apdat_.resEvent_.seb[ 13], apdat_.resEvent_.img[55], 0);
		apdat_.DrawSeb(g, 214, 170, apdat_.resEvent_.seb[ 13], apdat_.resEvent_.img[55], 1);
	}

	// This origin is the one restored at the very end of the method, after all the page-dependent
	// drawing.
	int backupOriginX2 = g.GetOriginX();
	int backupOriginY2 = g.GetOriginY();
	
	// グラフ
	int[] grp1Rgb = { 159, 229, 243 };
	int[] grp2Rgb = { 189, 232, 243 };
	int gx2;
	int grx = 8;
	int gcx = 30;
	
	// Builds 64 bands, each 2 px tall, so they fill the 128-px grid height at x 8, y 30. Band i is
	// colored by GameUtil.RateConvert, mapping i over 0..64 between grp1Rgb and grp2Rgb for each
	// channel.
	for(i=0; i<64; i++)
	{
		int red = GameUtil.RateConvert(i,
									0,
									64,
									grp1Rgb[0],
									grp2Rgb[0],
									true);
		int green = GameUtil.RateConvert(i,
									0,
									64,
									grp1Rgb[1],
									grp2Rgb[1],
									true);
		int blue = GameUtil.RateConvert(i,
									0,
									64,
									grp1Rgb[2],
									grp2Rgb[2],
									true);
		g.SetColor(Graphics.GetColorOfRGB(red, green, blue));
		g.FillRect(grx, gcx+i*2, 224, 2);
	}
	
	int k = 0;
										
	grx = 8;
	gcx = 30;
	// Each grid line is drawn twice: a lighter line one pixel before every 8-px step, then a
	// darker one on the step. The x loop runs k = 0..27 (28 lines) and the y loop k = 0..15 (16
	// lines). The first lighter line falls at x 7 and y 29, outside this clip, so it never shows.
	g.ClipRect(grx, gcx, 224, 128, true);
	
	while ((gx2 = grx + 8 * k) < (grx + 224))
	{
		g.SetColor(Graphics.GetColorOfRGB(147, 224, 235));
		g.DrawLine(gx2 - 1, gcx, gx2 - 1, (gcx + 127), 1);
		k++;
	}
	k = 0;
	int gy2;
	while ((gy2 = gcx + 8 * k) < (gcx + 128))
	{
		g.SetColor(Graphics.GetColorOfRGB(147, 224, 235));
		g.DrawLine(grx, gy2 - 1, grx + 223, gy2 - 1, 1);
		k++;
	}
	k = 0;
	gcx = 30;
	while ((gx2 = grx + 8 * k) < (grx + 224))
	{
		g.SetColor(Graphics.GetColorOfRGB(119, 213, 221));
		g.DrawLine(gx2, gcx, gx2, (gcx + 127), 1);
		k++;
	}
	k = 0;
	gcx = 30;
	while ((gy2 = gcx + 8 * k) < (gcx + 128))
	{
		g.SetColor(Graphics.GetColorOfRGB(119, 213, 221));
		g.DrawLine(grx, gy2, grx + 223, gy2, 1);
		k++;
	}
	g.PopClip();

	if (formType == TYPE_INFO_ALLMAP)
	{
		// box
		apdat_.DrawBox(g, 15, 155, 224, 218, 2);
		
		// Legend swatches are laid out three per row, with columns 59 px apart when Jp() and 70 px
		// otherwise, and rows 18 px apart. For example, i1 = 4 under Jp() lands at x 90, y 188.
		// Each swatch is a 15x15 square in color [1] with an 11x11 inner square in color [0].
		for(int i1=0; i1<TenantData.STORETYPE_ALLMAP_COLOR.Length; i1++){
			x=31+ (Jp()?59:70)*(i1%3);
			y=170+18*(i1/3);

			g.SetColor(TenantData.STORETYPE_ALLMAP_COLOR[i1][1]);
			g.FillRect(x, y, 15, 15);
			g.SetColor(TenantData.STORETYPE_ALLMAP_COLOR[i1][0]);
			g.FillRect(x+2, y+2, 11, 11);
			
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(LF("10, , +1"), TenantData.STORETYPE_ALLMAP_COLORNAME[i1], x+19, y+1);
			
		}
		
		y=225;
		// Shows at most three clerks from dispClerkList_, 40 px apart starting at x 80, each
		// animated by frame_.
		for(int i1=0; i1<3 && i1<dispClerkList_.Size(); i1++)
		{
			ClerkData clerk = (ClerkData)dispClerkList_.ElementAt(i1);
			x = 80+40*i1;
			
			UserData.SetDispPlayerData(0, clerk.imgId_,
									0,2,frame_, 0);
			UserData.DrawDispPlayer(g, x, y, 0);
		}
	}
	else if (formType == TYPE_PYRAMID_CONTEST)
	{
		x=120;
		y=167;
		// The 191-px bar is built from a 3-px left cap (source x 0) at x 24 and a 3-px right cap
		// (source x 50) at x 212. The 185 px between them are tiled from source x 3 in pieces of
		// at most 47 px: 47, 47, 47, 44. That ends at x 212, exactly where the right cap starts.
		int barW=191;
		
		g.DrawImage(apdat_.resEvent_.img[54],
					x-barW/2-1, y,
					0, 0, 3, 71);
		g.DrawImage(apdat_.resEvent_.img[54],
					x+barW/2-3, y,
					50, 0, 3, 71);
		int rem = barW-6;
		x2=(x-barW/2-1)+3;
		while (rem > 0) {
			int wd = AppData.ClampMax(47, rem);
			g.DrawImage(apdat_.resEvent_.img[54],
						x2, y,
						3, 0, wd, 71);
			x2 += wd;
			rem -= wd;
		}

        apdat_.DrawBox_pyramidContestGold(g,   28, 160, 210, 223, 3);
        apdat_.DrawBox_pyramidContestGold(g,   33, 164, 168, 220, 3);
        apdat_.DrawBox_pyramidContestGold(g,  171, 164, 206, 220, 3);
	}
	
	if (formType == TYPE_PYRAMID_CONTEST)
	{
		int f1x, f1y;
		f1x = 1;
		f1y = 23;
		// Border tiles repeat every 40 px. Top and bottom rows sit at x 1, 41 … 201, at y 23 and
		// 156; side columns sit at x 1 and 231, at y 23, 63, 103, 143. The clip cuts the last
		// partial tile at the 238x141 frame edge.
		g.ClipRect(f1x, f1y, 238, 141, true);
		k = 0;
		while ((x2 = f1x + 40 * k) < (f1x + 238)) {
			g.DrawImage(apdat_.resEvent_.img[50], x2, f1y);
			g.DrawImage(apdat_.resEvent_.img[50], x2, f1y + 141 - 8);
			k++;
		}
		k = 0;
		while ((y2 = f1y + 40 * k) < (f1y + 141)) {
			g.DrawImage(apdat_.resEvent_.img[51], f1x, y2);
			g.DrawImage(apdat_.resEvent_.img[51], f1x + 238 - 8, y2);
			k++;
		}
		g.PopClip();
		
		g.SetColor(Graphics.GetColorOfRGB(200, 201, 9));
		g.DrawRect(f1x, f1y, 7, 140);
		g.DrawRect(f1x + 238 - 8, f1y, 7, 140);
		
		g.SetColor(Graphics.GetColorOfRGB(135, 136, 15));
		g.DrawRect(f1x + 1, f1y + 1, 5, 138);
		g.DrawRect(f1x + 238 - 8 + 1, f1y + 1, 5, 138);
	}
	
	// The 5-px strip at y 150 is drawn for both forms but is two pixels narrower in the contest.
	g.SetColor(Graphics.GetColorOfRGB(202, 148, 48));
	if (formType == TYPE_INFO_ALLMAP)
		{g.FillRect(9, 150, 222, 5);}
	else if (formType == TYPE_PYRAMID_CONTEST)
		{g.FillRect(10, 150, 220, 5);}

	g.ClipRect(-12, 30, 224, 128, true);
	
	// Row i of mapchip_ is drawn at y 142 - 8*i, so row 0 is the bottom and higher rows go up.
	// Chips with neither a tenant nor an object are skipped. Object-only chips use color index 4,
	// and in the contest, tenants with storeType_ 2 are left out.
	for(i=0; i<apdat_.mapchip_.Length; i++){
		for(j=0; j<apdat_.mapchip_[i].Length; j++){
			Mapchip chip = (Mapchip)apdat_.mapchip_[i][j];
			x = LEFT_X + 8 * j;
			y = 142 - 8 * i;
			int colorIndex = 4;
			Tenant tenant = chip.GetTenant();
			if (tenant == null && !chip.isExistObj_) continue;
			
			if (tenant != null)
			{
				TenantData tenantData = tenant.GetTenantData();
				if (formType == TYPE_PYRAMID_CONTEST && tenantData.storeType_ == 2) continue;
				colorIndex = tenantData.allMapIndex_;
			}
			
			g.SetColor(TenantData.STORETYPE_ALLMAP_COLOR[colorIndex][1]);
			g.DrawRect(x, y, 7, 7);
			g.SetColor(TenantData.STORETYPE_ALLMAP_COLOR[colorIndex][0]);
			g.FillRect(x+1, y+1, 6, 6);
		}
	}
	
	int triFrame;
	// Triangles are drawn in a second pass so they sit on top of every cell rather than under
	// neighboring cells. An entry of -1 means no triangle. Side 1 is drawn on the next column, at
	// x + 8. Side 3 is shifted left by 8*(triFrame+1)/2, giving 4, 8 or 12 px for frames 0, 1 and
	// 2.
	for(i=0; i<apdat_.mapchip_.Length; i++){
		for(j=0; j<apdat_.mapchip_[i].Length; j++){
			Mapchip chip = (Mapchip)apdat_.mapchip_[i][j];
			x = LEFT_X + 8 * j;
			y = 142 - 8 * i;
			
			if (chip.outTriangle_[1] != -1) {
				triFrame = Mapchip.GetOutTriFrame(1, chip.outTriangle_[1]);
				int seb = Mapchip.GetOutTriSeb(1, chip.outTriangle_[1]);
                if (seb != 5) {
				    g.DrawImage(apdat_.resEvent_.img[34+triFrame], x+8, y);
                }
			}
			if (chip.outTriangle_[3] != -1) {
				triFrame = Mapchip.GetOutTriFrame(3, chip.outTriangle_[3]);
				int seb = Mapchip.GetOutTriSeb(3, chip.outTriangle_[3]);
                if (seb != 1) {
				    g.DrawImage(apdat_.resEvent_.img[30+triFrame], x-(8*(triFrame+1)/2), y);
                }
			}
			if (chip.outTriangle_[0] != -1){
				triFrame = Mapchip.GetOutTriFrame(0, chip.outTriangle_[0]);
				int seb = Mapchip.GetOutTriSeb(0, chip.outTriangle_[0]);
                if (seb == 8) {

                    // (frame2_ % 16) / 8 alternates between 0 and 1 every 8 frames, switching
                    // between two image sets 3 apart. The image is raised by its own height so
                    // that its bottom rests on the chip's top edge.
                    int imgIndex=38+triFrame+3*((frame2_%16)/8);
                    Image image = apdat_.resEvent_.img[imgIndex];
				    g.DrawImage(image, x, y-image.GetHeight());
                }
			}
		}
	}
	
	g.PopClip();
	
	if (formType == TYPE_PYRAMID_CONTEST)
	{
		int k1x, k1y;
		k1x = 1;
		k1y = 23;

		// pauCnt 0..3 places a corner piece at top-left, top-right, bottom-right and bottom-left
		// in turn, with pauCnt used as its frame.
		for (int pauCnt = 0; pauCnt < 4; pauCnt++)
		{
			if (pauCnt == 0 || pauCnt == 3) x2 = k1x + 1; else x2 = k1x + 211;
			if (pauCnt == 0 || pauCnt == 1) y2 = k1y + 1; else y2 = k1y + 118;
			apdat_.DrawSeb(g, x2, y2, apdat_.resEvent_.seb[12], apdat_.resEvent_.img[53], pauCnt);
		}
	}
	
	if (type_ == TYPE_PYRAMID_CONTEST) {
		
		int cycleIndex = 0;
		// cycleIndex becomes the first index whose PC_CYCLE3 entry is still above frame_, or the
		// last index once frame_ has passed them all. It is computed only on pages 2 to 4;
		// elsewhere it stays 0.
		if (page_ == 2 || page_ == 3 || page_ == 4)
			for (int cycleCount = 0; cycleCount < PC_CYCLE3.Length; ++cycleCount)
			{
				if ((frame_ >= PC_CYCLE3[cycleCount]) && (cycleCount != PC_CYCLE3.Length - 1)) continue;
				cycleIndex = cycleCount;
				break;
			}
		
		// score counts up by one per frame starting 30 frames after PC_CYCLE3[3], clamped to the
		// page's range. For example, on page 3 with [11] = 40, [12] = 25 and 10 frames past that
		// start, it shows 50. heightScore holds the page's own part once frame_ reaches
		// PC_CYCLE3[2].
		int score = 0;
		int heightScore = 0;
		if (page_ != 0) {
		
			int SHOW_WAIT = 30;
			if (page_ == 1) {
				score = 0;
			} else if (page_ == 2) {
				score = AppData.Clamp(0 + (frame_ - (PC_CYCLE3[3] + SHOW_WAIT)), 0, pyramidP_[11]);
				if (frame_ >= PC_CYCLE3[2]) heightScore = pyramidP_[11];
			} else if (page_ == 3) {
				int generalScore = pyramidP_[11];
				score = AppData.Clamp(generalScore + (frame_ - (PC_CYCLE3[3] + SHOW_WAIT)), generalScore, generalScore + pyramidP_[12]);
				if (frame_ >= PC_CYCLE3[2]) heightScore = pyramidP_[12];
			} else if (page_ == 4) {
				int generalScore = pyramidP_[11] + pyramidP_[12];
				score = AppData.Clamp(generalScore + (frame_ - (PC_CYCLE3[3] + SHOW_WAIT)), generalScore, generalScore + pyramidP_[13]);
				if (frame_ >= PC_CYCLE3[2]) heightScore = pyramidP_[13];
			} else {
				score = pyramidP_[11] + pyramidP_[12] + pyramidP_[13];
			}
			
			if (page_ != 1) {
			
				x = 84;
				y = 33;
				g.DrawImage(apdat_.resEvent_.img[52], x, y);
				
				// keta is the digit count times 8 px. It places the suffix just right of the
				// number centered at x 120, and the suffix drops 3 px lower when not Jp().
				int keta = GetFig(score) * 8;
				apdat_.DrawNumImage(g, 28, score, 120, y+8, 0, 2);
				if (Jp())
					apdat_.DrawSeb(g, 120+keta/2+2, y+9, apdat_.resCom_.seb[30], apdat_.resCom_.img[104], 13);
				else
					apdat_.DrawSeb(g, 120+keta/2+2, y+9+3, apdat_.resCom_.seb[30], apdat_.resCom_.img[104], 13);
				apdat_.DrawSeb(g, 120, y+1, apdat_.resEvent_.seb[ 7], apdat_.resEvent_.img[18], 0);
			
				// キラキラ
				if (page_ == 2 || page_ == 3 || page_ == 4) {
					
					// Sparkles show only while elapsed, measured from the last PC_CYCLE3 entry,
					// lies in [0, last TWINKLE_TIME). index is the first TWINKLE_TIME entry still
					// above elapsed. It selects both the offset set and the sprite frame.
					int elapsed = frame_ - PC_CYCLE3[PC_CYCLE3.Length-1];	
					if (!(elapsed < 0 || elapsed >= TWINKLE_TIME[TWINKLE_TIME.Length-1])) {
						int index = 0;
						for (int t = 0; t < TWINKLE_TIME.Length; t++)
						{
							if (elapsed >= TWINKLE_TIME[t]) continue;
							index = t;
							break;
						}
						for (int t = 0; t < TWINKLE_CONTEST_OFF[index].Length; ++t)
						{
							apdat_.DrawSeb(g, x + TWINKLE_CONTEST_OFF[index][t][0], y + TWINKLE_CONTEST_OFF[index][t][1],
									   apdat_.resEffect_.seb[10], apdat_.resEffect_.img[29], index);
						}
					}
				}
			
				if (page_ == 2 && frame_ >= PC_CYCLE3[2])
				{
					x = LEFT_X + 8 * pyramidP_[ 2];
					y = 142 - 8 * pyramidP_[ 0] - 12;
					x2 = LEFT_X + 8 * pyramidP_[ 3] + 4;
					y2 = 142 - 8 * pyramidP_[ 0] - 12;
					g.SetColor(Graphics.GetColorOfRGB( 0, 0, 0));
					g.DrawLine(x, y+1, x2, y2+1, 1);
					apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[ 2], apdat_.resCom_.img[74], 0);
					apdat_.DrawSeb(g, x2, y2, apdat_.resCom_.seb[ 2], apdat_.resCom_.img[74], 1);
					apdat_.DrawNumImage(g, 37, pyramidP_[ 4], (x+x2)/2+2, y+4-16, 0, 2);

					x = LEFT_X + 8 * pyramidP_[ 2] - 10;
					y = 142 - 8 * pyramidP_[ 0];
					x2 = LEFT_X + 8 * pyramidP_[ 2] - 10;
					y2 = 142 - 8 * pyramidP_[ 1];
					g.SetColor(Graphics.GetColorOfRGB( 0, 0, 0));
					g.DrawLine(x+3, y+3, x2+3, y2+3, 1);
					apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[ 1], apdat_.resCom_.img[72], 1);
					apdat_.DrawSeb(g, x2, y2+3, apdat_.resCom_.seb[ 1], apdat_.resCom_.img[72], 0);
					apdat_.DrawNumImage(g, 37, pyramidP_[ 5], x-1, (y+y2)/2-1, 0, 4);
				}

				if (page_ == 4 && frame_ >= PC_CYCLE3[0])
				{
					// The pole runs from 14 px above basePoY down to y 153. Source row 0 is its
					// top cap, row 49 its bottom cap, and rows from 1 are tiled in pieces of at
					// most 48. For example, basePoY 102 gives a 66-px pole: caps plus 48 + 16.
					int basePoX = LEFT_X + 8*pyramidP_[14] + 4 + 4 * pyramidP_[15];
					int basePoY = 142-8*pyramidP_[0];
					
					g.DrawImage(apdat_.resEvent_.img[57], basePoX - 16, basePoY - 33);
					
					int pyBgT = basePoY - 14;
					int pyBgB = 153;
					int pyBgH = pyBgB - pyBgT + 1;
					g.DrawImage(apdat_.resEvent_.img[58], basePoX - 2, pyBgT, 0, 0, 4, 1);
					g.DrawImage(apdat_.resEvent_.img[58], basePoX - 2, pyBgB, 0, 49, 4, 1);
					int rem = pyBgH - 2;
					int baseY = pyBgT + 1;
					while (rem > 0) {
						int wd = AppData.ClampMax(48, rem);
						g.DrawImage(apdat_.resEvent_.img[58], basePoX - 2, baseY, 0, 1, 4, wd);
						baseY += wd;
						rem -= wd;
					}
					
					int butterflyMax = 4;
					int butterflyWait = 30;
					// cnt counts the steps for which GetPyramidBeautifullMapchips returns two
					// non-null chips, stopping at the first step where either is null.
					int cnt = 0;
					while (true) {
						var masus = GetPyramidBeautifullMapchips(pyramidP_[14], pyramidP_[15], cnt);
						if (masus[0] == null || masus[1] == null) break;
						cnt++;
					}
					// bufCnt flips every 4 frames to flap the wings. Each of the three butterflies
					// cycles through a 30-frame wait plus 4 frames per step, with butterflies 1
					// and 2 delayed 2 and 3 frames.
					int bufCnt = (frame_%8)/4;
					for (int fly = 0; fly < 3; ++fly) {
						int layIndex = 0;
						if (fly == 1) layIndex = 2;
						else if (fly == 2) layIndex = 3;
						int butterflyCycle = butterflyWait + butterflyMax*cnt;
						int current = frame_ - layIndex - PC_CYCLE3[0];
						// For example, with cnt 5 the cycle is 50 frames. current 37 gives
						// progress 7, so step 1 with RateConvert of 3 over 0..4. A negative
						// current gives a negative remainder in C#, so nothing is drawn.
						int rest = current % butterflyCycle;
						int progress = rest - butterflyWait;
						if (progress >= 0) {
							int num = progress/butterflyMax;
							int rate = GameUtil.RateConvert(progress%butterflyMax, 0, butterflyMax, 0, 100, true);
							int[][] outPos = GetPCBOutObjPos(num, rate);
							apdat_.DrawSeb(g, outPos[0][0], outPos[0][1] - 8, apdat_.resEvent_.seb[14], apdat_.resEvent_.img[59], fly*2+bufCnt);
							apdat_.DrawSeb(g, outPos[1][0], outPos[1][1] - 8, apdat_.resEvent_.seb[14], apdat_.resEvent_.img[59], fly*2+bufCnt);
						}
					}
				}
			}
			
			if (page_ == 6)
			{
				x = 120;
				y = 72;
				string s = "";
				s = apdat_.save_.strs[0];
				Draw_topEventLogMsg(g, s, x, y);

				// The medal appears only once frame_ reaches PC_LAST[0], the same threshold that
				// gates the medal name text below.
				if (frame_ >= PC_LAST[0]) {
				int medalId = GetContestMedalId();
				
				x = 201;
				y = 142;
				PyramidContestMedal(g, medalId, x, y);
				}
			}
			
			x = 34;
			y = 190;
			
			g.SetColor(SC_WINDOW_BLACK);
			
			int numW=0;
			if (page_ == 1) {
				x = 101;
				y = 196;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LF("10, , +1"), "ﾋﾟﾗﾐｯﾄﾞ検定", x, y-8+1, 2);
				g.DrawString(LF("10, , +1"), "を行います!", x, y+8+3, 2);
			}
			if (page_ == 2) {
				if (cycleIndex == 1) {
					x = 101;
					y = 198;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("10, , +1"), "縦横比をチェック", x, y, 2);
				}
				else if (cycleIndex >= 3) {
					// The width-to-height ratio is truncated, not rounded, to three decimals. For
					// example, 2/3 becomes 666 and then 0.666, while 7/5 shows as 1.4.
					float res = (float)pyramidP_[ 4] / (float)pyramidP_[ 5];
					int ib = (int)(res*1000);
					res = ib/1000.0f;
					x = 58;
					y = 188;
					String[] wd = { "横幅", "高さ", "縦横比" };
					for (int wi = 0; wi < wd.Length; ++wi) {
						if (wi == 0) {
							x2 = x + (3);
						} else if (wi == 1) {
							x2 = x + (Jp()?42:42-2+3);
						} else {
							x2 = x + (Jp()?84:84-5+3);
						}
						y2 = y;
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(LF("9, , +2"), wd[wi], x2, y2, 2);
						if (wi == 0 || wi == 1) {
							int wal = pyramidP_[ 4];
							if (wi == 1) wal = pyramidP_[5];
							// numW covers the digits plus 2 px of gap plus the 14-px unit image.
							// The number starts at numW/2 left of x2, and the unit image ends at
							// numW/2 right of it.
							numW = GetFig(wal) * 8+2+14;
							apdat_.DrawNumImage(g, 29, wal, x2-numW/2, y2+18+1, 0, 1);
							g.DrawImage(apdat_.resEvent_.img[56], x2+numW/2 - 14 - (Jp()?0:1), y2+18+3);
						} else {
							g.DrawString2(LF("10, , +1"), "<co=0065FF>"+res+"</co>", x2, y2+18, 2);
						}
					}
				}
			}
			if (page_ == 3) {
				if (cycleIndex == 1) {
					x = 101;
					y = 198;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("10, , +1"), "施設数をチェック", x, y, 2);
				}
				else if (cycleIndex >= 3) {
					x = 101;
					y = 189;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("10, , +1"), "ﾋﾟﾗﾐｯﾄﾞの施設", x, y, 2);
					x = 47;
					y = 207;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("10, , +1"), "総数", x, y, 1);
					apdat_.DrawNumImage(g, 32, pyramidP_[ 10], Jp()?x+46:x+46+5, y+1, 0, 4);
					x = 109;
					y = 207;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("10, , +1"), "種類", x, y, 1);
					apdat_.DrawNumImage(g, 32, pyramidP_[ 9], Jp()?x+46:x+46+5, y+1, 0, 4);
					
				}
			}
			if (page_ == 4) {
				if (cycleIndex >= 1) {
					x = 101;
					y = 196;
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString(LF("10, , +1"), "ﾋﾟﾗﾐｯﾄﾞの", x, y-8+1, 2);
					g.DrawString(LF("10, , +1"), "美しさについて", x, y+8+3, 2);
				}
			}
			if (page_ == 5) {
				x = 95;
				y = 196;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LF("10, , +1"), "検定終了!", x, y, 2);
			}
			if (page_ == 6) {
				x = 42;
				y = 195;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(LF("12, 102, -5"), "結果は…", x, y, (Jp()?1:2));
				if (frame_ >= PC_LAST[0]) {
					int medalId = GetContestMedalId();
					g.DrawString(LF("12, 102, +10"), CONTEST_MEDAL_NAME[medalId], x+54, y, (Jp()?1:2));
				}
			}

			// The cursor appears 10 frames after this page's PC_ALL entry, and its animation
			// counter starts at 0 at that moment.
			if (page_ != 7) {
				x = 120 + 38;
				y = 223;
				if (frame_ >= PC_ALL[page_]+10)
				{
					Draw_btmCursor(g, x, y, frame_ - (PC_ALL[page_]+10));
				}
			}
			
		}


		if (page_ == 0 || page_ == 1) {
			g.ClipRect(0, 22, 240, 218, true);
			x = 19;
			int titleY;
			int titleBaseY = 61;
			// On page 0 the title moves with Graph.Easing until PC_TITLE[0]. It then lifts along
			// an 8-px parabola until PC_TITLE[1] and rests at y 61. On page 1 it stays at y 61.
			if (page_ == 0) {
				if (frame_ < PC_TITLE[0]) {
					titleY = Graph.Easing( -5,
								titleBaseY,
								PC_TITLE[0],
								frame_,
								-20);
				} else if (frame_ < PC_TITLE[1]) {
					titleY = titleBaseY - (int)GameUtil.GetParabolaValue(8.0f, PC_TITLE[1] - PC_TITLE[0], frame_ - PC_TITLE[0]);
				} else {
					titleY = titleBaseY;
				}
			} else 
				titleY = titleBaseY;
			g.DrawImage(apdat_.resEvent_.img[70], x, titleY);
			g.PopClip();
		}
		
		
		
		x = 189;
		y = 225;
		
		apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[ 10], apdat_.resCom_.img[175], 1);
		
		string msg = string.Empty;
		int msgIndex=0;
		if (page_ == 1) {
			msg = "よろしく";
		} else if (page_ == 2) {
			if (cycleIndex == 3) {
				// The message index is (100 - rate) / 20, clamped to the table. For example, rate
				// 85 gives 0 and rate 30 gives 3. On page 4, index 0 draws a heart bubble instead
				// and leaves msg empty.
				msgIndex = AppData.Clamp((100 - pyramidP_[ 6]) / 20,0,
					PYRAMID_RATESUB_MSG.Length-1);
				msg = PYRAMID_RATESUB_MSG[msgIndex];
			}
		} else if (page_ == 3) {
			if (cycleIndex == 3) {
				msgIndex = AppData.Clamp((100 - pyramidP_[ 7]) / 20,0,
					PYRAMID_TENANT_MSG.Length-1);
				msg = PYRAMID_TENANT_MSG[msgIndex];
			}
		} else if (page_ == 4) {
			if (cycleIndex == 3) {
				msgIndex = AppData.Clamp((100 - pyramidP_[ 8]) / 20,0,
					PYRAMID_BEAUTIFUL_MSG.Length-1);
				if (msgIndex == 0) {
					apdat_.Draw_fukidashiHeart(g, x, y-58+4);
				}
				else {
					msg = PYRAMID_BEAUTIFUL_MSG[msgIndex];
				}
			}
		}
		
		// An empty msg measures 0 wide. From cycleIndex 4 on, pages 2 to 4 then fall back to a
		// bubble showing heightScore.
		if (f1.StringWidth(msg) > 0) {
			apdat_.Draw_fukidashi(g, msg, x, y-58+4);
		}
		else if (cycleIndex >= 4) {
			if (page_ == 2 || page_ == 3 || page_ == 4) {
				apdat_.Draw_fukidashiScore(g, heightScore, x, y-58+4);
			}
		}
	}
	
	if (page_ == 7) {
		x = 4;
		apdat_.DrawWindow(g, 152+x, 142, 0, "結果");
		apdat_.DrawBox(g, 50-x/2, 69, 50-x/2+139+x, 171);
		x = 60;
		y = 87;
		
		g.SetColor(SC_WINDOW_BLACK);
		
		int scorePaddingX = 90;
		int scoreStrMergin = 95;
		// Each delta is this run's part minus the stored udat_.contestScorePri_ value.
		// Non-negative deltas print as (+n), and negative ones print in red.
		int ds1 = pyramidP_[11] - udat_.contestScorePri_[ 0];
		int ds2 = pyramidP_[12] - udat_.contestScorePri_[ 1];
		int ds3 = pyramidP_[13] - udat_.contestScorePri_[ 2];
		int dsx = ds1 + ds2 + ds3;
		bool isFirst = false;
		// When this first-time condition holds, the deltas are hidden and the score column shifts
		// 30 px right. The prize row later takes those 30 px back off.
		if (apdat_.save_.ints[ 1] <= 1 
			&& apdat_.save_.ints[ 2] <= 2) {
			isFirst = true;
			scorePaddingX += 30;
		}
		x2 = x;
		y2 = y;
		g.DrawString("形", x2, y2);
		g.DrawString2("<co=0064FF>"+pyramidP_[11]+"</co>点", x2 + scorePaddingX, y2, 4);
		if (!isFirst) {
		    if (ds1 >= 0) {
		    	g.DrawString2("(+"+ds1+")", x2 + scoreStrMergin, y2);
		    } else {
		    	g.DrawString2("(<co=FF0E01>"+ds1+"</co>)", x2 + scoreStrMergin, y2);
		    }
		}
		y2 = y + 18;
		g.DrawString("施設", x2, y2);
		g.DrawString2("<co=0064FF>"+pyramidP_[12]+"</co>点", x2 + scorePaddingX, y2, 4);
		if (!isFirst) {
		    if (ds2 >= 0) {
		    	g.DrawString2("(+"+ds2+")", x2 + scoreStrMergin, y2);
		    } else {
		    	g.DrawString2("(<co=FF0E01>"+ds2+"</co>)", x2 + scoreStrMergin, y2);
		    }
		}
		y2 = y + 36;
		g.DrawString("美しさ", x2, y2);
		g.DrawString2("<co=0064FF>"+pyramidP_[13]+"</co>点", x2 + scorePaddingX, y2, 4);
		if (!isFirst) {
		    if (ds3 >= 0) {
		    	g.DrawString2("(+"+ds3+")", x2 + scoreStrMergin, y2);
		    } else {
		    	g.DrawString2("(<co=FF0E01>"+ds3+"</co>)", x2 + scoreStrMergin, y2);
		    }
		}
		int total = pyramidP_[11] + pyramidP_[12] + pyramidP_[13];
		y2 = y + 54 + 5;
		g.DrawString("合計", x2, y2);
		g.DrawString2("<co=0064FF>"+total+"</co>点", x2 + scorePaddingX, y2, 4);
		if (!isFirst) {
		    if (dsx >= 0) {
		    	g.DrawString2("(+"+dsx+")", x2 + scoreStrMergin, y2);
		    } else {
		    	g.DrawString2("(<co=FF0E01>"+dsx+"</co>)", x2 + scoreStrMergin, y2);
		    }
		}

		// 商品
		y2 = y + 72 + 5;
		g.DrawString("賞品", x2, y2);
		int medalId = GetContestMedalId();
		// Medal ids 0 to 3 select flag bits 4, 8, 16 and 32, and any other id keeps 4, the same as
		// medal 0. The prize is the first entry in itemData_ whose flag_ passes BitUtil.Check for
		// that bit.
		int itemIndexFlag = 4;
		if (medalId == 0) {
			itemIndexFlag = 1<<2;
		} else if (medalId == 1) {
			itemIndexFlag = 1<<3;
		} else if (medalId == 2) {
			itemIndexFlag = 1<<4;
		} else if (medalId == 3) {
			itemIndexFlag = 1<<5;
		}
		ItemData itemData = null;
		for (int s = 0; s < apdat_.itemData_.Length; ++s)
		{
			var item = apdat_.itemData_[s];
			if (!BitUtil.Check(item.flag_, itemIndexFlag))
				continue;
			itemData = item;
			break;
		}
		if (itemData != null) {
			if (isFirst) scorePaddingX -= 30;
			string s = itemData.name_;
			// itemAreaW is 20 px of icon room plus the measured name width. The rank and icon
			// images are stacked at the same spot, and their x changes with Jp().
			int itemAreaW = 20 + f1.StringWidth(LF("10, , "), s);
			if (Jp()) {
				Draw_icon(g, x2 + scorePaddingX - itemAreaW/2, y2-2, 26, itemData.rank_);
				Draw_icon(g, x2 + scorePaddingX - itemAreaW/2, y2-2, 25, itemData.icon_);
			} else {
				Draw_icon(g, x2 + scorePaddingX + itemAreaW/2 - itemAreaW - 8, y2-2, 26, itemData.rank_);
				Draw_icon(g, x2 + scorePaddingX + itemAreaW/2 - itemAreaW - 8, y2-2, 25, itemData.icon_);
			}
			g.SetColor(SC_WINDOW_BLACK);
			g.DrawString(LF("10, -10, +1"), s, x2 + scorePaddingX + itemAreaW/2, y2, 4);
		}

		y = 184;
		Draw_btmMsg(g, " 確認 ", y);
	}

	// Restores the origin saved before the grid, so the offset changes made by the background
	// branches do not reach the caller.
	g.SetOrigin(backupOriginX2, backupOriginY2);
	
	GameView.AddTouch(2);
}
}
}
