/*
 * Moves ES920LR3 parameter values between three places: the module's text reply, the form's
 * controls, and CSV files through Es920lr3Param. loadModuleParameter splits a "key : value" reply
 * into the shared ModuleParameter collection, picks the protocol layout and node, fills every
 * control from fixed keys, and then asks the port for the version. SetData and GetData convert
 * between an Es920lr3Param and the controls. The import handler feeds ImportCsv into SetData, and
 * the export handler passes GetData to ExportCsv. Both record ModuleParameterFilePath and switch
 * the overwrite-save button. The protocol handlers rebuild the node list and track the current
 * layout in protocolType.
 */
using ES920LRx_SettingTool.Data.Database;
using ES920LRx_SettingTool.Util;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms {
    /// <summary>
    /// ES920LRx_SettingToolメイン画面
    /// </summary>
	public partial class ES920LR3FirmSetting : Form {
        #region 読み出し用

        /// <summary>
        /// モジュールのパラメータ読み出し
        /// </summary>
        /// <param name="resultShow">get moduleパラメータ取得結果</param>
        /// <returns>パラメータ読み出し結果(成功:true, 失敗：false)</returns>
        private bool loadModuleParameter(string resultShow) {
            // One try block covers every step, including the version query at the end. Any
            // exception stops the remaining assignments and leaves the controls already set as
            // they are. Such an exception can come from reading ModuleParameter, from a failed
            // int.Parse, from a NumericUpDown value outside its Minimum/Maximum range, or from the
            // port. The catch then shows the error dialog and returns false.
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("モジュールからパラメータ読み出し"));
                // 改行区切りで分割
                string[] sepNewline = { "\r\n" };
                // The reply is split on CRLF only and empty entries are kept. The loop below
                // discards empty lines and lines without a colon.
                string[] lines = resultShow.Split(sepNewline, StringSplitOptions.None);
                // ModuleParameter is emptied before refilling, so keys from an earlier read cannot
                // leak into this one. The Count test only skips Clear when the collection is
                // already empty.
                if (ModuleParameter.Count != 0)
                {
                    ModuleParameter.Clear();
                }
                foreach (var line in lines)
                {
                    if (!line.Equals("") && line.Contains(':'))
                    {
                        // Split cuts at every colon, and only pieces 0 and 1 are used, both
                        // trimmed. For example, "Channel : 3" becomes key "Channel" and value "3";
                        // any text after a second colon is not kept.
                        string[] keyValue = line.Split(':');
                        ModuleParameter.Add(keyValue[0].Trim(), keyValue[1].Trim());
                    }
                }

                // プロトコル識別内容によって表示を設定。
                // ES920LR3の読み出し結果かをチェック
                if (!ModuleParameter.ContainsKey("Protocol Type"))
                {
                    // The presence of "Protocol Type" is the check that the reply came from an
                    // ES920LR3. Without it, the FormatException goes straight to the catch, which
                    // reports a read failure and returns false.
                    throw new FormatException("ES920LR3以外のモジュールから読み出しています。");
                }
                var protocol = ModuleParameter["Protocol Type"];
                // node is read once here and reused below for the node combo and for enabling the
                // power-saving panels.
                var node = ModuleParameter["Node"];
                // An exact match selects the non-routing layout. ChangeProtocolPrivateLoRa
                // rebuilds comboBox_node, so the node index is set only after that call. Any node
                // other than "Coordinator" maps to index 1.
                if (protocol.Equals("Private LoRa"))
                {
                    // プロトコル設定：Private Lora
                    this.protocolType = Protocol.LoRa;
                    this.comboBox_protocol.SelectedIndex = 0;
                    ChangeProtocolPrivateLoRa();

                    // モジュールの親子機確認
                    if (node.Equals("Coordinator"))
                    {
                        // ノード設定：Coordinator
                        this.comboBox_node.SelectedIndex = 0;
                    }
                    else
                    {
                        // ノード設定：EndDevice
                        this.comboBox_node.SelectedIndex = 1;
                    }
                }
                else
                {
                    // モジュール親子機確認
                    this.comboBox_node.Items.Clear();
                    // Every protocol other than "Private LoRa" gets the routing node list, whose
                    // entry at index 2 is used below for any node that is neither Coordinator nor
                    // EndDevice. A protocol string matching none of the three known names still
                    // fills this list but leaves protocolType and the protocol combo unchanged.
                    this.comboBox_node.Items.AddRange(this.routingNodeList.ToArray());

                    if (protocol.Equals("Private LoRa with Static Routing"))
                    {
                        // プロトコル選択：Private Lora With Statec Routing
                        this.protocolType = Protocol.LoRaRouting;
                        this.comboBox_protocol.SelectedIndex = 1;
                        ChangeProtocolPrivateLoRaStaticRouting();
                    }
                    else if (protocol.Equals("FSK with Static Routing"))
                    {
                        // プロトコル選択：FSK With Statec Routing
                        this.protocolType = Protocol.Fsk;
                        this.comboBox_protocol.SelectedIndex = 2;
                        ChangeProtocolFsk();
                    }

                    // モジュールの親子機確認
                    if (node.Equals("Coordinator"))
                    {
                        // ノード設定：Coordinator
                        this.comboBox_node.SelectedIndex = 0;
                    }
                    else if (node.Equals("EndDevice"))
                    {
                        // ノード設定：EndDevice
                        this.comboBox_node.SelectedIndex = 1;
                    }
                    else
                    {
                        // ノード設定：Router
                        this.comboBox_node.SelectedIndex = 2;
                    }
                }

                // Contains matches both "Private LoRa" and "Private LoRa with Static Routing".
                // Both LoRa variants therefore take bandwidth and spreading factor and derive the
                // data rate through SelectDatarate; only the other branch reads "Data Rate" from
                // the module.
                if (protocol.Contains("Private LoRa"))
                {
                    // 帯域幅、拡散度
                    this.comboBox_bw.Text = ModuleParameter["Band Width"];
                    this.comboBox_sf.Text = ModuleParameter["Spreading Factor"];
                    // データレート自動設定
                    this.SelectDatarate();

                }
                else
                {
                    // For FSK, the rate combo is enabled and set by text, then switched to
                    // DropDownList so only listed rates can be picked afterwards.
                    this.comboBox_dataRate.Enabled = true;
                    this.comboBox_dataRate.Text = ModuleParameter["Data Rate"];
                    this.comboBox_dataRate.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                // チャネル
                this.numericUpDown_ch.Value = int.Parse(ModuleParameter["Channel"]);

                // PANID、ノードID
                this.idTextBox_panId.Text = ModuleParameter["PAN ID"];
                this.idTextBox_ownId.Text = ModuleParameter["Own Node ID"];
                this.idTextBox_dstId.Text = ModuleParameter["Destination ID"];
                // Hop count and route IDs are looked up only for the two routing protocols, keyed
                // on the protocolType set above. For plain LoRa these controls keep whatever they
                // held before.
                if (this.protocolType == Protocol.LoRaRouting || this.protocolType == Protocol.Fsk)
                {
                    // ホップ数
                    this.numericUpDown_hopCount.Value = int.Parse(ModuleParameter["Hop Count"]);

                    // IDリスト
                    this.idTextBox_endId.Text = ModuleParameter["End ID"];
                    this.idTextBox_1stRouteId.Text = ModuleParameter["1st Route ID"];
                    this.idTextBox_2ndRouteId.Text = ModuleParameter["2nd Route ID"];
                    if (this.protocolType == Protocol.Fsk)
                    {
                        // "3rd Route ID" is read only for FSK. With LoRa routing, the third route
                        // box is left untouched.
                        this.idTextBox_3rdRouteId.Text = ModuleParameter["3rd Route ID"];
                    }
                }

                // Ackモード（実行確認応答)
                this.numericUpDown_retryCount.Value = int.Parse(ModuleParameter["Retry count"]);
                // Retry count is loaded whatever the Ack state, but its panel is editable only
                // when Acknowledge is exactly "ON". Any other value is treated as off.
                if (ModuleParameter["Acknowledge"].Equals("ON"))
                {
                    this.radioButton_ackOn.Checked = true;
                    this.radioButton_ackOff.Checked = false;
                    this.panel_retryCount.Enabled = true;

                }
                else
                {
                    this.radioButton_ackOn.Checked = false;
                    this.radioButton_ackOff.Checked = true;
                    this.panel_retryCount.Enabled = false;
                }

                // 送信モード
                if (ModuleParameter["Transfer Mode"].Equals("Payload"))
                {
                    // Each pair below sets both radio buttons explicitly, and any value other than
                    // the tested one selects the second button. For example, a Transfer Mode of
                    // anything but "Payload" selects Frame.
                    this.radioButton_transPayload.Checked = true;
                    this.radioButton_transFrame.Checked = false;
                }
                else
                {
                    this.radioButton_transPayload.Checked = false;
                    this.radioButton_transFrame.Checked = true;
                }

                // 受信したIDを通知
                if (ModuleParameter["Receive Node ID information"].Equals("ON"))
                {
                    this.radioButton_rcvNodeIndOn.Checked = true;
                    this.radioButton_rcvNodeIndOff.Checked = false;
                }
                else
                {
                    this.radioButton_rcvNodeIndOn.Checked = false;
                    this.radioButton_rcvNodeIndOff.Checked = true;
                }

                // RSSI情報を表示する
                if (ModuleParameter["RSSI information"].Equals("ON"))
                {
                    this.radioButton_rssiInfOn.Checked = true;
                    this.radioButton_rssiInfOff.Checked = false;
                }
                else
                {
                    this.radioButton_rssiInfOn.Checked = false;
                    this.radioButton_rssiInfOff.Checked = true;
                }

                // 動作モード
                if (ModuleParameter["Config/Operation"].Equals("Configuration"))
                {
                    // Only "Configuration" is tested. Every other operation value selects the
                    // terminal button, and the processor button is not touched here.
                    this.radioButton_confOpeConf.Checked = true;
                    this.radioButton_confOperationTerminal.Checked = false;
                }
                else
                {
                    this.radioButton_confOpeConf.Checked = false;
                    this.radioButton_confOperationTerminal.Checked = true;
                }

                // パワーダウン時間、省電力モード
                this.panel_sleepMode.Enabled = true;
                // Sleep mode starts enabled and sleep time disabled. The two blocks below then
                // narrow this by node and sleep mode, so the order of these blocks matters.
                this.panel_sleepTime.Enabled = false;
                this.comboBox_sleepMode.SelectedItem = ModuleParameter["Sleep Mode"];
                // Low-power settings are read only for an EndDevice whose sleep mode is not "No
                // Sleep", and sleep time becomes editable only for "Timer Wakeup". For example,
                // EndDevice with "Timer Wakeup" enables panel_sleepTime and reads the MCU and RF
                // modes, while EndDevice with "No Sleep" takes the else branch.
                if (node.Equals("EndDevice") && !ModuleParameter["Sleep Mode"].Equals("No Sleep"))
                {
                    if (ModuleParameter["Sleep Mode"].Equals("Timer Wakeup"))
                    {
                        this.panel_sleepTime.Enabled = true;
                    }

                    // マイコン低消費電力モード設定
                    if (ModuleParameter["MCU Low Power Mode"].Equals("STOP Mode"))
                    {
                        this.radioButton_mcuLpModeStop.Checked = true;
                        this.radioButton_mcuLpModeSleep.Checked = false;
                    }
                    else
                    {
                        this.radioButton_mcuLpModeStop.Checked = false;
                        this.radioButton_mcuLpModeSleep.Checked = true;
                    }

                    // RF IC低消費電力モード設定
                    if (ModuleParameter["RF Low Power Mode"].Equals("Sleep with Cold Start"))
                    {
                        this.radioButton_rfLpModeColdStart.Checked = true;
                        this.radioButton_rfLpModeSleepWarmStart.Checked = false;
                        this.radioButton_rfLpModeActive.Checked = false;
                    }
                    else if (ModuleParameter["RF Low Power Mode"].Equals("Sleep with Warm Start"))
                    {
                        this.radioButton_rfLpModeColdStart.Checked = false;
                        this.radioButton_rfLpModeSleepWarmStart.Checked = true;
                        this.radioButton_rfLpModeActive.Checked = false;
                    }
                    else
                    {
                        this.radioButton_rfLpModeColdStart.Checked = false;
                        this.radioButton_rfLpModeSleepWarmStart.Checked = false;
                        this.radioButton_rfLpModeActive.Checked = true;
                    }
                }
                else
                {
                    // 子機ではない場合は無効
                    this.panel_mcuLpMode.Enabled = false;
                    // In that else branch, the MCU and RF panels are disabled and reset to Sleep
                    // and Active without reading the module's values for them.
                    this.radioButton_mcuLpModeStop.Checked = false;
                    this.radioButton_mcuLpModeSleep.Checked = true;

                    this.panel_rfLpMode.Enabled = false;
                    this.radioButton_rfLpModeColdStart.Checked = false;
                    this.radioButton_rfLpModeSleepWarmStart.Checked = false;
                    this.radioButton_rfLpModeActive.Checked = true;
                }

                // 子機ではない場合は無効
                // Sleep Wakeup Interval
                if (!node.Equals("EndDevice"))
                {
                    // A node other than EndDevice also loses the sleep mode and sleep time panels,
                    // overriding the enabling above. The values are still loaded below, so the
                    // disabled controls show what the module reports.
                    this.panel_sleepMode.Enabled = false;
                    this.panel_sleepTime.Enabled = false;
                    this.panel_rfLpMode.Enabled = false;
                    this.panel_mcuLpMode.Enabled = false;
                }

                // パワーダウン時間 データ設定
                this.numericUpDown_sleepTime.Value = int.Parse(ModuleParameter["Sleep Time"]);

                // 出力パワー（dBm）、バイナリ
                this.numericUpDown_outputPow.Value = int.Parse(ModuleParameter["Output Power"].Replace("dBm", ""));
                // Only "ASCII" selects the ASCII button; any other Format value selects binary.
                if (ModuleParameter["Format"].Equals("ASCII"))
                {
                    this.radioButton_formatAscii.Checked = true;
                    this.radioButton_formatBinary.Checked = false;
                }
                else
                {
                    this.radioButton_formatAscii.Checked = false;
                    this.radioButton_formatBinary.Checked = true;
                }

                // 送信時間、送信Data
                this.numericUpDown_sendTime.Value = int.Parse(ModuleParameter["Send Time"]);
                // Send Data is copied as text here, with no checks on content or length.
                this.textBox_sendData.Text = ModuleParameter["Send Data"];

                // AES Key設定
                this.aesKeyTextBox.Text = ModuleParameter["AES Key"];

                // RF送受信モード
                if (ModuleParameter["RF Mode"].Equals("TxRx"))
                {
                    this.radioButton_rfModeTxRx.Checked = true;
                    this.radioButton_rfModeTxOnly.Checked = false;
                }
                else
                {
                    this.radioButton_rfModeTxRx.Checked = false;
                    this.radioButton_rfModeTxOnly.Checked = true;
                }

                // Rxブースト
                if (ModuleParameter["Rx Boosted"].Equals("ON"))
                {
                    this.radioButton_rxBoostOn.Checked = true;
                    this.radioButton_rxBoostOff.Checked = false;
                }
                else
                {
                    this.radioButton_rxBoostOn.Checked = false;
                    this.radioButton_rxBoostOff.Checked = true;
                }

                // ボーレート
                comboBox_baudRate.SelectedIndex = comboBox_baudRate.Items.IndexOf(ModuleParameter["UART baudrate"]);

                //version取得
                port.DiscardInBuffer();
                // The input buffer is discarded first so leftover bytes from the earlier exchange
                // are not read as part of the version reply. A failure in WriteLine or ReadTo
                // lands in the catch like any other read error.
                port.WriteLine("version");
                string[] stringResult = port.ReadTo(CmdPrompt).Split(sepNewline, StringSplitOptions.None);         //"CmdPrompt"まで受信
                this.label_versionTitle.Text = "バージョン";
                // Element 1 is the second line of the reply before the prompt. A reply with fewer
                // lines throws IndexOutOfRangeException and is reported as a read failure.
                this.label_version.Text = stringResult[1];
            }
            catch (System.Exception ex)
            {
                // The header labels switch to failure text so they no longer show an earlier
                // module version or file name.
                this.label_versionTitle.Text = "モジュール";
                this.label_version.Text = "読み出し失敗";
                Log.Write(Log.LogLevel.ERROR, ex.Message);

                string errMsg = "データの読み出しに失敗しました。";
                Log.Write(Log.LogLevel.ERROR, errMsg);
                // The dialog is shown modally over this form and disposed by the using block after
                // it closes.
                using (var ofm = new CustomOperationMessageForm())
                {
                    ofm.MessageIcon = SystemIcons.Error;
                    ofm.Title = "モジュール読み出しエラー";
                    ofm.MessageText = errMsg;
                    ofm.ButtonText = "OK";
                    ofm.ShowDialog(this);
                }
                return false;
            }
            // 概算消費電流を表示
            this.UpdateDispCurrentConsumption();
            // The current-consumption estimate is refreshed only after a successful read, because
            // the catch returns before reaching it.
            return true;
        }

        private void checkBox_detailParam_CheckedChanged(object sender, EventArgs e) {
            try
            {
                // The group box's visibility, not the checkbox's Checked value, decides the
                // direction, so each change event simply toggles the panel. The form is widened
                // before the group is shown, and the group is hidden before the form shrinks.
                if (!groupBox_detailParam.Visible)
                {
                    // 詳細表示
                    Log.Write(Log.LogLevel.INFO, String.Format("詳細オープン"));
                    this.Width = EXTENDED_WIDTH;
                    groupBox_detailParam.Visible = true;
                    checkBox_detailParam.Text = "<<詳細";
                }
                else
                {
                    // 詳細非表示
                    Log.Write(Log.LogLevel.INFO, String.Format("詳細クローズ"));
                    groupBox_detailParam.Visible = false;
                    this.Width = INITIAL_WIDTH;
                    checkBox_detailParam.Text = "詳細>>";
                }
            }
            catch (System.Exception ex)
            {
                // Failures here go to Log.FatalErrorMessage with this form passed as owner instead
                // of a local dialog.
                Log.FatalErrorMessage(this, ex);
            }
		}

        private void checkBox_detailParam_KeyPress(object sender, KeyPressEventArgs e)
        {
            // エンター打鍵の場合、チェックボックス反転
            if (e.KeyChar.Equals('\r'))
            {
                // Inverting Checked raises CheckedChanged, so Enter toggles the detail panel just
                // as a click does.
                checkBox_detailParam.Checked = !checkBox_detailParam.Checked;
            }
        }

        /// <summary>
        /// Es920lr3Paramデータをコンポーネントに表示させる
        /// </summary>
        /// <param name="newParam">Es920lr3Paramデータ</param>
        private void SetData(Es920lr3Param newParam) {
            // Values are applied in dependency order: protocol and FSK rate, then the channel
            // limit, then the protocol layout, then node and everything else. Any exception stops
            // the rest and shows the dialog without rethrowing, so values already applied stay and
            // the caller cannot tell that the call failed.
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("読み出しデータをコンポーネントに設定"));
                // プロトコル識別
                this.comboBox_protocol.SelectedItem = newParam.Protocol;
                // The protocol strings here are the combo item texts ("PrivateLoRa",
                // "PrivateLoRa(中継対応)", "FSK"). These match what GetData writes from
                // comboBox_protocol.Text, not the module's names tested in loadModuleParameter.
                if (newParam.Protocol.Equals("FSK"))
                {
                    // FSKはDataRateを選択
                    this.comboBox_dataRate.SelectedItem = newParam.DataRateFsk;
                    this.comboBox_dataRate.Enabled = true;
                }


                // 帯域幅
                this.comboBox_bw.SelectedItem = newParam.BandWidth;

                // 拡散度
                this.comboBox_sf.SelectedItem = newParam.SpreadingFactor;

                // チャネル
                this.numericUpDown_ch.Maximum = 38;
                // Maximum is raised to 38 first because NumericUpDown rejects a Value above
                // Maximum. The handler called next then applies the limit for the current
                // bandwidth or data rate.
                this.numericUpDown_ch.Value = newParam.Channel;
                // 帯域幅・データレートに応じたチャンネル制限
                if (newParam.Protocol.Equals("FSK"))
                {
                    // The SelectionChangeCommitted handlers are called directly because setting
                    // SelectedItem in code does not raise SelectionChangeCommitted. Calling them
                    // runs the same channel-limit logic as a user pick.
                    comboBox_dataRate_SelectionChangeCommitted(this.comboBox_dataRate, EventArgs.Empty);
                }
                else
                {
                    comboBox_bw_SelectionChangeCommitted(this.comboBox_bw, EventArgs.Empty);
                }

                // 選択しているプロトコルでパラメータ表示設定
                if (newParam.Protocol.Equals("PrivateLoRa"))
                {
                    // プロトコル設定：プライベートLoRa
                    ChangeProtocolPrivateLoRa();
                }
                else if (newParam.Protocol.Equals("PrivateLoRa(中継対応)"))
                {
                    // Any protocol text other than the two LoRa names falls to the FSK branch. The
                    // file's data rate is selected again after ChangeProtocolFsk, so it is the
                    // final selection once the layout switch is done.
                    ChangeProtocolPrivateLoRaStaticRouting();
                }
                else
                {
                    // プロトコル設定：FSK
                    ChangeProtocolFsk();

                    // データレート
                    this.comboBox_dataRate.SelectedItem = newParam.DataRateFsk;
                }

                // For both LoRa variants the rate is derived from bandwidth and spreading factor
                // rather than taken from the file.
                if (!newParam.Protocol.Equals("FSK"))
                {
                    // データレート設定
                    SelectDatarate();
                }

                // ノード設定
                this.comboBox_node.SelectedItem = newParam.Node;

                // PANID
                this.idTextBox_panId.Text = newParam.PanId;
                // ノードID
                this.idTextBox_ownId.Text = newParam.OwnId;
                // 宛先ノードID
                this.idTextBox_dstId.Text = newParam.DstId;

                // ホップ数
                this.numericUpDown_hopCount.Value = newParam.HopCount;


                // IDリスト
                this.idTextBox_1stRouteId.Text = newParam.Router_1st_Id;
                // All route IDs are copied regardless of protocol, unlike loadModuleParameter,
                // which reads them only for the routing protocols.
                this.idTextBox_2ndRouteId.Text = newParam.Router_2nd_Id;
                this.idTextBox_3rdRouteId.Text = newParam.Router_3rd_Id;
                this.idTextBox_endId.Text = newParam.Router_End_Id;

                // Ackモード（実行確認応答)
                this.radioButton_ackOn.Checked = newParam.Ack.Equals("ON") ? true : false;
                // Each pair uses two independent equality tests. A value matching neither, such as
                // lowercase "on", unchecks both buttons of the pair.
                this.radioButton_ackOff.Checked = newParam.Ack.Equals("OFF") ? true : false;
                // リトライ回数
                this.numericUpDown_retryCount.Value = newParam.Retry;
                // The retry panel follows the Ack button just set, so it is disabled whenever Ack
                // is not exactly "ON".
                if (this.radioButton_ackOn.Checked)
                {
                    // ACKモードONの場合はリトライ回数は変更可能
                    this.panel_retryCount.Enabled = true;
                }
                else
                {
                    this.panel_retryCount.Enabled = false;
                }

                // 送信モード
                this.radioButton_transPayload.Checked = newParam.Transmode.Equals("Payload") ? true : false;
                this.radioButton_transFrame.Checked = newParam.Transmode.Equals("Frame") ? true : false;

                // 受信したIDを通知
                this.radioButton_rcvNodeIndOn.Checked = newParam.RcvId.Equals("ON") ? true : false;
                this.radioButton_rcvNodeIndOff.Checked = newParam.RcvId.Equals("OFF") ? true : false;

                // RSSI情報を表示する
                this.radioButton_rssiInfOn.Checked = newParam.RssiInf.Equals("ON") ? true : false;
                this.radioButton_rssiInfOff.Checked = newParam.RssiInf.Equals("OFF") ? true : false;

                // 動作モード
                this.radioButton_confOpeConf.Checked = newParam.Operation.Equals("Configuration") ? true : false;
                this.radioButton_confOperationTerminal.Checked = newParam.Operation.Equals("Operation(Terminal)") ? true : false;
                // Exactly one of the three operation buttons is checked only when Operation equals
                // one of these three texts.
                this.radioButton_confOperationProcessor.Checked = newParam.Operation.Equals("Operation(Processor)") ? true : false;

                // ボーレート(デフォルトは選択なし)
                this.comboBox_baudRate.SelectedItem = -1;

                // 省電力モード（子機の場合のみ有効）
                this.comboBox_sleepMode.SelectedItem = newParam.SleepMode;

                // パワーダウン時間
                this.numericUpDown_sleepTime.Value = newParam.SleepTime;

                // 省電力モード有効
                this.panel_sleepMode.Enabled = true;
                this.panel_sleepTime.Enabled = false;

                // Sleep time is editable only for "Timer Wakeup". The node is not considered until
                // the block further down, which can disable the panel again.
                if (newParam.SleepMode.Equals("Timer Wakeup"))
                {
                    this.panel_sleepTime.Enabled = true;
                }

                // マイコン低消費電力モード
                if (newParam.McuLowPowMode.Equals("STOP"))
                {
                    this.radioButton_mcuLpModeStop.Checked = true;
                    this.radioButton_mcuLpModeSleep.Checked = false;

                }
                else
                {
                    this.radioButton_mcuLpModeStop.Checked = false;
                    this.radioButton_mcuLpModeSleep.Checked = true;
                }

                // RF IC低消費電力モード
                if (newParam.RfLowPowMode.Equals("Sleep with Cold Start"))
                {
                    this.radioButton_rfLpModeColdStart.Checked = true;
                    this.radioButton_rfLpModeSleepWarmStart.Checked = false;
                    this.radioButton_rfLpModeActive.Checked = false;

                }
                else if (newParam.RfLowPowMode.Equals("Sleep with Warm Start"))
                {
                    this.radioButton_rfLpModeColdStart.Checked = false;
                    this.radioButton_rfLpModeSleepWarmStart.Checked = true;
                    this.radioButton_rfLpModeActive.Checked = false;
                }
                else
                {
                    this.radioButton_rfLpModeColdStart.Checked = false;
                    this.radioButton_rfLpModeSleepWarmStart.Checked = false;
                    this.radioButton_rfLpModeActive.Checked = true;
                }

                // The node combo's selected item is compared with the text "EndDevice(子機)". With
                // no selection, SelectedItem is null, the call throws, and the catch shows the
                // settings error.
                if (!this.comboBox_node.SelectedItem.Equals("EndDevice(子機)"))
                {
                    // 子機でない場合
                    this.panel_sleepMode.Enabled = false;
                    // For a non-EndDevice node, all four power-saving panels are disabled after
                    // their values were loaded above.
                    this.panel_sleepTime.Enabled = false;
                    this.panel_rfLpMode.Enabled = false;
                    this.panel_mcuLpMode.Enabled = false;
                }



                // ボーレート値をセット
                this.comboBox_baudRate.SelectedItem = newParam.Baudrate.ToString();

                // RF送受信モード
                this.radioButton_rfModeTxRx.Checked = newParam.RfMode.Equals("TxRx") ? true : false;
                // The texts "TxRx" and "Tx Only", including the space, are the same ones GetData
                // writes.
                this.radioButton_rfModeTxOnly.Checked = newParam.RfMode.Equals("Tx Only") ? true : false;

                // Rxブースト
                this.radioButton_rxBoostOn.Checked = newParam.RxBoost.Equals("ON") ? true : false;
                this.radioButton_rxBoostOff.Checked = newParam.RxBoost.Equals("OFF") ? true : false;

                // 出力パワー
                this.numericUpDown_outputPow.Value = newParam.Power;

                // 書式設定
                this.radioButton_formatAscii.Checked = newParam.Format.Equals("ASCII") ? true : false;
                // "BINARY" is tested in upper case, matching the string GetData writes for the
                // binary button.
                this.radioButton_formatBinary.Checked = newParam.Format.Equals("BINARY") ? true : false;

                // 送信時間
                this.numericUpDown_sendTime.Value = newParam.SendTime;

                // 送信データ
                this.textBox_sendData.Text = newParam.SendData;

                // AESKey
                this.aesKeyTextBox.Text = newParam.AesKey;

            }
            catch(Exception)
            {
                using (var ofm = new CustomOperationMessageForm())
                {
                    ofm.MessageIcon = SystemIcons.Error;
                    ofm.Title = "パラメータ設定エラー";
                    ofm.MessageText = "読み出しパラメータからの設定に失敗しました。";
                    ofm.ButtonText = "OK";
                    ofm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// コンポーネントの設定状態をEs920lr3Paramクラスにセットする
        /// </summary>
        /// <returns>Es920lr3Paramデータ</returns>
        private Es920lr3Param GetData() {
            // Builds a fresh Es920lr3Param from the controls, writing the fixed strings that
            // SetData tests. Any exception, for example from a combo with no selection whose
            // SelectedItem is null, shows the dialog, and the method then returns null.
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("データをコンポーネントから読み出し"));
                Es920lr3Param param = new Es920lr3Param();

                // プロトコル識別
                param.Protocol = this.comboBox_protocol.Text;
                // ノード設定
                param.Node = this.comboBox_node.SelectedItem.ToString();

                // 帯域幅
                param.BandWidth = this.comboBox_bw.SelectedItem.ToString();
                // 拡散度
                param.SpreadingFactor = this.comboBox_sf.SelectedItem.ToString();

                // DataRate
                if (protocolType == Protocol.Fsk)
                {
                    // The rate is read from the combo only when protocolType is Fsk; otherwise it
                    // is stored as an empty string. This choice follows protocolType, while
                    // Protocol above comes from the combo text.
                    param.DataRateFsk = this.comboBox_dataRate.SelectedItem.ToString();
                }
                else
                {
                    param.DataRateFsk = "";
                }

                // チャネル
                param.Channel = this.numericUpDown_ch.Value;

                // PANID
                param.PanId = this.idTextBox_panId.Text;
                // ノードID
                param.OwnId = this.idTextBox_ownId.Text;
                // 宛先ノードID
                param.DstId = this.idTextBox_dstId.Text;

                // ホップ数
                param.HopCount = this.numericUpDown_hopCount.Value;

                // IDリスト
                param.Router_1st_Id = this.idTextBox_1stRouteId.Text;
                param.Router_2nd_Id = this.idTextBox_2ndRouteId.Text;
                param.Router_3rd_Id = this.idTextBox_3rdRouteId.Text;
                // Route IDs are saved for every protocol, whether or not the routing group is
                // enabled.
                param.Router_End_Id = this.idTextBox_endId.Text;

                // Ackモード（実行確認応答)
                param.Ack = this.radioButton_ackOn.Checked ? "ON" : "OFF";
                // リトライ回数
                param.Retry = this.numericUpDown_retryCount.Value;

                // 送信モード
                param.Transmode = this.radioButton_transPayload.Checked ? "Payload" : "Frame";

                // 受信したIDを通知
                param.RcvId = this.radioButton_rcvNodeIndOn.Checked ? "ON" : "OFF";

                // RSSIを表示
                param.RssiInf = this.radioButton_rssiInfOn.Checked ? "ON" : "OFF";

                // 動作モード
                if (this.radioButton_confOperationTerminal.Checked)
                {
                    // Terminal and Processor are tested first, so Configuration is the fallback
                    // when neither of them is checked.
                    param.Operation = "Operation(Terminal)";
                }
                else if (this.radioButton_confOperationProcessor.Checked)
                {
                    param.Operation = "Operation(Processor)";
                }
                else
                {
                    param.Operation = "Configuration";
                }

                // ボーレート値をセット
                param.Baudrate = int.Parse(this.comboBox_baudRate.SelectedItem.ToString());

                // 省電力モード
                param.SleepMode = this.comboBox_sleepMode.SelectedItem.ToString();

                // パワーダウン時間
                param.SleepTime = this.numericUpDown_sleepTime.Value;

                // マイコン低消費電力モード
                if (this.radioButton_mcuLpModeStop.Checked)
                {
                    // The MCU and RF low-power values are the radio buttons' displayed Text rather
                    // than fixed strings, so they follow the control labels.
                    param.McuLowPowMode = this.radioButton_mcuLpModeStop.Text;

                }
                else
                {
                    param.McuLowPowMode = this.radioButton_mcuLpModeSleep.Text;
                }

                // RF IC低消費電力モード
                if (this.radioButton_rfLpModeColdStart.Checked)
                {
                    param.RfLowPowMode = this.radioButton_rfLpModeColdStart.Text;

                }
                else if (this.radioButton_rfLpModeSleepWarmStart.Checked)
                {
                    param.RfLowPowMode = this.radioButton_rfLpModeSleepWarmStart.Text;
                }
                else
                {
                    // Active is the fallback when neither sleep button is checked.
                    param.RfLowPowMode = this.radioButton_rfLpModeActive.Text;
                }

                // RF送受信モード
                param.RfMode = this.radioButton_rfModeTxRx.Checked ? "TxRx" : "Tx Only";

                // Rxブースト
                param.RxBoost = this.radioButton_rxBoostOn.Checked ? "ON" : "OFF";

                // 出力パワー
                param.Power = this.numericUpDown_outputPow.Value;

                // 書式設定
                param.Format = this.radioButton_formatAscii.Checked ? "ASCII" : "BINARY";

                // 送信時間
                param.SendTime = this.numericUpDown_sendTime.Value;

                // 送信データ
                param.SendData = this.textBox_sendData.Text;

                // AESKey
                param.AesKey = this.aesKeyTextBox.Text;

                return param;
            }
            catch (Exception)
            {
                using (var ofm = new CustomOperationMessageForm())
                {
                    ofm.MessageIcon = SystemIcons.Error;
                    ofm.Title = "パラメータ保存エラー";
                    ofm.MessageText = "パラメータの保存に失敗しました。";
                    ofm.ButtonText = "OK";
                    ofm.ShowDialog(this);
                }
            }
            // Reached only after the catch, so callers get null whenever reading any control
            // failed.
            return null;
        }

        /// <summary>
        /// Csvファイルから読み込みボタンのクリックハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonImport_Click(object sender, EventArgs e) {
            // Nothing changes unless the dialog closes with OK; any other result leaves the form
            // and the remembered path as they were.
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("「別ファイルから読み出し」ボタンクリック"));
                // ファイル選択設定
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "csv file (*.csv)|*.csv";
                openFileDialog.RestoreDirectory = true;

                // ファイル選択が「OK」ボタンでクローズした場合
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Log.Write(Log.LogLevel.INFO, String.Format("読み出しファイル:{0}", Path.GetFileName(openFileDialog.FileName)));
                    // SetData reports its own errors and does not rethrow, so the label, path and
                    // save button below are updated even when applying the values fails. An
                    // exception from ImportCsv skips them and reaches the outer catch.
                    SetData(Es920lr3Param.ImportCsv(openFileDialog.FileName));
                    this.label_versionTitle.Text = "ファイル";
                    this.label_version.Text = Path.GetFileName(openFileDialog.FileName);
                    // This path is what buttonExport later offers to overwrite.
                    ModuleParameterFilePath = openFileDialog.FileName;

                    // 上書き保存を有効にする
                    button_saveToFileEnable();

                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        private void buttonExport_Click(object sender, System.EventArgs e) {
            try
            {
                Log.Write(Log.LogLevel.INFO, String.Format("「保存」ボタンクリック"));
                // A non-empty remembered path leads to the overwrite question; otherwise the save
                // dialog opens directly in the else branch.
                if (!String.IsNullOrEmpty(ModuleParameterFilePath))
                {
                    DialogResult dr = DialogResult.Cancel;
                    using (var ofm = new CustomOperationMessageThreeButtonsForm())
                    {
                        Log.Write(Log.LogLevel.INFO, String.Format("保存確認ダイアログ表示"));
                        ofm.MessageIcon = SystemIcons.Question;
                        ofm.Title = "保存確認";
                        ofm.MessageText = "現在のファイルに上書きしますか？\r\n「いいえ」の場合、新規ファイルを作成して保存します。";
                        ofm.ButtonFirstText = "はい";
                        ofm.ButtonSecondText = "いいえ";
                        ofm.ButtonThirdText = "キャンセル";

                        // Only Yes and No are acted on below; any other result takes the cancel
                        // branch and returns without saving.
                        dr = ofm.ShowDialog(this);
                    }

                    if (dr == DialogResult.Yes)
                    {
                        Log.Write(Log.LogLevel.INFO, String.Format("既存ファイル上書き"));
                        // The remembered file is checked again before writing, and a missing file
                        // stops the save with an error instead of writing to that path.
                        if (!File.Exists(ModuleParameterFilePath))
                        {
                            // 保存先のファイルパスが無い場合
                            Log.Write(Log.LogLevel.INFO, String.Format("保存先のファイルパスが無い"));
                            string errMsg = "保存先のファイルがみつかりませんでした。";
                            using (var ofm = new CustomOperationMessageForm())
                            {
                                ofm.MessageIcon = SystemIcons.Error;
                                ofm.Title = "ファイル保存エラー";
                                ofm.MessageText = errMsg;
                                ofm.ButtonText = "OK";
                                ofm.ShowDialog(this);
                            }
                            return;
                        }
                        Log.Write(Log.LogLevel.INFO, String.Format("上書き先ファイル：{0}", Path.GetFileName(ModuleParameterFilePath)));
                        // The labels and the save button change only after ExportCsv returns, so a
                        // failed write leaves them unchanged.
                        GetData().ExportCsv(ModuleParameterFilePath);
                        this.label_versionTitle.Text = "ファイル";
                        this.label_version.Text = Path.GetFileName(ModuleParameterFilePath);
                        // 上書き保存を無効にする
                        button_saveToFileDisable();

                    }
                    else if (dr == DialogResult.No)
                    {
                        Log.Write(Log.LogLevel.INFO, String.Format("新規ファイル作成"));
                        // ファイル選択設定
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = "csv file (*.csv)|*.csv";
                        saveFileDialog.OverwritePrompt = true;
                        saveFileDialog.RestoreDirectory = true;

                        // ファイル名指定

                        DateTime today = DateTime.Now;
                        // ToShortDateString follows the current culture. Only "/" is removed, so
                        // the default file name holds no slashes, while other separators such as
                        // "." or "-" stay.
                        string todayFormatted = today.ToShortDateString();
                        todayFormatted = todayFormatted.Replace("/", "");

                        saveFileDialog.FileName = "ES920LR3_Param_" + todayFormatted + ".csv";

                        // ファイル選択が「OK」ボタンでクローズした場合
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            Log.Write(Log.LogLevel.INFO, String.Format("新規ファイル名：{0}", Path.GetFileName(saveFileDialog.FileName)));
                            GetData().ExportCsv(saveFileDialog.FileName);
                            // The path is remembered only after a successful export, so the next
                            // save offers to overwrite this new file.
                            ModuleParameterFilePath = saveFileDialog.FileName;
                            this.label_versionTitle.Text = "ファイル";
                            this.label_version.Text = Path.GetFileName(ModuleParameterFilePath);
                            button_saveToFileDisable();
                        }
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.INFO, String.Format("キャンセル"));
                        return;
                    }
                }
                else
                {
                    // Same save-as path as the "No" branch above, reached directly when no file
                    // path is remembered.
                    Log.Write(Log.LogLevel.INFO, String.Format("新規ファイル作成"));
                    // ファイル選択設定
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "csv file (*.csv)|*.csv";
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.RestoreDirectory = true;

                    // ファイル名指定

                    DateTime today = DateTime.Now;
                    string todayFormatted = today.ToShortDateString();
                    todayFormatted = todayFormatted.Replace("/", "");

                    saveFileDialog.FileName = "ES920LR3_Param_" + todayFormatted + ".csv";

                    // ファイル選択が「OK」ボタンでクローズした場合
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Log.Write(Log.LogLevel.INFO, String.Format("新規ファイル名：{0}", Path.GetFileName(saveFileDialog.FileName)));
                        GetData().ExportCsv(saveFileDialog.FileName);
                        ModuleParameterFilePath = saveFileDialog.FileName;
                        this.label_versionTitle.Text = "ファイル";
                        this.label_version.Text = Path.GetFileName(ModuleParameterFilePath);

                        // 保存ボタンの上書きを無効にする
                        button_saveToFileDisable();
                    }
                    else {
                        Log.Write(Log.LogLevel.INFO, String.Format("新規ファイル作成キャンセル"));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        private void comboBox_protocol_SelectionChangeCommitted(object sender, EventArgs e) {

            try
            {
                // A branch runs only when the pick differs from the current protocolType.
                // Reselecting the current protocol returns early without rebuilding controls or
                // enabling the save button.
                if (this.protocolType != Protocol.LoRa && comboBox_protocol.SelectedItem.Equals("PrivateLoRa"))
                {
                    ChangeProtocolPrivateLoRa();
                }
                else if (this.protocolType != Protocol.LoRaRouting && comboBox_protocol.SelectedItem.Equals("PrivateLoRa(中継対応)"))
                {
                    ChangeProtocolPrivateLoRaStaticRouting();
                }
                else if (this.protocolType != Protocol.Fsk && comboBox_protocol.SelectedItem.Equals("FSK"))
                {
                    ChangeProtocolFsk();
                }
                else
                {
                    return;
                }
                // Enabling the save button after an actual protocol change marks the displayed
                // settings as differing from the saved file.
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// プロトコルをPrivate LORAに切り替えた場合の
        /// パラメータへの影響を表示に反映
        /// </summary>
        private void ChangeProtocolPrivateLoRa()
        {
            // The node index is kept across the list rebuild. If noRoutingNodeList has two
            // entries, a previous index 1 stays 1, but a previous index 2 is not less than the
            // count 2 and falls back to 0. An index of -1 (no selection) passes the test and stays
            // -1.
            try
            {
                // 前回値を保持
                int selectIndex = this.comboBox_node.SelectedIndex;

                // ノード設定をPrivateLoRa用に設定
                this.comboBox_node.Items.Clear();
                // Items.Clear drops the current selection, which is why the index was saved before
                // it.
                this.comboBox_node.Items.AddRange(this.noRoutingNodeList.ToArray());

                // モジュールの親子機確認
                if (selectIndex < this.comboBox_node.Items.Count)
                {
                    // 前回値と同じ
                    this.comboBox_node.SelectedIndex = selectIndex;
                }
                else
                {
                    this.comboBox_node.SelectedIndex = 0;
                }

                // 帯域幅有効化
                this.panel_sf.Enabled = true;
                this.panel_bw.Enabled = true;

                // データレート指定
                this.SelectDatarate();
                // チャネル周波数指定
                changeLabelChFrequency(this.numericUpDown_ch.Value);


                // 中継Grid無効化
                this.groupBox_Routing.Enabled = false;

                // プロトコルをPrivateLoRaに設定
                this.protocolType = Protocol.LoRa;
            }
            catch (Exception ex)
            {
                // protocolType is assigned last inside the try, so a failure in an earlier step
                // leaves it at its old value. The node list and panels may already have changed by
                // then.
                Log.FatalErrorMessage(ex);
            }

        }
        #endregion
    }
}
