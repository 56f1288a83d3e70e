/*
 * Handles touches for a sub form, runs a staged purchase flow that turns off ads, and paints an
 * isometric minimap. SetTouchValue decodes a packed code whose high 16 bits pick an action and
 * writes the result into GameForm's shared static state. OnTouchEvent diverts camera touches to
 * OnTouchCamera, and in mode 1 it cycles FormX through three pages. PayForRemoveAD advances one
 * step per call through GameDefines.ISGONEXT; ClickButton sets it to 1, and states 2 to 4 return
 * without waiting, so the flow needs repeated calls. MiniMapPainter draws into a buffer sized by
 * GetBufferSpec and keeps its working values in MapPaintState.
 */
using global::form;
using global::main;
using java.lang;
using System;
using System.Threading;
using UnityEngine;
using bririlin.unity.util;
namespace form
{
    public partial class SubForm : MyFormBase
    {
        public static int TYPE_PURCHASE { get; internal set; }

        /// <summary>
        /// The high 16 bits of type choose the action and value carries its payload. Any code with
        /// no matching case goes to the base handler.
        /// </summary>
        public override void SetTouchValue(int type, int value)
        {
            // Drops the low 16 bits, so for example 0x20003 becomes 0x20000 and matches the 2 <<
            // 16 case. The masked value is also what the base handler receives.
            type = (int)(type & 0xffff0000);
            java.lang.JThread clickThread;
            switch (type)
            {
                case 1 << 16:
                    // value is a bit index into the key mask: value 3 sends key bit 8.
                    canvas_.KeyClick(1 << value);
                    break;
                case 2 << 16:
                    // select_ holds the absolute item index. When type_ is not 1, it is turned
                    // into a cursor position relative to the current scroll.
                    select_ = value;
                    if (type_ != 1)
                    {
                        if (GameForm.ModeForm == 1)
                        {
                            GameForm.FormY = 1;
                            // Mode 1 lays items out two per scroll row. With select_ 7 and
                            // scrollValue_ 2, the offset is 3, so StatusX is 1, StatusY is 1 and
                            // FormPageNow is 2. If select_ is below scrollValue_ * 2, the
                            // truncating / and % give negative or zero results.
                            GameForm.StatusX = (select_ - scrollValue_ * 2) % 2;
                            GameForm.StatusY = (select_ - scrollValue_ * 2) / 2;
                            GameForm.FormPageNow = scrollValue_;
                        }
                        else
                        {
                            // List layout: StatusY is the row inside the visible window and FormY
                            // stores the scroll offset. For example, select_ 5 with scroll 3 gives
                            // StatusY 2.
                            GameForm.StatusY = select_ - scrollValue_;
                            GameForm.FormY = scrollValue_;
                        }
                    }
                    break;
                case 12 << 16:
                    GameForm.MenuSubY = value;
                    // Choosing a sub-menu entry also restarts its timer and leaves mode 1, which
                    // changes how later select and scroll codes are mapped.
                    GameForm.MenuSubTime = 0;
                    GameForm.ModeForm = 0;
                    break;
                case 13 << 16:
                    GameForm.YesNoX = value;
                    break;
                case 14 << 16:
                    GameForm.EventYesNo = value;
                    break;
                case 15 << 16:
                    GameForm.StatusX = value;
                    break;
                case 4 << 16:
                    // Recomputes the same cursor fields from the existing select_, so the cursor
                    // keeps pointing at the same absolute item after a scroll. Unlike the select
                    // case, this runs whatever type_ is.
                    scrollValue_ = value;
                    if (GameForm.ModeForm == 1)
                    {
                        GameForm.FormY = 1;
                        GameForm.StatusX = (select_ - scrollValue_ * 2) % 2;
                        GameForm.StatusY = (select_ - scrollValue_ * 2) / 2;
                        GameForm.FormPageNow = scrollValue_;
                    }
                    else
                    {
                        GameForm.StatusY = select_ - scrollValue_;
                        GameForm.FormY = scrollValue_;
                    }
                    break;
                case 27 << 16:
                    main.Main.QRCode = true;
                    GameDefines.canclickbutton = true;
                    // A non-zero orientation is saved in nowScreen before the app is forced to
                    // orientation 0.
                    if (app_.GetOrientation() != 0)
                    {
                        GameDefines.nowScreen = app_.GetOrientation();
                        app_.SetOrientation(0);
                    }
                    break;
                case 28 << 16:
                    // OnClick runs on its own thread, and the site URL is opened straight away on
                    // this thread without waiting for it.
                    clickThread = new JThread(new ThreadStart(this.OnClick));
                    clickThread.Start();
                    UnityEngine.Application.OpenURL(GameDefines.ButtonsURL_SeltSite);
                    break;
                case 5 << 16:
                    GameForm.FormX = value;
                    break;
                case 26 << 16:
                    //NOP
                    break;
                default:
                    base.SetTouchValue(type, value);
                    break;
            }
        }

