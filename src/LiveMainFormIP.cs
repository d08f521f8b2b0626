/*
 * Handles the context-menu and form events of the IP-camera live monitor form. Each handler acts
 * on the area selected in uiaImageArea (SelectPosition, SelectAreaInfo, PlayState), often writes
 * an operation log, and in several cases notifies every client in ServerImpl.Clients.
 * Privacy-guard switching works one of two ways. In live view of a new IP camera, or of a coder
 * targeting one, the same area is restarted on a paired stream type. Otherwise the database is
 * searched for the paired camera channel, and clients are told to switch to it. Downloads,
 * clearing and privacy-guard notifications are sent from a new worker thread, so client calls do
 * not block the UI thread. Fisheye decode-mode handlers also update extraction audio, but only on
 * one fixed monitor/IP index pair.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.GuiLib.VideoControl.Utils;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.Account;
using Lorvolin.Bus.Asx.FW.CommandManage.Operation;

using Lorvolin.Bus.Asx.Logic.Mic;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data;
using Lorvolin.Bus.Asx.Logic.WcfLiveIP.Client.Data;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Logic=Lorvolin.Bus.Asx.Logic;
using Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain;
using Lorvolin.Bus.Asx.FW.APLogLib.RNLog.Operation;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP
{
    /// <summary>
    /// ライブモニタ(IPカメラ用)起動画面
    /// </summary>
    public partial class LiveMainFormIP : Form
    {
        #region 画像部イベント

        /// <summary>
        /// プライバシーガードOFFイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void cmnPrivacyGuardOff_Click(object sender, EventArgs e)
        {

            // Stays auto unless the running stream is s3 or sh3, so any other running stream is
            // restarted as auto. This value is only used in the live branch below.
            int streamType = (int)Logic.Equipments.StreamType.auto;
            IVideoActiveX ctrlVideo = null;
            // The bool result is ignored; only the out parameter matters. ctrlVideo stays null if
            // no video control was found, and then both the live restart and the camera lookup
            // below are skipped.
            uiaImageArea.CheckCroppingAreaEnable(uiaImageArea.SelectPosition, out ctrlVideo);
            // In live view of a new IP camera, or a new IP coder whose target is a new IP camera,
            // the guard is toggled by changing stream type on the same area. The handler then
            // returns whether or not ctrlVideo was found, so no client is notified on this path.
            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                if ((uiaImageArea.SelectAreaInfo.equipmentType == (int)ASRP.CameraInfoExType.EQUI_TYPE_NEW_IP_CAMERA) ||
                   ((uiaImageArea.SelectAreaInfo.equipmentType == (int)ASRP.CameraInfoExType.EQUI_TYPE_NEW_IP_CODER) &&
                    (uiaImageArea.SelectAreaInfo.getTarget == (int)ASRP.CameraInfoExType.EQUI_TYPE_NEW_IP_CAMERA)))
                {
                    if (ctrlVideo != null)
                    {
                        // Turning the guard off maps s3 to s2 and sh3 to sh2. For example, an area
                        // running sh3 is restarted on sh2. cmnPrivacyGuardOn_Click applies the
                        // reverse mapping.
                        if (ctrlVideo.ExecStreamType == (int)Logic.Equipments.StreamType.s3)
                        {
                            streamType = (int)Logic.Equipments.StreamType.s2;
                        }
                        else if (ctrlVideo.ExecStreamType == (int)Logic.Equipments.StreamType.sh3)
                        {
                            streamType = (int)Logic.Equipments.StreamType.sh2;
                        }
                        // The selected area's info, with only streamType replaced, is passed to
                        // StartLiveSingularImage to restart that area.
                        ImageAreaUC.ImageInfo info = uiaImageArea.SelectAreaInfo;
                        info.streamType = streamType;
                        uiaImageArea.StartLiveSingularImage(info);
                    }
                    return;
                }
            }

			// Reached for playback or for other equipment types. In those cases the switch goes
			// through the paired camera channel and a client notification instead of a stream
			// change.
			APLog.RnoteOverUSER("右クリック　プライバシーガード映像 なし");
            // If the exclusion check returns false, the handler stops before any database lookup
            // or notification.
            bool ret = await uiaImageArea.CheckExclusionControl();
            if (ret == false)
            {
                return;
            }

            // Both IDs stay 0 when ctrlVideo is null, the camera is not found, the list query
            // fails, or no paired channel matches. The notification below is still sent with 0 and
            // 0.
            int cameraID = 0;
            int equipmentID = 0;
            if (ctrlVideo != null)
            {
                CameraModel cameraInfo = null;
                // cameraInfo is filled by reference; if it comes back null, the search is skipped.
                ASDBRemoteObjectManager.Instance.ASDB.GetCameraInfo(ctrlVideo.CameraId, ref cameraInfo);

                Collection<CameraModel> cameraList = new Collection<CameraModel>();
                if (cameraInfo != null)
                {
                    // The search runs only over cameras of the same equipment, and only if the
                    // list query returns S_OK.
                    if (ASDBRemoteObjectManager.Instance.ASDB.GetCameraList(cameraInfo.EquipmentId, ref  cameraList) == (int)RESULT.S_OK)
                    {
                        // Turning off requires the current camera to be a privacy-guard channel.
                        // The target is a camera on the same IP address with no privacy guard,
                        // whose ChannelId equals the current camera's AIPrivacyGuardCh. For
                        // example, AIPrivacyGuardCh 2 selects the unguarded channel 2. The break
                        // keeps only the first match.
                        if (cameraInfo.AIPrivacyGuard == (int)CameraInfoExType.CAMERA_PRIVACYGUARD_CH)
                        {
                            foreach (CameraModel info in cameraList)
                            {
                                if (info.IPAddress == cameraInfo.IPAddress)
                                {
                                    if (info.AIPrivacyGuard == (int)CameraInfoExType.CAMERA_PRIVACYGUARD_NO)
                                    {
                                        if (info.ChannelId == cameraInfo.AIPrivacyGuardCh)
                                        {
                                            cameraID = info.CameraId;
                                            equipmentID = info.EquipmentId;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //ClVideoDisplaySwitchingNty to OPERATOR

            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                // Runs on the worker thread. cameraID and equipmentID are captured after the
                // search finishes, so each client receives the same values with callControl set to
                // OPERATING.
                APLog.SeqArrowLiveIpToOpe("ClVideoDisplaySwitchingNty");
                ClVideoDisplaySwitchingNtyData data = new ClVideoDisplaySwitchingNtyData();
                data.CameraID = cameraID;
                data.EquipmentID = equipmentID;
                data.callControl = ConstantManager.CallControls.OPERATING;
                foreach (var client in ServerImpl.Clients)
                {
                    client.ClVideoDisplaySwitchingNty(data);
                }
            });
            // The thread is started and not joined, so the handler returns while the clients are
            // still being called.
            t.Start();
        }


        /// <summary>
        /// プライバシーガードONイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void cmnPrivacyGuardOn_Click(object sender, EventArgs e)
        {

            // Mirror of cmnPrivacyGuardOff_Click. Here s2 becomes s3 and sh2 becomes sh3; any
            // other running stream is restarted as auto.
            int streamType = (int)Logic.Equipments.StreamType.auto;
            IVideoActiveX ctrlVideo = null;
            // As in the Off handler, a null ctrlVideo skips both the live restart and the lookup
            // of the paired camera.
            uiaImageArea.CheckCroppingAreaEnable(uiaImageArea.SelectPosition, out ctrlVideo);
            // Same equipment test as the Off handler. On this path the handler returns without
            // awaiting the exclusion check.
            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                if ((uiaImageArea.SelectAreaInfo.equipmentType == (int)ASRP.CameraInfoExType.EQUI_TYPE_NEW_IP_CAMERA) ||
                   ((uiaImageArea.SelectAreaInfo.equipmentType == (int)ASRP.CameraInfoExType.EQUI_TYPE_NEW_IP_CODER) &&
                    (uiaImageArea.SelectAreaInfo.getTarget == (int)ASRP.CameraInfoExType.EQUI_TYPE_NEW_IP_CAMERA)))
                {
                    if (ctrlVideo != null)
                    {
                        // For example, an area running s2 is restarted on s3.
                        if (ctrlVideo.ExecStreamType == (int)Logic.Equipments.StreamType.s2)
                        {
                            streamType = (int)Logic.Equipments.StreamType.s3;
                        }
                        else if (ctrlVideo.ExecStreamType == (int)Logic.Equipments.StreamType.sh2)
                        {
                            streamType = (int)Logic.Equipments.StreamType.sh3;
                        }
                        ImageAreaUC.ImageInfo info = uiaImageArea.SelectAreaInfo;
                        info.streamType = streamType;
                        uiaImageArea.StartLiveSingularImage(info);
                    }
                    return;
                }
            }

			// Reached for playback or for other equipment types, where the guarded channel must be
			// found in the database.
			APLog.RnoteOverUSER("右クリック　プライバシーガード映像 あり");
            // A false result from the exclusion check ends the handler with no notification.
            bool ret = await uiaImageArea.CheckExclusionControl();
            if (ret == false)
            {
                return;
            }

            // Stay 0 when no guarded channel is found; the notification is sent anyway.
            int cameraID = 0;
            int equipmentID = 0;
            if (ctrlVideo != null)
            {
                CameraModel cameraInfo = null;
                ASDBRemoteObjectManager.Instance.ASDB.GetCameraInfo(ctrlVideo.CameraId, ref cameraInfo);

                Collection<CameraModel> cameraList = new Collection<CameraModel>();
                if (cameraInfo != null)
                {
                    if (ASDBRemoteObjectManager.Instance.ASDB.GetCameraList(cameraInfo.EquipmentId, ref  cameraList) == (int)RESULT.S_OK)
                    {
                        // Reverse of the Off search. The current camera must have no privacy
                        // guard. The target is a privacy-guard channel on the same IP address
                        // whose AIPrivacyGuardCh equals the current ChannelId. The first match
                        // wins.
                        if (cameraInfo.AIPrivacyGuard == (int)CameraInfoExType.CAMERA_PRIVACYGUARD_NO)
                        {
                            foreach (CameraModel info in cameraList)
                            {
                                if (info.IPAddress == cameraInfo.IPAddress)
                                {
                                    if (info.AIPrivacyGuard == (int)CameraInfoExType.CAMERA_PRIVACYGUARD_CH)
                                    {
                                        if (info.AIPrivacyGuardCh == cameraInfo.ChannelId)
                                        {
                                            cameraID = info.CameraId;
                                            equipmentID = info.EquipmentId;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //ClVideoDisplaySwitchingNty to OPERATOR

            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                // Same notification as the Off handler, carrying the guarded channel's IDs, or 0
                // and 0 if none was found.
                APLog.SeqArrowLiveIpToOpe("ClVideoDisplaySwitchingNty");
                ClVideoDisplaySwitchingNtyData data = new ClVideoDisplaySwitchingNtyData();
                data.CameraID = cameraID;
                data.EquipmentID = equipmentID;
                data.callControl = ConstantManager.CallControls.OPERATING;
                foreach (var client in ServerImpl.Clients)
                {
                    client.ClVideoDisplaySwitchingNty(data);
                }
            });
            // Not joined; client calls continue after the click handler has returned.
            t.Start();
        }


        /// <summary>
        /// ストリーム間引Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnStreamControlorg_Click(object sender, EventArgs e)
        {
            //ライブ視聴 オペレーションログ
            OperationLogWriterLap("OPE_LOG_STREAM_CONTROL_ORG", true, true, false, false);

            // In live view, the stream type is rebuilt from the camera's database setting rather
            // than taken from what is playing now.
            if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Live)
            {
                ImageAreaUC.ImageInfo info = uiaImageArea.SelectAreaInfo;
                CameraModel cameraInfo = null;

                ASDBRemoteObjectManager.Instance.ASDB.GetCameraInfo(info.cameraID, ref cameraInfo);

                if (cameraInfo != null)
                {
                    // An auto setting is resolved from the "Stream_auto_1" constant plus one. For
                    // example, a configured value of 0 becomes 1.
                    if (cameraInfo.StreamType == (int)Logic.Equipments.StreamType.auto)
                    {
                        //ストリーム自動としてstream1 or stream2を返却することがある
                        int streamType = ConstantManager.Instance.GetAsInt("Stream_auto_1");

                        info.streamType = streamType + 1;
                    }
                    else
                    {
                        // A fixed setting is used as stored.
                        info.streamType = cameraInfo.StreamType;
                    }

                    //プライバシーガードの映像の場合、プライバシーガードに特化したストリーム種類に変更する
                    if (cameraInfo.AIPrivacyGuard >= (int)CameraInfoExType.CAMERA_PRIVACY_GUARD)
                    {
                        //指定のストリーム種類にプライバシーガードに特化したストリーム種類がない場合、上記2のモザイク設定で元ストリームが決められます。
                        bool channelFlag = cameraInfo.AIPrivacyGuardCh != 0 ? true : false;
                        // For guarded cameras, channelFlag is true when AIPrivacyGuardCh is
                        // nonzero. The stream type is then replaced by its mosaic variant from
                        // ConvertToStreamTypeUsedInMosaic.
                        info.streamType = (int)StreamModeCalculation.ConvertToStreamTypeUsedInMosaic((Logic.Equipments.StreamType)(info.streamType), channelFlag);

                        // Syncs the privacy-guard menu checks with the resulting stream. s2 or sh2
                        // checks Off; every other type checks On.
                        if (info.streamType == (int)Logic.Equipments.StreamType.s2 || (int)Logic.Equipments.StreamType.sh2 == info.streamType)
                        {
                            cmnPrivacyGuardOn.Checked = false;
                            cmnPrivacyGuardOff.Checked = true;
                        }
                        else
                        {
                            cmnPrivacyGuardOn.Checked = true;
                            cmnPrivacyGuardOff.Checked = false;
                        }
                    }
                }
                else
                {
                    // If the camera is missing from the database, the area restarts on auto.
                    info.streamType = (int)Logic.Equipments.StreamType.auto;
                }
                // Restarts the live area with the recomputed info in every live case, guarded or
                // not.
                uiaImageArea.StartLiveSingularImage(info);
            }
			else if (uiaImageArea.PlayState == ImageAreaUC.PlayStateType.Play)
            {
                // In playback, a null play time makes the click do nothing.
                AsDateTime playTime = uiaImageArea.Playtime;
                if (null != playTime)
                {
                    // Playback is stopped and then restarted at the same time, so the stream
                    // choice takes effect from that moment.
                    uiaImageArea.StopPlay();

                    // nextStreamType is true only outside nine-area mode and when PlayStreamMode
                    // is 1. For example, nine-area mode always gives false, which checks stream
                    // control 1.
                    bool nextStreamType = false;
                    if (ImageAreaUC.AreaModeType.NineMode != uiaImageArea.AreaMode
                        && SettingData.Instance.PlayStreamMode == 1)// 通常
                    {
                        nextStreamType = true;
                    }

                    uiaImageArea.GoToPlay(playTime,  Logic.Equipments.SdSearchStatus.NORMAL, nextStreamType);
                    cmnStreamControl1.Checked = !nextStreamType;
                    // The two stream control checks are set opposite to each other to match the
                    // stream just requested.
                    cmnStreamControl2.Checked = nextStreamType;
                }
            }
        }

        /// <summary>
        /// 履歴ダウンロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnDownload_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset from the worker thread through BeginInvoke, after all
            // clients have been called.
            this.Cursor = Cursors.WaitCursor;
            // The time and the selected area are read on the UI thread before the worker starts.
            // The history download uses SelectAreaTime, while the quick downloads use Playtime.
            AsDateTime playTime = uiaImageArea.SelectAreaTime;
            ImageAreaUC.ImageInfo info = uiaImageArea.SelectAreaInfo;
            System.Threading.Thread t = new System.Threading.Thread(() =>
			{
		        //History Export to MAP
				if (null != playTime)
				{
				    ClDownloadNtyData data = new ClDownloadNtyData();
				    data.equipmentID = info.equipmentID;
				    data.cameraID = info.cameraID;
				    data.cameraCH = info.cameraCH;
				    // PlayState is read on the worker thread at send time, not captured before the
				    // thread starts.
				    data.playState = (int)uiaImageArea.PlayState;
				    // Time is sent as GMT, with time zone and summer-time kept as separate fields
				    // so the receiver can rebuild local time.
				    data.selectAreaTime = playTime.Gmt;
				    data.timeZone = playTime.TimeZone;
				    data.summertime = playTime.Summertime;
				    // History type. The quick download handler builds the same data with Playtime
				    // and the Quick type.
				    data.downloadType = ClDownloadNtyData.DownloadType.History;

				    APLog.SeqArrowLiveIpToOpe("ClDownloadNty");
				    foreach (var client in ServerImpl.Clients)
				    {
				        // Every connected client receives the same data object.
				        client.ClDownloadNty(data);
				    }
				}

                // The cursor reset is marshalled back to the UI thread, because the worker may not
                // touch the form directly.
                BeginInvoke(new Action(() => this.Cursor = Cursors.Default));
            });
            // Not joined; the cursor stays as a wait cursor until the worker's BeginInvoke runs.
            t.Start();
        }

        /// <summary>
        /// クイックダウンロードイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnQuickDownload_Click(object sender, EventArgs e)
        {
            // Same flow as cmnDownload_Click, except the time comes from Playtime and the download
            // type is Quick.
            this.Cursor = Cursors.WaitCursor;
            AsDateTime playTime = uiaImageArea.Playtime;
            ImageAreaUC.ImageInfo info = uiaImageArea.SelectAreaInfo;
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                //History Export to MAP
                if (null != playTime)
                {
                    ClDownloadNtyData data = new ClDownloadNtyData();
                    data.equipmentID = info.equipmentID;
                    data.cameraID = info.cameraID;
                    data.cameraCH = info.cameraCH;
                    // Like the history download, PlayState is read inside the worker.
                    data.playState = (int)uiaImageArea.PlayState;
                    data.selectAreaTime = playTime.Gmt;
                    data.timeZone = playTime.TimeZone;
                    data.summertime = playTime.Summertime;
                    data.downloadType = ClDownloadNtyData.DownloadType.Quick;

                    APLog.SeqArrowLiveIpToOpe("ClDownloadNty");
                    foreach (var client in ServerImpl.Clients)
                    {
                        client.ClDownloadNty(data);
                    }
                }

                // Cursor reset on the UI thread after every client call has returned.
                BeginInvoke(new Action(() => this.Cursor = Cursors.Default));
            });
            t.Start();
        }

        /// <summary>
        /// クイックダウンロードALLイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnQuickDownloadAll_Click(object sender, EventArgs e)
        {
            // Playtime is captured once, and all qualifying areas are sent with that same time.
            this.Cursor = Cursors.WaitCursor;
            AsDateTime playTime = uiaImageArea.Playtime;
            System.Threading.Thread t = new System.Threading.Thread(() =>
            {
                //History Export to MAP
                IList<int> mode = uiaImageArea.GetAreaNo( uiaImageArea.AreaMode);
                foreach ( int member in mode)
                {
                    IVideoActiveX ctrlVideo;
                    // An area is sent only if it has a nonzero equipment ID, its equipment type is
                    // EQUI_TYPE_NEW_CAMERA, and CheckCroppingAreaEnable returns false for it.
                    // Areas failing any test are skipped silently.
                    if ((uiaImageArea.AreaImageData[member].imageInfo.equipmentID != 0) &&
                        (uiaImageArea.AreaImageData[member].imageInfo.equipmentType == (int)ASRP.CameraInfoExType.EQUI_TYPE_NEW_CAMERA) &&
                        (uiaImageArea.CheckCroppingAreaEnable(member, out ctrlVideo) == false))
                    {
                        // One Quick notification per qualifying area, each sent to every client.
                        // For example, two qualifying areas and three clients give six calls.
                        ClDownloadNtyData data = new ClDownloadNtyData();
                        data.equipmentID = uiaImageArea.AreaImageData[member].imageInfo.equipmentID;
                        data.cameraID = uiaImageArea.AreaImageData[member].imageInfo.cameraID;
                        data.cameraCH = uiaImageArea.AreaImageData[member].imageInfo.cameraCH;
                        data.playState = (int)uiaImageArea.PlayState;
                        data.selectAreaTime = playTime.Gmt;
                        data.timeZone = playTime.TimeZone;
                        data.summertime = playTime.Summertime;
                        data.downloadType = ClDownloadNtyData.DownloadType.Quick;

                        APLog.SeqArrowLiveIpToOpe("ClDownloadNty");
                        foreach (var client in ServerImpl.Clients)
                        {
                            client.ClDownloadNty(data);
                        }
                    }

                }
                // The cursor is reset once, after the loop over all areas.
                BeginInvoke(new Action(() => this.Cursor = Cursors.Default));
            });
            t.Start();
        }

        /// <summary>
        /// 映像OFFEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void cmnClear_Click(object sender, EventArgs e)
        {
            try
            {
				APLog.RnoteOverUSER("映像OFF");

                // Wait cursor for the exclusion check; the finally block restores it on every
                // exit, including the early return.
                this.Cursor = Cursors.WaitCursor;

                // A false result ends the handler before logging or notifying.
                bool ret = await uiaImageArea.CheckExclusionControl();
                if (ret == false)
                {
                    return;
                }

                //クリアエリア指定有り ログ出力
                OperationLogWriterLap("OPE_LOG_CLEAR", false, false, false, false);

                // The worker only notifies clients. The finally block runs right after Start, so
                // the cursor is restored without waiting for the notifications.
                System.Threading.Thread t = new System.Threading.Thread(() =>
                {
					//映像消去 to MAP
					if (uiaImageArea.AreaMode == ImageAreaUC.AreaModeType.FourMMode)
					{
					    // Four-area mode sends a video-off notification; every other mode sends an
					    // area-clear notification. The same test is repeated per client below.
					    APLog.SeqArrowLiveIpToOpe("ClVideoOffNty");
					}
					else
					{
					    APLog.SeqArrowLiveIpToOpe("ClAreaClearNty");
					}


                    // AreaMode is re-read for each client on the worker thread, so a mode change
                    // during the loop would change which call later clients receive.
                    foreach (var client in ServerImpl.Clients)
                    {
							//映像消去 to MAP
							if (uiaImageArea.AreaMode == ImageAreaUC.AreaModeType.FourMMode)
							{
                            client.ClVideoOffNty();
							}
							else
							{
							    client.ClAreaClearNty();
							}
                    }
                });
                t.Start();

            }
            catch
            {
                throw;
            }
            finally
            {
                // Restores the cursor whether the handler returned early, finished, or threw.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region 撮影部特殊イベント

        /// <summary>
        /// 自動追尾するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnLockOn_Click(object sender, EventArgs e)
        {
            try
            {
                // Lock-on is requested for the selected area first; if it throws, the operation
                // log below is not written.
                uiaImageArea.OperatesCameraManualLockOn(uiaImageArea.SelectPosition);
                OperationLogWriterLap("OPE_LOG_CAM_CLICK_AUTO_CHASE", true, true, false, false);
            }
            catch
            {
                throw;
            }
            finally
            {
                // The cursor is reset to Default on every exit, even though this handler never
                // sets the wait cursor.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region 撮影部超広角イベント

        /// <summary>
        /// 超広角を表示するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDisplay_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnFishEyeDisplay_Click()");
			

            // The fisheye control opens at the window position and image size saved in
            // MaintenanceData. UpdateFishEyeControl(true) is then called before the operation log.
            DisplayFishEyeControl(MaintenanceData.Instance.FishEyeFormWindowPoint, MaintenanceData.Instance.FishEyeFormImageSize);
            UpdateFishEyeControl(true);
            
            //超広角画面表示 オペレーションログ
            OperationLogWriterLap("OPE_LOG_FISHEYE_CONTROL", true, true, false, false);
        }


        /// <summary>
        /// (超広角モード)原画を表示するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecodeFishEye_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnFishEyeDecodeFishEye_Click()");
            // Original fisheye view for the selected area.
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPosition, ImageAreaUC.FishEyeDecodeModeType.FishEye);
            
            //原画表示 オペレーションログ
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_FISHEYE", true, true, false, false);

            // Extraction audio is handled only for monitor index 10 with IP index 0, which the
            // title bar shows as 11-1.
            if (_LiveMonitorIdx == 10 && _LiveMonitorIPIdx == 0)
            {
                // In plain fisheye view, the check's result decides the extraction audio mode. The
                // crop and panorama handlers below also call the check but always set the mode to
                // false.
                bool exAudioFlag = uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);
                if (_exAudioIconAlwaysDisplayMode == true)
                {
                    // Applied only when the audio icon is in always-display mode; otherwise the
                    // check has run but the mode is left unchanged.
                    uiaImageArea.SetExtractionAudioMode(exAudioFlag);
                }
            }
        }
        /// <summary>
        /// (超広角モード)1画面PTZを表示するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecode1PTZ_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnFishEyeDecode1PTZ_Click()");
            // Single cropped PTZ view of the selected fisheye area.
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPosition, ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop1);

            //1P原画表示 オペレーションログ
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_1PTZ", true, true, false, false);

            // Same index gate as the fisheye-view handler, but the check result is discarded and
            // the mode is forced off.
            if (_LiveMonitorIdx == 10 && _LiveMonitorIPIdx == 0)
            {
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);
                if (_exAudioIconAlwaysDisplayMode == true)
                {
                    uiaImageArea.SetExtractionAudioMode(false);
                }
            }
        }
        /// <summary>
        /// (超広角モード)4画面PTZを表示するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecode4PTZ_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnFishEyeDecode4PTZ_Click()");
            // Four cropped PTZ views of the selected fisheye area.
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPosition, ImageAreaUC.FishEyeDecodeModeType.FishEyeCrop4);

            //4P原画表示 オペレーションログ
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_4PTZ", true, true, false, false);

            // Same gate; extraction audio is forced off for this view too.
            if (_LiveMonitorIdx == 10 && _LiveMonitorIPIdx == 0)
            {
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);
                if (_exAudioIconAlwaysDisplayMode == true)
                {
                    uiaImageArea.SetExtractionAudioMode(false);
                }
            }
        }
        /// <summary>
        /// (超広角モード)パノラマ画像を表示するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecodePanorama_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnFishEyeDecodePanorama_Click()");
            // Single panorama view of the selected fisheye area.
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPosition, ImageAreaUC.FishEyeDecodeModeType.FishEyeCropPanorama);

            //原画表示 オペレーションログ
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_PANORAMA", true, true, false, false);

            // Same gate and forced-off extraction audio as the other crop modes.
            if (_LiveMonitorIdx == 10 && _LiveMonitorIPIdx == 0)
            {
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);
                if (_exAudioIconAlwaysDisplayMode == true)
                {
                    uiaImageArea.SetExtractionAudioMode(false);
                }
            }
        }

        /// <summary>
        /// (超広角モード)ダブルパノラマ画像を表示するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFishEyeDecodeDoublePanorama_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnFishEyeDecodeDoublePanorama_Click()");
            // Double panorama view of the selected fisheye area.
            uiaImageArea.OperatesCameraFishEyeDecodeMode(uiaImageArea.SelectPosition, ImageAreaUC.FishEyeDecodeModeType.FishEyeCropDoublePanorama);

            //原画表示 オペレーションログ
            OperationLogWriterLap("OPE_LOG_FISHEYE_DEC_DOUBLE_PANORAMA", true, true, false, false);

            // Same gate and forced-off extraction audio.
            if (_LiveMonitorIdx == 10 && _LiveMonitorIPIdx == 0)
            {
                uiaImageArea.CheckSelectAreaExtractionAudioEnable(true);
                if (_exAudioIconAlwaysDisplayMode == true)
                {
                    uiaImageArea.SetExtractionAudioMode(false);
                }
            }
        }

        /// <summary>
        /// (パノラマ表示)画像を1度右に回転させるEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaR1_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnRotationPanoramaR1_Click()");
            // Relative rotation in degrees: positive values turn right, negative turn left. The
            // four rotation handlers pass +1, +30, -1 and -30.
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPosition, 1);
        }
        /// <summary>
        /// (パノラマ表示)画像を30度右に回転させるEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaR30_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnRotationPanoramaR30_Click()");
            // Turns 30 degrees right from the current angle.
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPosition, 30);
        }
        /// <summary>
        /// (パノラマ表示)画像を1度左に回転させるEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaL1_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnRotationPanoramaL1_Click()");
            // Turns 1 degree left from the current angle.
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPosition, -1);
        }
        /// <summary>
        /// (パノラマ表示)画像を30度左に回転させるEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaL30_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnRotationPanoramaL30_Click()");
            // Turns 30 degrees left from the current angle.
            uiaImageArea.OperatesFishEyeDecodePanoramaRotate(uiaImageArea.SelectPosition, -30);
        }
        /// <summary>
        /// (パノラマ表示)画像をデフォルトの向きにするEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationPanoramaInitial_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnRotationPanoramaInitial_Click()");
            // Unlike the relative rotate calls, this sets the angle absolutely to 0, whatever the
            // current rotation.
            uiaImageArea.OperatesFishEyeDecodePanoramaRotateSet(uiaImageArea.SelectPosition, 0);
        }

        /// <summary>
        /// (ダブルパノラマ表示)画像の上下を通常に設定するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationDoublePanorama0_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnRotationDoublePanorama0_Click()");
            // Turns double-panorama upside-down display off for the selected area.
            uiaImageArea.OperatesFishEyeDecodeDoublePanoramaUpsideDownOff(uiaImageArea.SelectPosition);
        }
        /// <summary>
        /// (ダブルパノラマ表示)画像の上下を逆転させ設定するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnRotationDoublePanorama180_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnRotationDoublePanorama180_Click()");
            // Turns double-panorama upside-down display on for the selected area.
            uiaImageArea.OperatesFishEyeDecodeDoublePanoramaUpsideDownOn(uiaImageArea.SelectPosition);
        }

        #endregion

        #region 撮影部顔分割イベント

        /// <summary>
        /// 顔画像セレクトを表示するEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmnFaceImageSelect_Click(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "★★★cmnFaceImageSelect_Click()");

            //顔追跡の開始を通知
            APLog.SeqArrowLiveIpToOpe("ClFaceTrackStartNty");
            // Clients are notified synchronously on the UI thread before local face tracking
            // starts; a slow client delays StartFaceTrack.
            foreach (var client in ServerImpl.Clients)
            {
                client.ClFaceTrackStartNty();
            }

            // Face tracking starts for the form's image area after every client has been called.
            uiaImageArea.StartFaceTrack();

            //顔画像セレクト オペレーションログ
            OperationLogWriterLap("OPE_LOG_FACE_IMAGE_SELECT", true, true, false, false);
        }
        #endregion

        #region フォーム部イベント
        private void LiveMainFormIP_Load(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "LiveMainFormIP_Load()");

            //タイトルバーの画面番号表記
            int intMonitorIdx = _LiveMonitorIdx + 1;
            // Zero-based indices are shown one-based. For example, monitor 0 and IP 1 append
            // "(1-2)" to the existing title.
            int intIPIdx = _LiveMonitorIPIdx + 1;

            this.Text = this.Text + "(";
            this.Text = this.Text + intMonitorIdx.ToString("d");
            this.Text = this.Text + "-";
            this.Text = this.Text + intIPIdx.ToString("d");
            this.Text = this.Text + ")";

            // Group icons and sequences are loaded only when the default command category is
            // permitted; otherwise both lists are left unloaded.
            if (PermissionController.Instance.QueryCommandCategory(CATEGORY_TYPE_DEFAULT))
            {
                // グループアイコン情報取得
                this.SetGroupList();

                // シーケンス情報取得
                this.SetSequenceList();
            }
        }

        //画面表示開始時に呼び出されるメッセージ
        private void LiveMainFormIP_Shown(object sender, EventArgs e)
        {
            APLog.Print("LiveMainFormIP", APLog.LogLevel.INFO, "LiveMainFormIP_Shown()");

            //Full Screeンボタンを押した時に動作を変更するため非表示に
            if (ConstantManager.Lineup == 290)
            {
                mnuCloseToolStripMenuItem.Visible = false;
            }
            else
            {
                mnuExitToolStripMenuItem.Visible = false;
                mnuFullScreenToolStripMenuItem.Visible = false;
            }
        }
        #endregion
    }
}
