/*
 * Moves ES920LR2 settings between the form's controls and two sources: a "Key : Value" text dump
 * read from the module, and CSV files handled through Es920lr2Param. loadModuleParameter refills
 * the shared ModuleParameter map from the dump, sets protocolType and the controls, then asks the
 * module for its version over port. SetData and GetData convert between the controls and an
 * Es920lr2Param, which ButtonImport_Click and buttonExport_Click use to import and save.
 * ModuleParameterFilePath ties import to save and decides whether saving offers to overwrite. The
 * protocol handler and SetData call the ChangeProtocol* methods before node and data-rate values
 * are chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using ES920LRx_SettingTool.Util;
using System.Linq;
using ES920LRx_SettingTool.Data.Database;
using System.Threading;
using FTD2XX_NET;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR2FirmSetting : Form
    {
        #region private methods and functions

        /**
        * @brief モジュールからの読出し情報を入力エリアに表示する関数
        * @param [IN] [string] [resultShow]：ダンプリストから受信したコマンドレスポンス
        * @retval [bool] [true], [false]：結果の取得判断：成功:[true], 失敗:[false]
        */
        private bool loadModuleParameter(string resultShow)
        {
            // Any exception in the steps below ends in the catch, which shows an error dialog and
            // returns false. Examples are a missing key, a non-numeric number field, or a value
            // outside a NumericUpDown's range. UpdateDispCurrentConsumption runs, and true is
            // returned, only when every step, including the version query, succeeds.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("モジュールからパラメータ読み出し"));
                // The dump is split on CRLF only, so a bare LF inside a line stays in that line's
                // key or value text.
                string[] strAry = { "\r\n" };
                string[] result = resultShow.Split(strAry, StringSplitOptions.None);
                // Clearing first means the map holds only keys from this dump, so a key left over
                // from an earlier read cannot satisfy the lookups below.
                if (ModuleParameter.Count != 0)
                {
                    ModuleParameter.Clear();
                }

                foreach (string line in result)
                {
                    // Blank lines and lines with no colon are skipped.
                    if (!line.Equals("") && line.Contains(':'))
                    {
                        // Only the text between the first and second colon becomes the value. For
                        // example, "Config/Operation : Configuration" gives key "Config/Operation"
                        // and value "Configuration", but a value that itself contains a colon is
                        // cut off at that colon.
                        string[] splitString = line.Split(':');
                        ModuleParameter.Add(splitString[0].Trim(), splitString[1].Trim());
                    }
                }

                // 正しく取得できているかチェック
                if (!ModuleParameter.ContainsKey("Protocol Type"))
                {
                    // A dump without a Protocol Type entry is treated as coming from a different
                    // module type, and the throw leads to the catch's error dialog.
                    throw new FormatException("ES920LR2以外のモジュールから読み出しています。");
                }

                string protocolTypeValue = ModuleParameter["Protocol Type"];
                // Node is read once here because both protocol branches and the sleep-panel logic
                // further down compare against it.
                string nodeValue = ModuleParameter["Node"];

                // プロトコルタイプに対する処理
                if (protocolTypeValue.Equals("Private LoRa"))
                {
                    // protocolType is set before the ChangeProtocol call, and later steps in this
                    // method read it to decide which route fields to fill.
                    protocolType = Protocol.LoRa;
                    comboBox_protocol.SelectedIndex = 0;
                    ChangeProtocolPrivateLoRa();

                    // In Private LoRa, any Node value other than Coordinator selects index 1.
                    if (nodeValue.Equals("Coordinator"))
                    {
                        comboBox_node.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox_node.SelectedIndex = 1;
                    }
                }
                else
                {
                    // The node list is replaced with routingNodeList before an index is set, so
                    // index 2 exists for the third node kind in both routing protocols.
                    comboBox_node.Items.Clear();
                    comboBox_node.Items.AddRange(routingNodeList.ToArray());

                    // Protocol text that matches neither routing name falls through with
                    // protocolType and comboBox_protocol left at their earlier values, and no
                    // ChangeProtocol method runs.
                    if (protocolTypeValue.Equals("Private LoRa with Static Routing"))
                    {
                        protocolType = Protocol.LoRaRouting;
                        comboBox_protocol.SelectedIndex = 1;
                        ChangeProtocolPrivateLoRaStaticRouting();
                    }
                    else if (protocolTypeValue.Equals("FSK with Static Routing"))
                    {
                        protocolType = Protocol.Fsk;
                        comboBox_protocol.SelectedIndex = 2;
                        ChangeProtocolFsk();
                    }
                    // Coordinator maps to 0, EndDevice to 1, and every other Node value to 2.
                    if (nodeValue.Equals("Coordinator"))
                    {
                        comboBox_node.SelectedIndex = 0;
                    }
                    else if (nodeValue.Equals("EndDevice"))
                    {
                        comboBox_node.SelectedIndex = 1;
                    }
                    else
                    {
                        comboBox_node.SelectedIndex = 2;
                    }
                }

                // This uses Contains, not Equals, so "Private LoRa with Static Routing" also takes
                // this branch and reads bandwidth and spreading factor. Only FSK and unmatched
                // protocol text take the data-rate branch.
                if (protocolTypeValue.Contains("Private LoRa"))
                {
                    // LoRa通信固有
                    comboBox_bw.Text = ModuleParameter["Band Width"];
                    comboBox_sf.Text = ModuleParameter["Spreading Factor"];
                    SelectDatarate();
                }
                else
                {
                    // FSK
                    comboBox_dataRate.Enabled = true;
                    // The data rate box is enabled and filled from the dump only in this non-LoRa
                    // branch.
                    comboBox_dataRate.Text = ModuleParameter["Data Rate"];
                    comboBox_dataRate.DropDownStyle = ComboBoxStyle.DropDownList;
                }

                // 共通
                numericUpDown_ch.Value = int.Parse(ModuleParameter["Channel"]);

                // ノードID, ネットワークID
                idTextBox_panId.Text = ModuleParameter["PAN ID"];
                idTextBox_ownId.Text = ModuleParameter["Own Node ID"];
                idTextBox_dstId.Text = ModuleParameter["Destination ID"];

                // This test uses protocolType rather than the dump text. Route fields are filled
                // for both routing protocols, and the third route ID only for FSK; an unmatched
                // protocol keeps whatever type an earlier read or selection left.
                if (protocolType == Protocol.LoRaRouting || protocolType == Protocol.Fsk)
                {
                    // ルート情報
                    numericUpDown_hopCount.Value = int.Parse(ModuleParameter["Hop Count"]);
                    idTextBox_endId.Text = ModuleParameter["End ID"];
                    idTextBox_1stRouteId.Text = ModuleParameter["1st Route ID"];
                    idTextBox_2ndRouteId.Text = ModuleParameter["2nd Route ID"];
                    if (protocolType == Protocol.Fsk)
                    {
                        idTextBox_3rdRouteId.Text = ModuleParameter["3rd Route ID"];
                    }
                }

                // Ack
                numericUpDown_retryCount.Value = int.Parse(ModuleParameter["Retry count"]);
                // Retry count is written before Acknowledge is checked. The retry panel is enabled
                // only when Acknowledge is exactly "ON", and any other text counts as OFF.
                if (ModuleParameter["Acknowledge"].Equals("ON"))
                {
                    radioButton_ackOn.Checked = true;
                    radioButton_ackOff.Checked = false;
                    panel_retryCount.Enabled = true;
                }
                else
                {
                    radioButton_ackOn.Checked = false;
                    radioButton_ackOff.Checked = true;
                    panel_retryCount.Enabled = false;
                }

                // 送信フレーム
                if (ModuleParameter["Transfer Mode"].Equals("Payload"))
                {
                    // Each two-way setting from here on follows the same rule: one exact string
                    // selects the first radio button, and any other value, including unexpected
                    // text, selects the second.
                    radioButton_transPayload.Checked = true;
                    radioButton_transFrame.Checked = false;
                }
                else
                {
                    radioButton_transPayload.Checked = false;
                    radioButton_transFrame.Checked = true;
                }

                // RCV ID Indications
                if (ModuleParameter["Receive Node ID information"].Equals("ON"))
                {
                    radioButton_rcvNodeIndOn.Checked = true;
                    radioButton_rcvNodeIndOff.Checked = false;
                }
                else
                {
                    radioButton_rcvNodeIndOn.Checked = false;
                    radioButton_rcvNodeIndOff.Checked = true;
                }

                // RSSI Indications
                if (ModuleParameter["RSSI information"].Equals("ON"))
                {
                    radioButton_rssiInfOn.Checked = true;
                    radioButton_rssiInfOff.Checked = false;
                }
                else
                {
                    radioButton_rssiInfOn.Checked = false;
                    radioButton_rssiInfOff.Checked = true;
                }

                // Config/Operation Mode
                if (ModuleParameter["Config/Operation"].Equals("Configuration"))
                {
                    radioButton_confOpeConf.Checked = true;
                    radioButton_confOperationTerminal.Checked = false;
                }
                else
                {
                    radioButton_confOpeConf.Checked = false;
                    radioButton_confOperationTerminal.Checked = true;
                }

                // デフォルト設定
                panel_sleepMode.Enabled = true;
                panel_sleepTime.Enabled = false;

                // Sleep Mode
                comboBox_sleepMode.SelectedItem = ModuleParameter["Sleep Mode"];

                // MCU Low Power Mode
                // RF Low Power Mode
                if (nodeValue.Equals("EndDevice") && !ModuleParameter["Sleep Mode"].Equals("No Sleep")) //SleepModeの設定値が"No Sleep"ではない場合
                {
                    // Only an EndDevice whose Sleep Mode is not "No Sleep" reaches here. For
                    // example, an EndDevice with "Timer Wakeup" enables the sleep-time panel and
                    // then restores both low-power selections from the dump.
                    if (ModuleParameter["Sleep Mode"].Equals("Timer Wakeup"))
                    {
                        panel_sleepTime.Enabled = true;
                    }
                    // The two STOP strings are matched exactly; anything else selects the Sleep
                    // button.
                    if (ModuleParameter["MCU Low Power Mode"].Equals("STOP Mode"))
                    {
                        radioButton_mcuLpModeStop.Checked = true;
                        radioButton_mcuLpModeStopKeepUartClkOn.Checked = false;
                        radioButton_mcuLpModeSleep.Checked = false;
                    }
                    else if (ModuleParameter["MCU Low Power Mode"].Equals("STOP Mode, UART clock keeped ON"))
                    {
                        radioButton_mcuLpModeStop.Checked = false;
                        radioButton_mcuLpModeStopKeepUartClkOn.Checked = true;
                        radioButton_mcuLpModeSleep.Checked = false;
                    }
                    else
                    {
                        // Sleep Mode
                        radioButton_mcuLpModeStop.Checked = false;
                        radioButton_mcuLpModeStopKeepUartClkOn.Checked = false;
                        radioButton_mcuLpModeSleep.Checked = true;
                    }
                    // The two sleep strings are matched exactly; any other value selects Active.
                    if (ModuleParameter["RF Low Power Mode"].Equals("Sleep with Cold Start"))
                    {
                        radioButton_rfLpModeColdStart.Checked = true;
                        radioButton_rfLpModeSleepWarmStart.Checked = false;
                        radioButton_rfLpModeActive.Checked = false;
                    }
                    else if (ModuleParameter["RF Low Power Mode"].Equals("Sleep with Warm Start"))
                    {
                        radioButton_rfLpModeColdStart.Checked = false;
                        radioButton_rfLpModeSleepWarmStart.Checked = true;
                        radioButton_rfLpModeActive.Checked = false;
                    }
                    else
                    {
                        //RF Low Power Modeの設定値が"Sleep with Cold Start"or"Sleep with Warm Start"以外の場合
                        radioButton_rfLpModeColdStart.Checked = false;
                        radioButton_rfLpModeSleepWarmStart.Checked = false;
                        radioButton_rfLpModeActive.Checked = true;
                    }
                }
                else
                {
                    //エンドデバイスではない場合、またはスリープしない場合
                    panel_mcuLpMode.Enabled = false;
                    // Coordinators, routing nodes, and an EndDevice with No Sleep get both
                    // low-power panels disabled and reset to Sleep and Active, ignoring the dump's
                    // low-power values.
                    radioButton_mcuLpModeStop.Checked = false;
                    radioButton_mcuLpModeStopKeepUartClkOn.Checked = false;
                    radioButton_mcuLpModeSleep.Checked = true;

                    panel_rfLpMode.Enabled = false;
                    radioButton_rfLpModeColdStart.Checked = false;
                    radioButton_rfLpModeSleepWarmStart.Checked = false;
                    radioButton_rfLpModeActive.Checked = true;
                }
                // This overrides the panel defaults above for every node that is not an EndDevice.
                // The sleep time value is still written afterwards, whatever the node kind.
                if (!nodeValue.Equals("EndDevice"))
                {
                    panel_sleepMode.Enabled = false;
                    panel_sleepTime.Enabled = false;
                    panel_rfLpMode.Enabled = false;
                    panel_mcuLpMode.Enabled = false;
                }

                // Sleep Time
                numericUpDown_sleepTime.Value = int.Parse(ModuleParameter["Sleep Time"]);

                // Output Power
                numericUpDown_outputPow.Value = int.Parse(ModuleParameter["Output Power"].Replace("dBm", ""));

                // Format
                if (ModuleParameter["Format"].Equals("ASCII"))
                {
                    radioButton_formatAscii.Checked = true;
                    radioButton_formatBinary.Checked = false;
                }
                else
                {
                    radioButton_formatAscii.Checked = false;
                    radioButton_formatBinary.Checked = true;
                }

                // Send Time
                numericUpDown_sendTime.Value = int.Parse(ModuleParameter["Send Time"]);

                // Send data
                textBox_sendData.Text = ModuleParameter["Send Data"];

                // AES Key
                aesKeyTextBox.Text = ModuleParameter["AES Key"];

                // RF Mode
                if (ModuleParameter["RF Mode"].Equals("TxRx"))
                {
                    radioButton_rfModeTxRx.Checked = true;
                    radioButton_rfModeTxOnly.Checked = false;
                }
                else
                {
                    radioButton_rfModeTxRx.Checked = false;
                    radioButton_rfModeTxOnly.Checked = true;
                }

                // Rx Boost
                if (ModuleParameter["Rx Boosted"].Equals("ON"))
                {
                    radioButton_rxBoostOn.Checked = true;
                    radioButton_rxBoostOff.Checked = false;
                }
                else
                {
                    radioButton_rxBoostOn.Checked = false;
                    radioButton_rxBoostOff.Checked = true;
                }

                // Baudrate
                comboBox_baudRate.SelectedIndex = comboBox_baudRate.Items.IndexOf(ModuleParameter["UART baudrate"]);

                // バージョン情報
                port.DiscardInBuffer();
                port.WriteLine("version");
                // ReadTo collects text up to CmdPrompt, and the reply is split on CRLF. row[1] is
                // the text after the first CRLF, so a reply with no CRLF makes the index throw
                // into the catch.
                string[] row = port.ReadTo(CmdPrompt).Split(strAry, StringSplitOptions.None);

                label_versionTitle.Text = "バージョン";
                label_version.Text = row[1];
            }
            catch (Exception e)
            {
                // The header labels switch to a failure text so they no longer show a version or
                // file name from an earlier success.
                label_versionTitle.Text = "モジュール";
                label_version.Text = "読み出し失敗";
                Log.Write(Log.LogLevel.ERROR, e.Message);

                string msg = "データの読み出しに失敗しました。";
                Log.Write(Log.LogLevel.ERROR, msg);

                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "モジュール読み出しエラー";
                    form.MessageText = msg;
                    form.ButtonText = "OK";

                    form.ShowDialog(this);
                    // Returning inside the using block still disposes the dialog. At this point
                    // the controls may hold a mix of newly read and earlier values.
                    return false;
                }
            }

            // This runs only after every control above has been set from the dump.
            UpdateDispCurrentConsumption();
            return true;
        }

        /**
        * @brief 詳細パネルのオープン・クローズ関数
        * @param None
        * @return なし
        */
        private void checkBox_detailParam_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The branch is chosen from the group box's visibility rather than the check
                // state, so the panel follows what is shown, whether the event came from a click
                // or from the Enter-key handler below.
                if (groupBox_detailParam.Visible == false)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("詳細オープン"));

                    this.Width = EXTENDED_WIDTH;
                    groupBox_detailParam.Visible = true;
                    checkBox_detailParam.Text = "<<詳細";
                }
                else
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("詳細クローズ"));

                    groupBox_detailParam.Visible = false;
                    this.Width = INITIAL_WIDTH;
                    checkBox_detailParam.Text = "詳細>>";
                }
            }
            catch (Exception form)
            {
                Log.FatalErrorMessage(this, form);
            }
        }

        /**
        * @brief 詳細チェックボックスのチェック変更時のキーイベント関数
        * @param None
        * @return なし
        */
        private void checkBox_detailParam_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is a carriage return, i.e. the Enter key. Flipping Checked raises
            // CheckedChanged, so Enter opens or closes the detail panel the same way a click does.
            if (e.KeyChar.Equals(System.Convert.ToChar(13)))
            {
                this.checkBox_detailParam.Checked = !this.checkBox_detailParam.Checked;
            }
        }

        /**
        * @brief ファイルから読み出したデータをコンポーネントに設定する関数
        * @param [IN] [Es920lr2Param] [newParam]：ファイルから読み出したパラメータ
        * @return なし
        */
        private void SetData(Es920lr2Param newParam)
        {
            // Assignments run in order, so a failure partway, such as a stored channel above 38,
            // leaves earlier controls set and later ones unchanged. The catch shows a dialog but
            // writes no log entry.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("読み出しデータをコンポーネントに設定"));

                // プロトコル種別
                comboBox_protocol.SelectedItem = newParam.Protocol;

                if (newParam.Protocol.Equals("FSK"))
                {
                    comboBox_dataRate.SelectedItem = newParam.DataRateFsk;
                    comboBox_dataRate.Enabled = true;
                }

                // 共通
                comboBox_bw.SelectedItem = newParam.BandWidth;
                comboBox_sf.SelectedItem = newParam.SpreadingFactor;
                // The maximum is raised to 38 before Value is assigned, so a stored channel up to
                // 38 is accepted before the handler below narrows the range.
                numericUpDown_ch.Maximum = 38;
                numericUpDown_ch.Value = newParam.Channel;
                // 帯域幅・データレートに応じたチャンネル制限
                if (newParam.Protocol.Equals("FSK"))
                {
                    // The SelectionChangeCommitted handlers are called directly because assigning
                    // SelectedItem in code does not raise that event.
                    comboBox_dataRate_SelectionChangeCommitted(comboBox_dataRate, EventArgs.Empty);
                }
                else
                {
                    comboBox_bw_SelectionChangeCommitted(comboBox_bw, EventArgs.Empty);
                }

                // Any protocol text other than the two LoRa names, FSK included, takes the last
                // branch.
                if (newParam.Protocol.Equals("PrivateLoRa"))
                {
                    ChangeProtocolPrivateLoRa();
                }
                else if (newParam.Protocol.Equals("PrivateLoRa(中継対応)"))
                {
                    ChangeProtocolPrivateLoRaStaticRouting();
                }
                else
                {
                    ChangeProtocolFsk();
                    // The file's data rate is assigned again after ChangeProtocolFsk, so it is the
                    // value left selected whatever that call did to the list.
                    comboBox_dataRate.SelectedItem = newParam.DataRateFsk;
                }

                // SelectDatarate runs only for the two LoRa protocols, after ChangeProtocol and
                // after bandwidth and spreading factor have been set.
                if (!newParam.Protocol.Equals("FSK"))
                {
                    SelectDatarate();
                }

                // ノードID, ネットワークID
                comboBox_node.SelectedItem = newParam.Node;

                idTextBox_panId.Text = newParam.PanId;
                idTextBox_ownId.Text = newParam.OwnId;
                idTextBox_dstId.Text = newParam.DstId;

                // ルート情報
                numericUpDown_hopCount.Value = newParam.HopCount;
                idTextBox_1stRouteId.Text = newParam.Router_1st_Id;
                idTextBox_2ndRouteId.Text = newParam.Router_2nd_Id;
                idTextBox_3rdRouteId.Text = newParam.Router_3rd_Id;
                idTextBox_endId.Text = newParam.Router_End_Id;

                // ACK
                radioButton_ackOn.Checked = newParam.Ack.Equals("ON") ? true : false;
                radioButton_ackOff.Checked = newParam.Ack.Equals("OFF") ? true : false;
                numericUpDown_retryCount.Value = newParam.Retry;

                if (radioButton_ackOn.Checked)
                {
                    panel_retryCount.Enabled = true;
                }
                else
                {
                    panel_retryCount.Enabled = false;
                }

                // 送信フレーム
                radioButton_transPayload.Checked = newParam.Transmode.Equals("Payload") ? true : false;
                radioButton_transFrame.Checked = newParam.Transmode.Equals("Frame") ? true : false;

                // RCV ID Indications
                radioButton_rcvNodeIndOn.Checked = newParam.RcvId.Equals("ON") ? true : false;
                radioButton_rcvNodeIndOff.Checked = newParam.RcvId.Equals("OFF") ? true : false;

                // RSSI Indications
                radioButton_rssiInfOn.Checked = newParam.RssiInf.Equals("ON") ? true : false;
                radioButton_rssiInfOff.Checked = newParam.RssiInf.Equals("OFF") ? true : false;

                // Config/Operation Mode
                radioButton_confOpeConf.Checked = newParam.Operation.Equals("Configuration") ? true : false;
                // Operation is matched against the three exact strings that GetData writes; text
                // matching none of them leaves all three buttons unchecked.
                radioButton_confOperationTerminal.Checked = newParam.Operation.Equals("Operation(Terminal)") ? true : false;
                radioButton_confOperationProcessor.Checked = newParam.Operation.Equals("Operation(Processor)") ? true : false;

                // UARTボーレート設定
                comboBox_baudRate.SelectedItem = -1;

                // スリープモード
                comboBox_sleepMode.SelectedItem = newParam.SleepMode;
                numericUpDown_sleepTime.Value = newParam.SleepTime;

                // MCU Low Power Mode
                panel_sleepMode.Enabled = true;
                // These are the same defaults loadModuleParameter uses, but here the low-power
                // buttons are restored from the file for every node kind before the node check
                // below disables the panels.
                panel_sleepTime.Enabled = false;

                if (newParam.SleepMode.Equals("Timer Wakeup"))
                {
                    panel_sleepTime.Enabled = true;
                }
                // These strings must equal the radio button texts that GetData saves, or a saved
                // file reloads as Sleep.
                if (newParam.McuLowPowMode.Equals("STOP"))
                {
                    radioButton_mcuLpModeStop.Checked = true;
                    radioButton_mcuLpModeStopKeepUartClkOn.Checked = false;
                    radioButton_mcuLpModeSleep.Checked = false;
                }
                else if (newParam.McuLowPowMode.Equals("STOP UART clock ON"))
                {
                    radioButton_mcuLpModeStop.Checked = false;
                    radioButton_mcuLpModeStopKeepUartClkOn.Checked = true;
                    radioButton_mcuLpModeSleep.Checked = false;
                }
                else
                {
                    radioButton_mcuLpModeStop.Checked = false;
                    radioButton_mcuLpModeStopKeepUartClkOn.Checked = false;
                    radioButton_mcuLpModeSleep.Checked = true;
                }

                // RF Low Power Mode
                if (newParam.RfLowPowMode.Equals("Sleep with Cold Start"))
                {
                    radioButton_rfLpModeColdStart.Checked = true;
                    radioButton_rfLpModeSleepWarmStart.Checked = false;
                    radioButton_rfLpModeActive.Checked = false;
                }
                else if (newParam.RfLowPowMode.Equals("Sleep with Warm Start"))
                {
                    radioButton_rfLpModeColdStart.Checked = false;
                    radioButton_rfLpModeSleepWarmStart.Checked = true;
                    radioButton_rfLpModeActive.Checked = false;
                }
                else
                {
                    radioButton_rfLpModeColdStart.Checked = false;
                    radioButton_rfLpModeSleepWarmStart.Checked = false;
                    radioButton_rfLpModeActive.Checked = true;
                }
                // The comparison is with the combo item text "EndDevice(子機)", not the module's
                // "EndDevice". If nothing is selected, Equals is called on null and throws into
                // the catch.
                if (!comboBox_node.SelectedItem.Equals("EndDevice(子機)"))
                {
                    panel_sleepMode.Enabled = false;
                    panel_sleepTime.Enabled = false;
                    panel_rfLpMode.Enabled = false;
                    panel_mcuLpMode.Enabled = false;
                }

                // The baud rate is compared as its decimal string (115200 becomes "115200"), so it
                // must match a combo item exactly.
                comboBox_baudRate.SelectedItem = newParam.Baudrate.ToString();
                radioButton_rfModeTxRx.Checked = newParam.RfMode.Equals("TxRx") ? true : false;
                radioButton_rfModeTxOnly.Checked = newParam.RfMode.Equals("Tx Only") ? true : false;
                radioButton_rxBoostOn.Checked = newParam.RxBoost.Equals("ON") ? true : false;
                radioButton_rxBoostOff.Checked = newParam.RxBoost.Equals("OFF") ? true : false;
                // Output power is stored as a plain number here, unlike the "dBm" text in the
                // module dump.
                numericUpDown_outputPow.Value = newParam.Power;

                // 送信フォーマット
                radioButton_formatAscii.Checked = newParam.Format.Equals("ASCII") ? true : false;
                radioButton_formatBinary.Checked = newParam.Format.Equals("BINARY") ? true : false;
                numericUpDown_sendTime.Value = newParam.SendTime;
                textBox_sendData.Text = newParam.SendData;

                // AES Key
                aesKeyTextBox.Text = newParam.AesKey;
            }
            catch (Exception)
            {
                using (CustomOperationMessageForm errorForm = new CustomOperationMessageForm())
                {
                    errorForm.MessageIcon = SystemIcons.Error;
                    errorForm.Title = "パラメータ設定エラー";
                    errorForm.MessageText = "読み出しパラメータからの設定に失敗しました。";
                    errorForm.ButtonText = "OK";

                    errorForm.ShowDialog(this);
                }
            }
        }

        /**
        * @brief コンポーネント内のデータを取得する関数
        * @param なし
        * @return [Es920lr2Param]：取得したパラメータ。失敗時はnull
        * @details コンポーネントからファイルや送信モジュールに渡すために、データを取得する。
        */
        private Es920lr2Param GetData()
        {
            // Every control is read into a new Es920lr2Param. A combo box with no selection makes
            // SelectedItem.ToString throw, so the catch shows a save-error dialog and null is
            // returned instead of a partly filled object.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("データをコンポーネントから読み出し"));

                Es920lr2Param curParam = new Es920lr2Param();

                // プロトコル種別
                curParam.Protocol = comboBox_protocol.Text;

                // ノードID, ネットワークID
                curParam.Node = comboBox_node.SelectedItem.ToString();

                // 共通
                curParam.BandWidth = comboBox_bw.SelectedItem.ToString();
                // Bandwidth and spreading factor are read for every protocol, FSK included, so
                // both combos need a selection for the read to succeed.
                curParam.SpreadingFactor = comboBox_sf.SelectedItem.ToString();

                // The data rate is taken only when protocolType is Fsk. Other protocols store an
                // empty string, which SetData never applies because it sets the rate only for
                // "FSK".
                if (protocolType == Protocol.Fsk)
                {
                    curParam.DataRateFsk = comboBox_dataRate.SelectedItem.ToString();
                }
                else
                {
                    curParam.DataRateFsk = "";
                }

                curParam.Channel = numericUpDown_ch.Value;

                // ノードID, ネットワークID
                curParam.PanId = idTextBox_panId.Text;
                curParam.OwnId = idTextBox_ownId.Text;
                curParam.DstId = idTextBox_dstId.Text;

                // ルート情報
                curParam.HopCount = numericUpDown_hopCount.Value;
                curParam.Router_1st_Id = idTextBox_1stRouteId.Text;
                curParam.Router_2nd_Id = idTextBox_2ndRouteId.Text;
                curParam.Router_3rd_Id = idTextBox_3rdRouteId.Text;
                curParam.Router_End_Id = idTextBox_endId.Text;

                // ACK
                curParam.Ack = radioButton_ackOn.Checked ? "ON" : "OFF";
                curParam.Retry = numericUpDown_retryCount.Value;

                // 送信フレーム
                curParam.Transmode = radioButton_transPayload.Checked ? "Payload" : "Frame";

                // RCV ID Indications
                curParam.RcvId = radioButton_rcvNodeIndOn.Checked ? "ON" : "OFF";

                // RSSI Indications
                curParam.RssiInf = radioButton_rssiInfOn.Checked ? "ON" : "OFF";

                // Config/Operation Mode
                if (radioButton_confOperationTerminal.Checked)
                {
                    // Terminal is checked before Processor, and Configuration is the fallback when
                    // neither is checked, so one of the three strings SetData recognizes is always
                    // written.
                    curParam.Operation = "Operation(Terminal)";
                }
                else if (radioButton_confOperationProcessor.Checked)
                {
                    curParam.Operation = "Operation(Processor)";
                }
                else
                {
                    curParam.Operation = "Configuration";
                }

                // UARTボーレート設定
                curParam.Baudrate = int.Parse(comboBox_baudRate.SelectedItem.ToString());

                // スリープモード
                curParam.SleepMode = comboBox_sleepMode.SelectedItem.ToString();
                curParam.SleepTime = numericUpDown_sleepTime.Value;

                // MCU Low Power Mode
                if (radioButton_mcuLpModeStop.Checked)
                {
                    // Low-power modes are saved as the radio buttons' display text, which SetData
                    // later compares against fixed strings.
                    curParam.McuLowPowMode = radioButton_mcuLpModeStop.Text;
                }
                else if (radioButton_mcuLpModeStopKeepUartClkOn.Checked)
                {
                    curParam.McuLowPowMode = radioButton_mcuLpModeStopKeepUartClkOn.Text;
                }
                else
                {
                    curParam.McuLowPowMode = radioButton_mcuLpModeSleep.Text;
                }

                // RF Low Power Mode
                if (radioButton_rfLpModeColdStart.Checked)
                {
                    curParam.RfLowPowMode = radioButton_rfLpModeColdStart.Text;
                }
                else if (radioButton_rfLpModeSleepWarmStart.Checked)
                {
                    curParam.RfLowPowMode = radioButton_rfLpModeSleepWarmStart.Text;
                }
                else
                {
                    curParam.RfLowPowMode = radioButton_rfLpModeActive.Text;
                }

                // Rx Boost
                curParam.RxBoost = radioButton_rxBoostOn.Checked ? "ON" : "OFF";

                // RF Mode
                curParam.RfMode = radioButton_rfModeTxRx.Checked ? "TxRx" : "Tx Only";

                // Output Power
                curParam.Power = numericUpDown_outputPow.Value;

                // 送信フォーマット
                curParam.Format = radioButton_formatAscii.Checked ? "ASCII" : "BINARY";
                curParam.SendTime = numericUpDown_sendTime.Value;
                curParam.SendData = textBox_sendData.Text;

                // AES Key
                curParam.AesKey = aesKeyTextBox.Text;

                // This is reached only when every control was read without an exception.
                return curParam;
            }
            catch (Exception)
            {
                using (CustomOperationMessageForm errorForm = new CustomOperationMessageForm())
                {
                    errorForm.MessageIcon = SystemIcons.Error;
                    errorForm.Title = "パラメータ保存エラー";
                    errorForm.MessageText = "パラメータの保存に失敗しました。";
                    errorForm.ButtonText = "OK";

                    errorForm.ShowDialog(this);
                }
            }

            return null;
        }

        /**
        * @brief ファイルから読み出しボタンクリック時のイベント関数
        * @param [IN] [EventArgs] [e]：クリックイベント
        * @retval なし
        */
        private void ButtonImport_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("「別ファイルから読み出し」ボタンクリック"));

                // Only CSV files are offered. RestoreDirectory puts the working directory back
                // after the dialog closes.
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "csv file (*.csv)|*.csv";
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("読み出しファイル:{0}", Path.GetFileName(ofd.FileName)));
                    // SetData catches its own errors and shows its own dialog, so the label,
                    // stored path and save button below are updated even when applying the file
                    // fails. An exception from ImportCsv itself skips them and reaches the outer
                    // catch.
                    SetData(Es920lr2Param.ImportCsv(ofd.FileName));
                    label_versionTitle.Text = "ファイル";
                    label_version.Text = Path.GetFileName(ofd.FileName);
                    // Remembering the path lets the next save offer to overwrite this file.
                    ModuleParameterFilePath = ofd.FileName;
                    button_saveToFileEnable();
                }
            }
            catch (Exception form)
            {
                Log.FatalErrorMessage(form);
            }
        }

        /**
        * @brief 保存ボタンクリック時のイベント関数
        * @param [IN] [EventArgs] [e]：クリックイベント
        * @retval なし
        * @details 保存して、かつファイルパスのフィールドに値があれば上書きする。なければ新規でファイルを作成させる。
        */
        private void buttonExport_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("「保存」ボタンクリック"));

                // With a remembered path, the user chooses to overwrite, save as a new file, or
                // cancel. Without one, the code goes straight to the new-file dialog.
                if (!string.IsNullOrEmpty(ModuleParameterFilePath))
                {
                    DialogResult dialogResult = DialogResult.Cancel;
                    using (CustomOperationMessageThreeButtonsForm form = new CustomOperationMessageThreeButtonsForm())
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("保存確認ダイアログ表示"));
                        form.MessageIcon = SystemIcons.Question;
                        form.Title = "保存確認";
                        form.MessageText = "現在のファイルに上書きしますか？\r\n「いいえ」の場合、新規ファイルを作成して保存します。";
                        form.ButtonFirstText = "はい";
                        form.ButtonSecondText = "いいえ";
                        form.ButtonThirdText = "キャンセル";

                        // The result is kept after the form is disposed. Any result other than Yes
                        // or No, including closing the window, lands in the cancel branch.
                        dialogResult = form.ShowDialog(this);
                    }

                    // YESは上書き保存。NOは別名保存としてファイルの新規作成に進む
                    if (dialogResult == DialogResult.Yes)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("既存ファイル上書き"));

                        // If the remembered file no longer exists, nothing is written and the
                        // stored path and labels are left as they were.
                        if (!File.Exists(ModuleParameterFilePath))
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("保存先のファイルパスが無い"));
                            using (CustomOperationMessageForm errorForm = new CustomOperationMessageForm())
                            {
                                errorForm.MessageIcon = SystemIcons.Error;
                                errorForm.Title = "ファイル保存エラー";
                                errorForm.MessageText = "保存先のファイルがみつかりませんでした。";
                                errorForm.ButtonText = "OK";

                                errorForm.ShowDialog(this);
                            }

                            return;
                        }

                        Log.Write(Log.LogLevel.INFO, string.Format("上書き先ファイル：{0}", Path.GetFileName(ModuleParameterFilePath)));

                        // When GetData cannot read a control, it has already shown its own dialog
                        // and returns null. The call on the next line then ends in the outer
                        // catch.
                        Es920lr2Param exportEs920lr2Param = GetData();
                        exportEs920lr2Param.ExportCsv(ModuleParameterFilePath);
                        label_versionTitle.Text = "ファイル";
                        label_version.Text = Path.GetFileName(ModuleParameterFilePath);
                        // After a successful write the save button is disabled until something
                        // re-enables it, such as a protocol switch in the handler below.
                        button_saveToFileDisable();
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("新規ファイル作成"));

                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.Filter = "csv file (*.csv)|*.csv";
                        sfd.OverwritePrompt = true;
                        sfd.RestoreDirectory = true;   //表示中のフォルダの復元

                        // The default file name uses the current short date with its slashes
                        // removed. The exact text depends on the system's date format, and
                        // separators other than "/" are kept.
                        DateTime dt = DateTime.Now;
                        string date = dt.ToShortDateString();

                        date = date.Replace("/", "");
                        sfd.FileName = "ES920LR2_Param_" + date + ".csv";

                        // Cancelling this dialog leaves the stored path and the labels unchanged.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("新規ファイル名：{0}", Path.GetFileName(sfd.FileName)));

                            Es920lr2Param exportEs920lr2Param = GetData();
                            exportEs920lr2Param.ExportCsv(sfd.FileName);
                            // The new file becomes the remembered path, so the next save offers to
                            // overwrite it.
                            ModuleParameterFilePath = sfd.FileName;
                            label_versionTitle.Text = "ファイル";
                            label_version.Text = Path.GetFileName(ModuleParameterFilePath);
                            button_saveToFileDisable();
                        }
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("キャンセル"));
                        return;
                    }
                }
                else
                {
                    // This is the same new-file flow as the No branch above, used when nothing has
                    // been imported or saved yet.
                    Log.Write(Log.LogLevel.INFO, string.Format("新規ファイル作成"));

                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "csv file (*.csv)|*.csv";
                    sfd.OverwritePrompt = true;
                    sfd.RestoreDirectory = true;   //表示中のフォルダの復元

                    DateTime dt = DateTime.Now;
                    string date = dt.ToShortDateString();

                    date = date.Replace("/", "");
                    sfd.FileName = "ES920LR2_Param_" + date + ".csv";

                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("新規ファイル名：{0}", Path.GetFileName(sfd.FileName)));

                        Es920lr2Param exportEs920lr2Param = GetData();
                        exportEs920lr2Param.ExportCsv(sfd.FileName);
                        ModuleParameterFilePath = sfd.FileName;
                        label_versionTitle.Text = "ファイル";
                        label_version.Text = Path.GetFileName(ModuleParameterFilePath);
                        button_saveToFileDisable();
                    }
                    else
                    {
                        Log.Write(Log.LogLevel.INFO, string.Format("新規ファイル作成キャンセル"));
                    }
                }
            }
            catch (Exception form)
            {
                Log.FatalErrorMessage(form);
            }
        }

        /**
        * @brief プロトコル選択変更時の処理
        * @param なし
        * @retval なし
        * @details プロトコルのコンボボックスが変更したときの判断分岐
        */
        private void comboBox_protocol_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Each branch fires only when the selected item differs from the current
                // protocolType. Reselecting the current protocol returns early, neither
                // reconfiguring the form nor enabling the save button.
                if (protocolType != Protocol.LoRa && comboBox_protocol.SelectedItem.Equals("PrivateLoRa"))
                {
                    ChangeProtocolPrivateLoRa();
                }
                else if (protocolType != Protocol.LoRaRouting && comboBox_protocol.SelectedItem.Equals("PrivateLoRa(中継対応)"))
                {
                    ChangeProtocolPrivateLoRaStaticRouting();
                }
                else if (protocolType != Protocol.Fsk && comboBox_protocol.SelectedItem.Equals("FSK"))
                {
                    ChangeProtocolFsk();
                }
                else
                {
                    return;
                }
                // This is reached only after an actual protocol switch, which enables the save
                // button so the changed settings can be written.
                button_saveToFileEnable();
            }
            catch (Exception form)
            {
                Log.FatalErrorMessage(form);
            }
        }

        #endregion

    }
}