        /// <summary>
        /// Reports a site-button click over HTTP. The isclick field is 0 the first time on this
        /// device, because the key is missing and then gets set, and 1 on every later call. Any
        /// exception is only logged as a warning.
        /// </summary>
        private void OnClick()
        {
            try
            {
                int clickInt = 0;
                if (UnityEngine.PlayerPrefs.HasKey("isclick"))
                {
                    clickInt = 1;
                }
                else
                {
                    UnityEngine.PlayerPrefs.SetInt("isclick", 1);
                }


                // Each field starts with '&' and is added directly after URL_SITECLICK in the
                // order pid, channel, roleid, buttonid, isclick. buttonid is always 0.
                string channel = "&channel=" + ThirdPartyPlatform.ChannelId;
                string pid = "&pid=" + GameDefines.GAME_ID;
                string roleId = "&roleid=" + Singleton<Globals>.Instance.MGameDataManager.MActorData.PlayerID;
                string buttonId = "&buttonid=" + 0;
                string clickIs = "&isclick=" + clickInt;
                string url = cfg.MyConfig.URL_SITECLICK + pid + channel + roleId + buttonId + clickIs;
                bririlin.unity.io.Http.Connect(url, null, false);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e);
            }
        }

        /// <summary>
        /// Returns false when the touch is handled here: component 17, or in mode 1 a page tab or
        /// page arrow. Returns true in all other cases.
        /// </summary>
        public override bool OnTouchEvent(bririlin.unity.surface.TouchEvent e)
        {
            bririlin.unity.surface.TouchComponent touched = e.component;
            if (e.component.id == 17)
            {
                this.OnTouchCamera(e.type, e.component.value, e);
                return false;
            }
            if (GameForm.ModeForm == 1)
            {
                bool passOn = true;
                int pageStep = 0;
                switch (touched.id)
                {
                    case 3:
                        // Only component-3 values whose high 16 bits are 0x50000 count as page
                        // tabs; their low 16 bits give the page index.
                        if ((touched.value & 0xffff0000L) != 0x50000L)
                        {
                            break;
                        }
                        if ((e.type == 1) || (e.type == 2))
                        {
                            // The step is the distance from the current page to the tab. For
                            // example, FormX 0 and tab 2 give a step of 2, so the page becomes (0
                            // + 2 + 3) % 3 = 2. A tab touch is consumed even for event types that
                            // do not move the page.
                            pageStep = (touched.value & 0xffff) - GameForm.FormX;
                        }
                        passOn = false;
                        break;

                    case 18:
                        if (e.type == 5)
                        {
                            // On event type 5, a value of 0x10 plays effect style 2 drifting left
                            // and moves one page back. Any other value plays style 3 drifting
                            // right and moves one page forward.
                            var effect = view_.AddEffect(0, touched.paintX, touched.paintY, (touched.value != 0x10) ? 3 : 2, touched);
                            if (touched.value == 0x10)
                            {
                                effect.vx_ = -10f;
                                pageStep = -1;
                            }
                            else
                            {
                                effect.vx_ = 10f;
                                pageStep = 1;
                            }
                            passOn = false;
                        }
                        break;
                }
                if (pageStep != 0)
                {
                    // Adding 3 before the modulo keeps the result non-negative for negative steps;
                    // from page 0 a step of -1 gives (0 - 1 + 3) % 3 = 2.
                    GameForm.FormX = ((GameForm.FormX + pageStep) + 3) % 3;
                    // Changing the page resets the cursor, the scroll and the sub-page, so the new
                    // page opens at its first item.
                    GameForm.StatusX = 0;
                    GameForm.StatusY = 0;
                    GameForm.FormPageNow = 0;
                    scrollValue_ = 0;
                    select_ = 0;
                    // Plays highlight effect 1 on the newly active page's tab; nothing is played
                    // if the view has no such tab.
                    bririlin.unity.surface.TouchComponent tab = view_.GetComponent(3, 0x50000 | GameForm.FormX);
                    if (tab != null)
                    {
                        view_.AddEffect(1, tab.paintX, tab.paintY, -1, tab);
                    }
                }
                return passOn;
            }
            return true;
        }

        public void OnTouchCamera(int type, int v, bririlin.unity.surface.TouchEvent e)
        {
            // mapX and mapY move the touch from screen-centre coordinates into a 240-wide space
            // centred on 120. This matches the minimap layout that MiniMapPainter uses at a 240
            // width.
            int mapX = (e.x - (view_.GetGameWidth() / 2)) + 120;
            int mapY = (e.y - (view_.GetGameHeight() / 2)) + 120;
            int touchX = e.x;
            int touchY = e.y;
            float dx = e.dx;
            float dy = e.dy;
            switch (type)
            {
                case 0:
                    TDragOn = 0;
                    TDragStart = 0;
                    bririlin.unity.util.Log.Info(("TYPE_DOWN " + mapX) + "," + mapY, null);
                    touchCameraPoint_.RemoveAllElements();
                    touchCameraSpeed_.Set(0f, 0f, 0f);
                    touchDragCamera_ = true;
                    touchBuildDrag_ = false;
                    // left is the minimap's x origin on the real screen, the same formula as WX in
                    // MiniMapPainter. The hit rectangle is the screen size scaled by 1/7, placed
                    // at the camera offset scaled by 1/7 from that origin.
                    int left = ((view_.GetGameWidth() / 2) + (GameForm.MapMaxY * 4)) - (((GameForm.MapMaxX * 4) + (GameForm.MapMaxY * 4)) / 2) - 2;
                    if (bririlin.unity.math.BririlinMath.CheckHitPointRect(touchX, touchY, left + (GameForm.CameraX / 7), (view_.GetGameHeight() / 2) - 60 + (GameForm.CameraY / 7), view_.GetGameWidth() / 7, view_.GetGameHeight() / 7))
                    {
                        // A press inside that rectangle marks a viewport drag, which changes what
                        // the later click and drag events do.
                        touchBuildDrag_ = true;
                    }
                    return;

                case 1:
                    bririlin.unity.util.Log.Info(string.Concat(new object[] { "TYPE_UP ", mapX, ",", mapY, "    ", touchCameraPoint_.Size(), "  dx=", dx, ",", dy }), null);
                    touchBuildDrag_ = false;
                    TDragStart = 0;
                    return;

                case 5:
                    bririlin.unity.util.Log.Info(string.Concat(new object[] { "TYPE_CLICK ", mapX, ",", mapY, " ", touchCameraPoint_.Size(), " dx=", dx, ",", dy }), null);
                    // A click only acts if no drag passed the movement threshold since the press.
                    // A press inside the rectangle sends KEY_OK; otherwise the pointer jumps to
                    // the touched spot.
                    if (TDragStart == 0)
                    {
                        if (touchBuildDrag_)
                        {
                            canvas_.KeyClick(bririlin.unity.ui.Canvas.KEY_OK);
                        }
                        else
                        {
                            // Subtracts the minimap origin at a 240 width and multiplies by 7 to
                            // reach pointer units. With MapMaxX = MapMaxY = 64 the origin is 118,
                            // so a touch at the screen centre (mapX 120, mapY 120) gives PointerX
                            // 14 and PointerY 420.
                            GameForm.PointerX = (mapX - ((120 + (GameForm.MapMaxY * 4)) - (((GameForm.MapMaxX * 4) + (GameForm.MapMaxY * 4)) / 2) - 2)) * 7;
                            GameForm.PointerY = (mapY - 60) * 7;
                        }
                    }
                    return;

                case 8:
                    bririlin.unity.util.Log.Info(string.Concat(new object[] { "TYPE_GRID_DRAG ", mapX, ",", mapY, " ", dx, ",", dy }), null);
                    if (!touchBuildDrag_)
                    {
                        return;
                    }
                    // Movement of 2 or more on either axis in a single event sets TDragStart to 1.
                    // It stays 1 until the next press or release, and only then does the pointer
                    // follow the finger.
                    if ((((dx >= 2f) || (dx <= -2f)) || (dy >= 2f)) || (dy <= -2f))
                    {
                        TDragStart = 1;
                    }
                    if (TDragStart != 1)
                    {
                        return;
                    }
                    if ((dx != 0f) || (dy != 0f))
                    {
                        GameForm.PointerX = ((mapX - ((120 + (GameForm.MapMaxY * 4)) - (((GameForm.MapMaxX * 4) + (GameForm.MapMaxY * 4)) / 2) - 2)) * 7);
                        GameForm.PointerY = (mapY - 60) * 7;
                    }
                    return;

                case 12:
                    // A pinch is only logged; it does not move the camera.
                    bririlin.unity.util.Log.Info("TYPE_PINCH " + mapX + "," + mapY, null);
                    return;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Runs one step of the purchase flow per call, chosen by ISGONEXT. In every dialog, result
        /// 4 is treated as acceptance and 8 or 2 as refusal. Returns false only after a refusal or
        /// while state 4 sees IsBuy 0; every other path returns true.
        /// </summary>
        public bool PayForRemoveAD()
        {
            if (GameDefines.ISGONEXT == 1)
            {
                // The offer is shown only once login has finished, the price is not exactly the
                // string "0.00" and the ad-off purchase is not already paid. Otherwise the method
                // returns true and stays in state 1, so it keeps checking on later calls.
                if (GameDefines.USERLOGINISFINISH && !"0.00".Equals(Assets.MonkeyScript.MonkeyGameLog.OfflineGamePrice) && !GameDefines.PaySuccess_removeAD)
                {
                    Debug.LogWarning("从服务器返回的价格是：" + Assets.MonkeyScript.MonkeyGameLog.OfflineGamePrice + "----WB");
                    bririlin.unity.ui.Dialog dialog = new bririlin.unity.ui.Dialog(3, "付费解锁广告");
                    dialog.SetText("只需" + Assets.MonkeyScript.MonkeyGameLog.OfflineGamePrice + "元 ,即可去除广告，畅游长安！");
                    dialog.SetButtons(new string[] { "前往购买", "取消" });
                    // Accepting moves to state 2. A dialog result that is neither acceptance nor
                    // refusal falls through to return true, still in state 1, so the offer appears
                    // again on the next call.
                    int num = dialog.Show();
                    if (num == 4)
                    {
                        Debug.LogWarning("点击了是按钮");
                        GameDefines.ISGONEXT = 2;
                        return true;
                    }
                    if ((num == 8) || (num == 2))
                    {
                        Debug.LogWarning("点击了否或者取消按钮");
                        GameDefines.ISGONEXT = 0;
                        AppData.b_isClickToPurchase = false;
                        return false;
                    }
                }
                return true;
            }
            if (GameDefines.ISGONEXT == 2)
            {
                // Sends the order request once and moves to state 3, which then polls for the
                // order.
                NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID, ThirdPartyPlatform.ChannelId);
                Debug.LogWarning("向服务器发送了订单信息的包----WB");
                GameDefines.ISGONEXT = 3;
                return true;
            }
	        if (GameDefines.ISGONEXT == 3)
	        {
		        // When the order has been created, its id is written through the out parameter
		        // into AppData.BuyGameorderID, which state 4 uses.
		        if (Singleton<Globals>.Instance.MCYReceiver.IfGetOrderFinish(GameDefines.GoodsId, out AppData.BuyGameorderID))
		        {
			        GameDefines.ISGONEXT = 4;
			        Debug.LogWarning("GameDefines.ISGONEXT = " + GameDefines.ISGONEXT);
			        return true;
		        }
                else if (CYReceiver.PayFailed)
                {
                    Debug.LogWarning("购买失败----WB");
                    // The failure flag is cleared before the dialog so this failure is not handled
                    // again on the next call.
                    CYReceiver.PayFailed = false;
                    bririlin.unity.ui.Dialog dialog3 = new bririlin.unity.ui.Dialog(3, "购买失败");
                    dialog3.SetText("购买失败，请重新购买");
                    dialog3.SetButtons(new string[] { "购买", "取消" });
				    int num3 = dialog3.Show();
				    if (num3 == 4)
				    {
					    Debug.LogWarning("点击了是按钮");
                        // Retrying sends a new order request and stays in state 3, so polling
                        // starts again for the new order.
                        NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID, ThirdPartyPlatform.ChannelId);
                        Debug.LogWarning("再次向服务器发送了订单信息的包----WB");
					    return true;
				    }
				    if (num3 == 8 || num3 == 2)
				    {
					    GameDefines.ISGONEXT = 0;
					    AppData.b_isClickToPurchase = false;
					    return false;
				    }
                }
                return true;
            }
            if (GameDefines.ISGONEXT == 4)
            {
                // Once this order's payment is confirmed, asks the server for the purchase status
                // on every call while ISGONEXT stays 4.
                if (Singleton<Globals>.Instance.MCYReceiver.IfPayOrderFinish(AppData.BuyGameorderID))
                {
                    Debug.LogWarning("IfPayOrderFinish包验证的结果是：" + Singleton<Globals>.Instance.MCYReceiver.IfPayOrderFinish(AppData.BuyGameorderID) + "----WB");

                    NetSender.Instance.SendGetPayIsBuy();
                    Debug.LogWarning("GameDefines.ISGONEXT = " + GameDefines.ISGONEXT + "----WB");
                }
                else if (CYReceiver.PayFailed)
                {
                    // SENDPACKAGAIN limits the status query to one resend while a failure is
                    // flagged.
                    if (GameDefines.SENDPACKAGAIN)
                    {
                        NetSender.Instance.SendGetPayIsBuy();
                        GameDefines.SENDPACKAGAIN = false;
                    }
                    // IsBuy 0 returns false while a status answer is awaited; only IsBuy 2 leads
                    // to the retry dialog.
                    if (GameDefines.IsBuy == 0)
                    {
                        return false;
                    }
                    if (GameDefines.IsBuy == 2)
                    {
						CYReceiver.PayFailed = false;
						Debug.LogWarning("购买失败----WB");
						bririlin.unity.ui.Dialog dialog4 = new bririlin.unity.ui.Dialog(3, "购买失败");
						dialog4.SetText("购买失败，请重新购买");
						dialog4.SetButtons(new string[] { "购买", "取消" });
						int num4 = dialog4.Show();
						if (num4 == 4)
						{
							Debug.LogWarning("点击了是按钮");
							// Retrying here sends a new order request but stays in state 4, which
							// keeps polling the payment of BuyGameorderID.
							NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID, ThirdPartyPlatform.ChannelId);
							Debug.LogWarning("再次向服务器发送了订单信息的包----WB");
							return true;
						}
						if (num4 == 8 || num4 == 2)
						{
							GameDefines.ISGONEXT = 0;
							AppData.b_isClickToPurchase = false;
							return false;
						}
						// Reached only when the retry dialog result is neither acceptance nor
						// refusal; IsBuy goes back to 0.
						GameDefines.IsBuy = 0;
                    }                    
                }
                return true;
            }
            if (GameDefines.ISGONEXT == 5)
            {
                Debug.LogWarning("GameDefines.ISGONEXT =" + GameDefines.ISGONEXT + "----WB");
                Debug.LogWarning("支付完成---WB");
                Debug.LogWarning("开始关闭广告---WB");
                // State 5 turns off ads, returns to state 0, clears the purchase-click flag and
                // shows a confirmation dialog.
                this.CloseAD_Success();
                Debug.LogWarning("关闭广告成功---WB");
                GameDefines.ISGONEXT = 0;
                AppData.b_isClickToPurchase = false;
                bririlin.unity.ui.Dialog dialog5 = new bririlin.unity.ui.Dialog(0, "解锁广告成功");
                dialog5.SetText("恭喜解锁广告成功！！");
                dialog5.Show();
                return true;
            }
            return true;
        }

        /// <summary>
        /// Tells the TalkingDataGA plugin to close Android ads, sets the in-memory paid and
        /// ad-disabled flags, then writes 1 to the SYSSAVEI_CLOSEAD system slot and saves the
        /// system data.
        /// </summary>
        public void CloseAD_Success()
        {
            Debug.LogWarning("通知TalkingDataGA调取AndroidADClose()方法----WB");
            TalkingDataGA.AndroidADClose();
            Debug.LogWarning("TalkingDataGA调取AndroidADClose()方法完毕----WB");
            AppData.m_IsPaySuccess_removeAD = 1;
            GameDefines.ADMOB_ENABLE = false;
            apdat_.sysSave_.ints[AppData.SYSSAVEI_CLOSEAD] = 1;
            apdat_.SaveSystem();
        }

        /// <summary>
        /// Starts the purchase flow. It sets the goods id, puts PayForRemoveAD in state 1, clears
        /// any old failure flag and starts a login. If the SDK flag is set and the user is already
        /// logged in, and SDK login is in use, no login is started.
        /// </summary>
        public void ClickButton()
        {
            GameDefines.GoodsId = "offline_ad_off_case0";
            GameDefines.ISGONEXT = 1;
            CYReceiver.PayFailed = false;
            AppData.b_isClickToPurchase = true;
            UnityEngine.Debug.LogWarning((object)"即将拉起游戏登录模块");
            if (GameDefines.sdkHasTellUseMScript && !GameDefines.USERLOGINISFINISH)
            {
                TalkingDataGA.Login();
                UnityEngine.Debug.LogWarning((object)"拉起游戏登录模块完成");
            }
            else if (!ThirdPartyPlatform.useSDKLogin)
            {
                Debug.LogWarning("WB-----4444444444444444444");
                ThirdPartyPlatform.AtlanticLogin();
                UnityEngine.Debug.LogWarning((object)"即将开始执行和JAVA服务器的通讯---WB");
            }
        }

        /// <summary>
        /// Holds the painter's working values; Paint overwrites them on every call.
        /// </summary>
        private class MapPaintState
        {
            internal int sw;
            internal int gameWidth;
            internal float s;
            internal int t;
            internal int y1;
            internal int x1;
            internal int t2;
            internal SubForm owner;
        }

        /// <summary>
        /// WX and TMapY are the screen origin of the isometric grid for the current frame.
        /// </summary>
        private class MiniMapPainter
        {
            internal int WX;
            internal int TMapY;
            internal SubForm.MapPaintState state;
            internal SubForm owner;

            internal bool Paint(bririlin.unity.ui.Graphics G2, bririlin.unity.graphics.Offscreen ofs)
            {
                state.sw = owner.view_.GetSideSoftWidth();
                // gameWidth is at least 240 plus both side widths. s is the usable width divided
                // by 240; for example a width of 480 with no side width gives s = 2.
                state.gameWidth = AppData.ClampMin(owner.view_.GetGameWidth(), 240 + (state.sw * 2));
                state.s = (state.gameWidth - (state.sw * 2)) / ((float)240);
                // Centres the diamond-shaped map horizontally. With gameWidth 480 and a 64 by 64
                // map, WX = 240 + 256 - 256 - 2 = 238.
                WX = (state.gameWidth / 2) + (GameForm.MapMaxY * 4) - (((GameForm.MapMaxX * 4) + (GameForm.MapMaxY * 4)) / 2) - 2;
                TMapY = (owner.view_.GetGameHeight() / 2) - 60;
                G2.SetColor(6, 150, 0xff);
                // Draws an outer panel and a lighter inner panel, then clips so the sky gradient
                // stays inside the inner area.
                G2.FillRect((float)0, (float)0x16, state.gameWidth, (owner.view_.GetGameHeight() - 40) - 16);
                G2.SetColor(0xa1, 0xd3, 0xee);
                G2.FillRect((float)8, (float)30, state.gameWidth - 16, (owner.view_.GetGameHeight() - 30) - 48);
                G2.SetClip((float)10, (float)0x20, state.gameWidth - 20, owner.view_.GetGameHeight() - 50);
                state.t = 0;
                // The sky is n = (height - 82) / 2 bands, each 2 pixels tall, with colours
                // interpolated by integer division. For height 482, n is 200, and band 100 has red
                // 48 + 149 * 100 / 200 = 122. When n is 0 or below, no band is drawn.
                while (state.t < ((owner.view_.GetGameHeight() - 82) / 2))
                {
                    int[] skyTop = new int[] { 0x30, 0xa2, 0xe0 };
                    int[] skyBottom = new int[] { 0xc5, 0xe7, 0xfa };
                    G2.SetColor(skyTop[0] + ((((skyBottom[0] - skyTop[0]) * state.t) / ((owner.view_.GetGameHeight() - 82) / 2))), skyTop[1] + ((((skyBottom[1] - skyTop[1]) * state.t) / ((owner.view_.GetGameHeight() - 82) / 2))), skyTop[2] + ((((skyBottom[2] - skyTop[2]) * state.t) / ((owner.view_.GetGameHeight() - 82) / 2))));
                    G2.FillRect((float)10, (float)(32 + (state.t * 2)), state.gameWidth - 20, (float)2);
                    state.t++;
                }
                G2.ClearClip();
                for (state.y1 = 0; state.y1 < GameForm.MapMaxY; state.y1++)
                {
                    for (state.x1 = 0; state.x1 < GameForm.MapMaxX; state.x1++)
                    {
                        // Tiles in the two outer rows and columns on each side are skipped.
                        if (((state.x1 >= 2) && (state.y1 >= 2)) && ((state.x1 < (GameForm.MapMaxX - 2)) && (state.y1 < (GameForm.MapMaxY - 2))))
                        {
                            // Tile height lifts the tile by (height / 20) * 2 pixels with integer
                            // division, so a height of 45 lifts it 4 pixels.
                            state.t2 = GameForm.MapTakasa[state.x1][state.y1] / 20 * 2;
                            if (GameForm.MapIndex[state.x1][state.y1] == 0)
                            {
                                // Isometric placement puts the tile at x = WX - 4 + 4 * (x1 - y1)
                                // and y = TMapY + 2 * (x1 + y1) - lift - 1. Tile types 0 to 2 pick
                                // different 11 by 9 icons from row 0x20 of the icon sheet.
                                G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 1, 0x20, 11, 9);
                            }
                            else if (GameForm.MapIndex[state.x1][state.y1] == 1)
                            {
                                G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 0x22, 0x20, 11, 9);
                            }
                            else if (GameForm.MapIndex[state.x1][state.y1] == 2)
                            {
                                G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 0x17, 0x20, 11, 9);
                            }
                            else if (GameForm.MapIndex[state.x1][state.y1] == 3)
                            {
                                // Tile type 3 takes its icon from the building mode found through
                                // MapData, then BillKentiku, then KentikuMode. Modes 5 and 6 share
                                // the same icon.
                                if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[state.x1][state.y1]]] == 5)
                                {
                                    G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 12, 0x20, 11, 9);
                                }
                                else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[state.x1][state.y1]]] == 1)
                                {
                                    G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 0x2d, 0x20, 11, 9);
                                }
                                else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[state.x1][state.y1]]] == 8)
                                {
                                    G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 0x38, 0x20, 11, 9);
                                }
                                else if (GameForm.KentikuMode[GameForm.BillKentiku[GameForm.MapData[state.x1][state.y1]]] == 6)
                                {
                                    G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 12, 0x20, 11, 9);
                                }
                                else
                                {
                                    G2.DrawImage(GameForm.imgDataIcon, (WX - 4) + (state.x1 * 4) - (state.y1 * 4), (TMapY + (state.x1 * 2)) + (state.y1 * 2) - state.t2 - 1, 0x43, 0x20, 11, 9);
                                }
                            }
                        }
                    }
                }
                // Always reports success.
                return true;
            }

            /// <summary>
            /// Requests a buffer the size of the game screen in ARGB32 with point filtering, so the
            /// small tile icons are scaled without smoothing.
            /// </summary>
            internal void GetBufferSpec(out int width, out int height, out bririlin.unity.ui.Image.Format format, out bririlin.unity.ui.Image.Filter filterMode)
            {
                width = owner.view_.GetGameWidth();
                height = owner.view_.GetGameHeight();
                format = bririlin.unity.ui.Image.Format.ARGB32;
                filterMode = bririlin.unity.ui.Image.Filter.Point;
            }
        }
    }
}
