/*
 * Keeps the settings form consistent as the user changes protocol, node role, sleep mode, MCU
 * low-power mode, baud rate, bandwidth and channel. Each event handler logs the choice and enables
 * or disables the dependent panels. It then re-derives the shown values: the channel's center
 * frequency through changeLabelChFrequency and the current-draw labels through
 * UpdateDispCurrentConsumption. The baud-rate checks share saveGuardFlag: each check first clears
 * it and sets it again only when an EndDevice in UART Wakeup has a rate above 38400 bps for STOP
 * or 115200 bps for STOP with UART clock on. Choices are matched by their displayed strings, so
 * combo-box item texts are part of the logic, and exceptions go to Log.FatalErrorMessage instead
 * of leaving the handler.
 */
using ES920LRx_SettingTool.Util;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
    public partial class ES920LR2FirmSetting : Form
    {
        /// <summary>
        /// Switches the form to plain LoRa: reloads the node list from noRoutingNodeList, enables
        /// the spreading-factor and bandwidth panels, disables the routing group and records
        /// Protocol.LoRa in protocolType.
        /// </summary>
        private void ChangeProtocolPrivateLoRa()
        {
            try
            {
                // The previous index is kept so the same position stays selected when the new list
                // still has it. For example, index 2 survives a list of three items, while a
                // shorter list falls back to the first item. An index of -1 (nothing selected)
                // also passes the check and leaves the selection empty.
                int preNodeItemIndex = comboBox_node.SelectedIndex;
                comboBox_node.Items.Clear();
                comboBox_node.Items.AddRange(noRoutingNodeList.ToArray());
                if (preNodeItemIndex < comboBox_node.Items.Count)
                {
                    comboBox_node.SelectedIndex = preNodeItemIndex;
                }
                else
                {
                    comboBox_node.SelectedIndex = 0;
                }
                panel_sf.Enabled = true;
                panel_bw.Enabled = true;
                // SelectDatarate is called only after the SF and BW panels are enabled again, and
                // the frequency label is refreshed afterwards because its formula depends on the
                // protocol shown in comboBox_protocol.
                SelectDatarate();

                // チャンネル選択状態に応じて周波数ラベルを更新する
                changeLabelChFrequency(numericUpDown_ch.Value);

                // Routing settings do not apply to plain LoRa, so the whole routing group is
                // disabled.
                groupBox_Routing.Enabled = false;

                // protocolType is set last, so an exception in any step above leaves the previous
                // protocol recorded.
                protocolType = Protocol.LoRa;
            }
            catch (Exception e)
            {
                Log.FatalErrorMessage(e);
            }
        }

        private void ChangeProtocolPrivateLoRaStaticRouting()
        {
            try
            {
                // Same node-list restore as in ChangeProtocolPrivateLoRa, but from
                // routingNodeList.
                int preNodeItemIndex = comboBox_node.SelectedIndex;
                comboBox_node.Items.Clear();
                comboBox_node.Items.AddRange(routingNodeList.ToArray());
                if (preNodeItemIndex < comboBox_node.Items.Count)
                {
                    comboBox_node.SelectedIndex = preNodeItemIndex;
                }
                else
                {
                    comboBox_node.SelectedIndex = 0;
                }
                panel_sf.Enabled = true;
                panel_bw.Enabled = true;
                SelectDatarate();

                // チャンネル選択状態に応じて周波数ラベルを更新する
                changeLabelChFrequency(numericUpDown_ch.Value);

                //ホップカウント設定最大値を更新する
                numericUpDown_hopCount.Maximum = new decimal(3);

                // With LoRa routing the hop count is capped at 3 and the third route ID panel
                // stays disabled, while FSK allows 4 hops and enables it. A NumericUpDown whose
                // Value is above a newly lowered Maximum is pulled down to that maximum.
                groupBox_Routing.Enabled = true;
                panel_3rdRouteId.Enabled = false;

                // Records the routing protocol; as in the other protocol switches, this happens
                // only when the steps above did not throw.
                protocolType = Protocol.LoRaRouting;
            }
            catch (Exception e)
            {
                Log.FatalErrorMessage(e);
            }
        }

        private void ChangeProtocolFsk()
        {
            try
            {
                // Same node-list restore as the LoRa routing switch, also from routingNodeList.
                int preNodeItemIndex = comboBox_node.SelectedIndex;
                comboBox_node.Items.Clear();
                comboBox_node.Items.AddRange(routingNodeList.ToArray());
                if (preNodeItemIndex < comboBox_node.Items.Count)
                {
                    comboBox_node.SelectedIndex = preNodeItemIndex;
                }
                else
                {
                    comboBox_node.SelectedIndex = 0;
                }
                // FSK has no spreading factor or bandwidth, so those panels are disabled and the
                // data-rate box becomes a fixed drop-down list reset to its first entry.
                panel_sf.Enabled = false;
                panel_bw.Enabled = false;
                comboBox_dataRate.Enabled = true;
                comboBox_dataRate.DropDownStyle = ComboBoxStyle.DropDownList;
                // The data rate must be selected before changeLabelChFrequency runs, because in
                // FSK mode the frequency start and step come from the data rate; a null
                // SelectedItem there would throw on Equals.
                comboBox_dataRate.SelectedIndex = 0;

                // チャンネル選択状態に応じて周波数ラベルを更新する
                changeLabelChFrequency(numericUpDown_ch.Value);

                //ホップカウント設定最大値を更新する
                numericUpDown_hopCount.Maximum = new decimal(4);

                groupBox_Routing.Enabled = true;
                // FSK is the only protocol here that enables the third route ID panel, in step
                // with its hop-count limit of 4.
                panel_3rdRouteId.Enabled = true;

                protocolType = Protocol.Fsk;
            }
            catch (Exception e)
            {
                Log.FatalErrorMessage(e);
            }
        }

        // NODE 選択時イベント
        private void comboBox_node_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // saveGuardFlag is cleared first; only the UART Wakeup path below can set it again,
            // through checkBaudrateForSleepModeUartWakeup.
            try
            {
                // コンボボックスに表示されている文字列を取得する
                saveGuardFlag = false;
                // The cast assumes the node list holds strings, and the role is matched by its
                // displayed text.
                String selectedNodeItemString = (String)comboBox_node.SelectedItem;
                Log.Write(Log.LogLevel.INFO, string.Format("Node:{0}選択", selectedNodeItemString));

                // Only the EndDevice role uses the low-power settings, so every other role
                // disables all four sleep-related panels and clears any red baud-rate marker.
                if (!selectedNodeItemString.Equals("EndDevice(子機)"))
                {
                    panel_sleepMode.Enabled = false;
                    panel_sleepTime.Enabled = false;
                    panel_rfLpMode.Enabled = false;
                    panel_mcuLpMode.Enabled = false;
                    comboBox_baudRate.BackColor = Color.White;
                }
                else
                {
                    panel_sleepMode.Enabled = true;
                    // Sleep time starts disabled and is enabled again below only for Timer Wakeup.
                    panel_sleepTime.Enabled = false;

                    // comboBox_sleepMode must have a selection here; a null SelectedItem throws,
                    // and the catch logs the exception.
                    if (comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                    {
                        panel_rfLpMode.Enabled = false;
                        panel_mcuLpMode.Enabled = false;
                    }
                    else
                    {
                        panel_mcuLpMode.Enabled = true;
                        panel_rfLpMode.Enabled = true;

                        if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                        {
                            panel_sleepTime.Enabled = true;
                        }
                        else if (comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                        {
                            // Switching to EndDevice while UART Wakeup is already selected re-runs
                            // the baud-rate limit check, because the limit did not apply under the
                            // previous role.
                            checkBaudrateForSleepModeUartWakeup();
                        }
                    }
                }

                // The current-draw labels depend on the node role, so they are refreshed on every
                // change before button_saveToFileEnable is called.
                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Re-checks the baud rate against the UART Wakeup limit of the current MCU low-power mode;
        /// the node and sleep-mode handlers call it. It returns early, with saveGuardFlag already
        /// cleared, unless the node is EndDevice and the sleep mode is UART Wakeup.
        /// </summary>
        private void checkBaudrateForSleepModeUartWakeup()
        {
            //初期化
            saveGuardFlag = false;

            if (!comboBox_node.SelectedItem.Equals("EndDevice(子機)"))
            {
                return;
            }
            if (!comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
            {
                return;
            }

            try
            {
                // STOP allows up to 38400 bps and STOP with UART clock on allows up to 115200 bps,
                // so 57600 fails the first and passes the second. Any other MCU mode has no limit
                // here and only resets the color.
                if (radioButton_mcuLpModeStop.Checked)
                {
                    // The selected item is parsed as an integer; a non-numeric item throws, and
                    // the catch below logs it.
                    if (38400 < int.Parse(comboBox_baudRate.SelectedItem.ToString()))
                    {
                        comboBox_baudRate.BackColor = Color.Red;
                        // The flag is set before the modal dialog, and button_saveToFileDisable is
                        // called after the dialog closes. The red marker and the flag stay until a
                        // later check clears them.
                        saveGuardFlag = true;
                        string messageText = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、" + "\r\n" + "「MCU Low Power Mode」が\"STOP\"の場合、" + "\r\n" + "「UART baudrate」を38400bps以下に設定してください。";
                        using (var confirmDialog = new CustomOperationMessageForm())
                        {
                            confirmDialog.MessageIcon = SystemIcons.Exclamation;
                            confirmDialog.Title = "UART転送速度制限";
                            confirmDialog.MessageText = messageText;
                            confirmDialog.ButtonText = "OK";

                            confirmDialog.ShowDialog(this);
                        }

                        button_saveToFileDisable();
                    }
                    else
                    {
                        // A rate at or below the limit only restores the white background;
                        // saveGuardFlag stays cleared from the start of the method.
                        comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else if (radioButton_mcuLpModeStopKeepUartClkOn.Checked)
                {
                    if (115200 < int.Parse(comboBox_baudRate.SelectedItem.ToString()))
                    {
                        comboBox_baudRate.BackColor = Color.Red;
                        saveGuardFlag = true;
                        string messageText = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、" + "\r\n" + "「MCU Low Power Mode」が\"STOP\u3000UART clock ON\"の場合、" + "\r\n" + "「UART baudrate」を115200bps以下に設定してください。";
                        using (var confirmDialog = new CustomOperationMessageForm())
                        {
                            confirmDialog.MessageIcon = SystemIcons.Exclamation;
                            confirmDialog.Title = "UART転送速度制限";
                            confirmDialog.MessageText = messageText;
                            confirmDialog.ButtonText = "OK";

                            confirmDialog.ShowDialog(this);
                        }
                        button_saveToFileDisable();
                    }
                    else
                    {
                        comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else
                {
                    comboBox_baudRate.BackColor = Color.White;
                }

            }
            catch (Exception e)
            {
                Log.FatalErrorMessage(e);
            }
        }

        // Sleep mode 変更時イベント
        private void comboBox_sleepMode_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedValueChanged also fires when code changes the selection, not only on user
            // input.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("SleepMode:{0}選択", comboBox_sleepMode.SelectedItem));
                //保存制限フラグの初期化
                saveGuardFlag = false;
                //sleep mode時のスリープ時間入力ボックス無効化
                panel_sleepTime.Enabled = false;

                // No Sleep turns off both low-power panels and any baud-rate marker; every other
                // sleep mode enables them.
                if (comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                {
                    //mcu lp mode の Sleep, Stop, Stop+UART入力ボックス無効化
                    panel_mcuLpMode.Enabled = false;
                    panel_rfLpMode.Enabled = false;
                    comboBox_baudRate.BackColor = Color.White;
                }
                else
                {
                    panel_mcuLpMode.Enabled = true;
                    panel_rfLpMode.Enabled = true;

                    // Only UART Wakeup needs the baud-rate check. The check itself also requires
                    // the EndDevice role, so for other roles it returns after clearing
                    // saveGuardFlag.
                    if (comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                    {
                        checkBaudrateForSleepModeUartWakeup();
                    }
                    else if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                    {
                        // Timer Wakeup is the only mode that needs a sleep time, so it re-enables
                        // the panel disabled above.
                        panel_sleepTime.Enabled = true;
                        comboBox_baudRate.BackColor = Color.White;
                    }
                    else
                    {
                        comboBox_baudRate.BackColor = Color.White;
                    }
                }

                // The sleep-current labels depend on the sleep mode, so they are recomputed after
                // every change.
                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 消費電流表示欄を更新する
        /// </summary>
        /// <remarks>
        /// 表示している値は通信モジュール「ES920LPx」の特性データシートから転載しているものなので、
        /// 仕様変更があった場合はデータシートを参照して表示値を変更する
        /// </remarks>
        private void UpdateDispCurrentConsumption()
        {
            // Chooses the idle, sending and sleep current labels from the node role, sleep mode,
            // MCU and RF low-power modes, RF mode and RX boost. Only the no-sleep idle value is
            // computed; all other values are fixed strings.
            try
            {
                // Without sleep (any role other than EndDevice, or No Sleep) only idle and sending
                // currents apply, so the sleep columns are disabled and shown as dashes.
                if (!comboBox_node.SelectedItem.Equals("EndDevice(子機)") || comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                {
                    panel_sleepCurrentConsumptionHeader.Enabled = false;
                    panel_sleepCurrent.Enabled = false;

                    label_rfStatusAtSleep.Text = "( - )";

                    // TX/RX mode starts at 13.9 mA and subtracts 0.5 mA with RX boost off, giving
                    // 13.4 mA; standby mode is 8.9 mA. Sending current is a fixed 36 mA.
                    double currentValueRf = 0;
                    double currentValueSend = 36;
                    if (radioButton_rfModeTxRx.Checked)
                    {
                        label_rfStatusAtIdle.Text = "(RX)";
                        currentValueRf = 13.9;

                        if (radioButton_rxBoostOff.Checked)
                        {
                            currentValueRf -= 0.5;
                        }
                    }
                    else
                    {
                        label_rfStatusAtIdle.Text = "(Standby)";
                        currentValueRf = 8.9;
                    }

                    // double.ToString uses the current culture, so the decimal separator follows
                    // the system settings.
                    label_idleCurrentValue.Text = currentValueRf.ToString() + "mA";
                    label_sendingCurrentValue.Text = currentValueSend.ToString() + "mA (出力13dBm時)";
                    label_sleepCurrentValue.Text = "-";
                }
                else
                {
                    // With sleep, the sending current depends only on the MCU mode: 30 mA for both
                    // STOP modes and 35 mA for Sleep. The sleep current depends on the full
                    // combination of settings. If none of the three MCU radio buttons is checked,
                    // the sending and sleep labels keep their previous text.
                    panel_sleepCurrentConsumptionHeader.Enabled = true;
                    panel_sleepCurrent.Enabled = true;

                    // In STOP, cold start sleeps at 1.2 µA with Timer Wakeup and 0.9 µA otherwise,
                    // and warm start at 1.7 or 1.5 µA. Keeping the radio active costs 5.5 or 5.0
                    // mA in RX, depending on boost, or 0.7 mA in standby.
                    if (radioButton_mcuLpModeStop.Checked)
                    {
                        label_sendingCurrentValue.Text = "30mA (出力13dBm時)";

                        if (radioButton_rfLpModeColdStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                            {
                                label_sleepCurrentValue.Text = "1.2μA";
                            }
                            else
                            {
                                label_sleepCurrentValue.Text = "0.9μA";
                            }
                        }
                        else if (radioButton_rfLpModeSleepWarmStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                            {
                                label_sleepCurrentValue.Text = "1.7μA";
                            }
                            else
                            {
                                label_sleepCurrentValue.Text = "1.5μA";
                            }
                        }
                        else if (radioButton_rfLpModeActive.Checked)
                        {
                            if (radioButton_rfModeTxRx.Checked)
                            {
                                label_rfStatusAtSleep.Text = "(RX)";
                                if (radioButton_rxBoostOn.Checked)
                                {
                                    label_sleepCurrentValue.Text = "5.5mA";
                                }
                                else
                                {
                                    label_sleepCurrentValue.Text = "5.0mA";
                                }
                            }
                            else
                            {
                                label_rfStatusAtSleep.Text = "(Standby)";
                                label_sleepCurrentValue.Text = "0.7mA";
                            }
                        }
                    }
                    else if (radioButton_mcuLpModeStopKeepUartClkOn.Checked)
                    {
                        // STOP with UART clock on matches STOP, except that UART Wakeup raises
                        // both RF sleep figures to 0.4 mA and the active-standby figure to 1.0 mA.
                        label_sendingCurrentValue.Text = "30mA (出力13dBm時)";

                        if (radioButton_rfLpModeColdStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                            {
                                label_sleepCurrentValue.Text = "1.2μA";
                            }
                            else if (comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                            {
                                label_sleepCurrentValue.Text = "0.4mA";
                            }
                            else
                            {
                                label_sleepCurrentValue.Text = "0.9μA";
                            }
                        }
                        else if (radioButton_rfLpModeSleepWarmStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            if (comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                            {
                                label_sleepCurrentValue.Text = "1.7μA";
                            }
                            else if (comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                            {
                                label_sleepCurrentValue.Text = "0.4mA";
                            }
                            else
                            {
                                label_sleepCurrentValue.Text = "1.5μA";
                            }
                        }
                        else if (radioButton_rfLpModeActive.Checked)
                        {
                            if (radioButton_rfModeTxRx.Checked)
                            {
                                label_rfStatusAtSleep.Text = "(RX)";
                                if (radioButton_rxBoostOn.Checked)
                                {
                                    label_sleepCurrentValue.Text = "5.5mA";
                                }
                                else
                                {
                                    label_sleepCurrentValue.Text = "5.0mA";
                                }
                            }
                            else
                            {
                                label_rfStatusAtSleep.Text = "(Standby)";
                                if (comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                                {
                                    label_sleepCurrentValue.Text = "1.0mA";
                                }
                                else
                                {
                                    label_sleepCurrentValue.Text = "0.7mA";
                                }
                            }
                        }
                    }
                    else if (radioButton_mcuLpModeSleep.Checked)
                    {
                        // MCU Sleep has the highest draw: 4.4 mA for either RF sleep mode, 9.9 or
                        // 9.4 mA with RF active in RX, and 4.9 mA in standby.
                        label_sendingCurrentValue.Text = "35mA (出力13dBm時)";

                        if (radioButton_rfLpModeColdStart.Checked || radioButton_rfLpModeSleepWarmStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            label_sleepCurrentValue.Text = "4.4mA";
                        }
                        else if (radioButton_rfLpModeActive.Checked)
                        {
                            if (radioButton_rfModeTxRx.Checked)
                            {
                                label_rfStatusAtSleep.Text = "(RX)";
                                if (radioButton_rxBoostOn.Checked)
                                {
                                    label_sleepCurrentValue.Text = "9.9mA";
                                }
                                else
                                {
                                    label_sleepCurrentValue.Text = "9.4mA";
                                }
                            }
                            else
                            {
                                label_rfStatusAtSleep.Text = "(Standby)";
                                label_sleepCurrentValue.Text = "4.9mA";
                            }
                        }
                    }

                    // Idle current uses the same figures as the no-sleep branch (13.9, 13.4 or 8.9
                    // mA), written here as fixed strings.
                    if (radioButton_rfModeTxRx.Checked)
                    {
                        label_rfStatusAtIdle.Text = "(RX)";
                        if (radioButton_rxBoostOn.Checked)
                        {
                            label_idleCurrentValue.Text = "13.9mA";
                        }
                        else
                        {
                            label_idleCurrentValue.Text = "13.4mA";
                        }
                    }
                    else
                    {
                        label_rfStatusAtIdle.Text = "(Standby)";
                        label_idleCurrentValue.Text = "8.9mA";
                    }
                }
            }
            catch (Exception e)
            {
                Log.FatalErrorMessage(e);
            }
        }

        // 初期値ボタン
        private void button_load_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows a confirmation dialog before resetting the parameters to their initial
                // values.
                Log.Write(Log.LogLevel.INFO, string.Format("「初期値」ボタンクリック"));

                // 初期値を設定してよいか確認する
                DialogResult result = DialogResult.Cancel;
                using (var confirmDialog = new CustomOperationMessageTwoButtonsForm())
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("初期値設定確認ダイアログ表示"));
                    confirmDialog.MessageIcon = SystemIcons.Exclamation;
                    confirmDialog.Title = "初期値設定";
                    confirmDialog.MessageText = "初期値を設定しますか？";
                    confirmDialog.ButtonFirstText = "OK";
                    confirmDialog.ButtonSecondText = "キャンセル";

                    result = confirmDialog.ShowDialog(this);
                }

                // Only a Cancel result stops here; any other dialog result goes on to
                // InitialLoRaModuleParameter.
                if (result == DialogResult.Cancel)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("初期値設定確認ダイアログ:キャンセル"));
                    return;
                }

                // The reset runs only after confirmation, and button_saveToFileEnable follows as
                // after other changes on this form.
                InitialLoRaModuleParameter();

                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        // チャネル周波数範囲表示を変更する
        private void changeLabelChFrequency(decimal channel)
        {
            // The center frequency is start + step × (channel − 1), with start and step picked by
            // the FSK data rate or by the LoRa bandwidth. For example, LoRa 250 kHz on channel 3
            // gives 920.7 + 0.4 × 2 = 921.5 MHz. The format 000.0 rounds to one decimal and pads
            // to three integer digits.
            try
            {
                // If no branch matches the current selection, start and step stay 0 and the label
                // shows 000.0 MHz.
                double frequencyStart = 0;
                double frequencyRange = 0;

                // チャネル帯域幅設定状態 および チャネル帯域幅設定状態から周波数範囲を算出する
                if (comboBox_protocol.SelectedItem.Equals("FSK"))
                {
                    // The FSK data rates use the same start and step as the LoRa bandwidths: 50
                    // kbps like 125 kHz, 100 and 150 kbps like 250 kHz, and 200 and 250 kbps like
                    // 500 kHz.
                    if (comboBox_dataRate.SelectedItem.Equals("50kbps"))
                    {
                        frequencyStart = 920.6;
                        frequencyRange = 0.2;
                    }
                    else if (comboBox_dataRate.SelectedItem.Equals("100kbps") || comboBox_dataRate.SelectedItem.Equals("150kbps"))
                    {
                        frequencyStart = 920.7;
                        frequencyRange = 0.4;
                    }
                    else if (comboBox_dataRate.SelectedItem.Equals("200kbps") || comboBox_dataRate.SelectedItem.Equals("250kbps"))
                    {
                        frequencyStart = 920.8;
                        frequencyRange = 0.6;
                    }
                }
                else
                {
                    // With the channel maxima set in comboBox_bw_SelectionChangeCommitted, the top
                    // channels give 920.6 + 0.2 × 37 = 928.0 MHz for 125 kHz channel 38, 927.9 MHz
                    // for 250 kHz channel 19 and 927.4 MHz for 500 kHz channel 12.
                    if (comboBox_bw.SelectedItem.Equals("62.5kHz") || comboBox_bw.SelectedItem.Equals("125kHz"))
                    {
                        frequencyStart = 920.6;
                        frequencyRange = 0.2;
                    }
                    else if (comboBox_bw.SelectedItem.Equals("250kHz"))
                    {
                        frequencyStart = 920.7;
                        frequencyRange = 0.4;
                    }
                    else if (comboBox_bw.SelectedItem.Equals("500kHz"))
                    {
                        frequencyStart = 920.8;
                        frequencyRange = 0.6;
                    }
                }

                // 周波数の表記を変更する
                label_chRange.Text = "(中心周波数:" + (frequencyStart + (frequencyRange * ((double)channel - 1))).ToString("000.0") + "MHz)";
            }
            catch (Exception e)
            {
                Log.FatalErrorMessage(e);
            }
        }

        // 無線チャネル変更時 周波数表示変更
        private void numericUpDown_ch_ValueChanged(object sender, EventArgs e)
        {
            // ValueChanged also fires when code sets numericUpDown_ch.Value, such as the clamping
            // in the bandwidth handler, so the label follows every channel change.
            try
            {
                // 現在のchの値を取得
                decimal channel = numericUpDown_ch.Value;

                // チャネル周波数範囲表示を変更する
                changeLabelChFrequency(channel);
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        // Sleep mode時MCUステータス選択時イベント:stop
        private void radioButton_mcuLpModeStop_Click(object sender, EventArgs e)
        {
            // Click runs when the user picks the radio button, not when code sets Checked. The
            // check here applies the STOP limit of 38400 bps.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("mculpmode:Sleep選択"));
                saveGuardFlag = false;
                // The condition tests only the sleep mode; it does not look at the node role.
                if (comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                {
                    if (38400 < int.Parse(comboBox_baudRate.SelectedItem.ToString()))
                    {
                        comboBox_baudRate.BackColor = Color.Red;
                        saveGuardFlag = true;
                        string messageText = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、" + "\r\n" + "「MCU Low Power Mode」が\"STOP\"の場合、" + "\r\n" + "「UART baudrate」を38400bps以下に設定してください。";
                        using (var confirmDialog = new CustomOperationMessageForm())
                        {
                            confirmDialog.MessageIcon = SystemIcons.Exclamation;
                            confirmDialog.Title = "UART転送速度制限";
                            confirmDialog.MessageText = messageText;
                            confirmDialog.ButtonText = "OK";

                            confirmDialog.ShowDialog(this);
                        }
                    }
                    else
                    {
                        comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else
                {
                    comboBox_baudRate.BackColor = Color.White;
                }

                // The current labels depend on the MCU mode, so they are refreshed after the
                // check.
                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        // Sleep mode時MCUステータス選択時イベント:sleep+uart
        private void radioButton_mcuLpModeStopKeepUartClkOn_Click(object sender, EventArgs e)
        {
            try
            {
                // Applies the 115200 bps limit only when the node is EndDevice and the sleep mode
                // is UART Wakeup. Because the comparison is strict, 230400 is flagged and 115200
                // is not.
                Log.Write(Log.LogLevel.INFO, string.Format("mculpmode:Stop Keep Uart Clock On選択"));
                saveGuardFlag = false;
                if (comboBox_node.SelectedItem.Equals("EndDevice(子機)") && comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                {
                    if (115200 < int.Parse(comboBox_baudRate.SelectedItem.ToString()))
                    {
                        comboBox_baudRate.BackColor = Color.Red;
                        saveGuardFlag = true;
                        string messageText = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、" + "\r\n" + "「MCU Low Power Mode」が\"STOP\u3000UART clock ON\"の場合、" + "\r\n" + "「UART baudrate」を115200bps以下に設定してください。";
                        using (var confirmDialog = new CustomOperationMessageForm())
                        {
                            confirmDialog.MessageIcon = SystemIcons.Exclamation;
                            confirmDialog.Title = "UART転送速度制限";
                            confirmDialog.MessageText = messageText;
                            confirmDialog.ButtonText = "OK";

                            confirmDialog.ShowDialog(this);
                        }
                    }
                    else
                    {
                        comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else
                {
                    comboBox_baudRate.BackColor = Color.White;
                }

                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        // Sleep mode時MCUステータス選択時イベント:sleep
        private void radioButton_mcuLpModeSleep_Click(object sender, EventArgs e)
        {
            try
            {
                // MCU Sleep has no UART baud-rate limit in this form, so selecting it clears the
                // flag and the red marker without any check.
                Log.Write(Log.LogLevel.INFO, string.Format("mculpmode:Sleep選択"));
                saveGuardFlag = false;
                comboBox_baudRate.BackColor = Color.White;

                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        // UART baudrate 選択時イベント
        private void comboBox_baudRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("bard rate:{0}bps選択", comboBox_baudRate.SelectedItem.ToString()));

                //初期化
                saveGuardFlag = false;
                // The limit starts at 230400 bps, and mcuLowPowerMode stays null unless a STOP
                // mode is checked. The null name makes the test below skip the warning, so with
                // MCU Sleep no rate is rejected.
                int selectedBaudRate = int.Parse(comboBox_baudRate.SelectedItem.ToString());
                int limitedBaudRate = 230400;
                string mcuLowPowerMode = null;

                if (comboBox_node.SelectedItem.Equals("EndDevice(子機)") && comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                {
                    if (radioButton_mcuLpModeStop.Checked)
                    {
                        // The message is built from the radio button's own text and the limit. For
                        // example, STOP with 57600 selected gives 38400 < 57600, so the box turns
                        // red and the dialog names 38400 bps.
                        limitedBaudRate = 38400;
                        mcuLowPowerMode = radioButton_mcuLpModeStop.Text;
                    }
                    else if (radioButton_mcuLpModeStopKeepUartClkOn.Checked)
                    {
                        limitedBaudRate = 115200;
                        mcuLowPowerMode = radioButton_mcuLpModeStopKeepUartClkOn.Text;
                    }

                    // The comparison is strict, so a rate exactly at the limit is accepted.
                    if (limitedBaudRate < selectedBaudRate
                        && !string.IsNullOrEmpty(mcuLowPowerMode))
                    {
                        comboBox_baudRate.BackColor = Color.Red;
                        saveGuardFlag = true;

                        // エラーメッセージを作成する
                        String strMSG = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、" + "\r\n" +
                                "「MCU Low Power Mode」が\"" + mcuLowPowerMode + "\"の場合、" + "\r\n" +
                                "「UART baudrate」を" + limitedBaudRate + "bps以下に設定してください。";

                        // エラーメッセージダイアログを表示する
                        using (var confirmDialog = new CustomOperationMessageForm())
                        {
                            confirmDialog.MessageIcon = SystemIcons.Exclamation;
                            confirmDialog.Title = "UART転送速度制限";
                            confirmDialog.MessageText = strMSG;
                            confirmDialog.ButtonText = "OK";

                            confirmDialog.ShowDialog(this);
                        }
                    }
                    else
                    {
                        comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else
                {
                    comboBox_baudRate.BackColor = Color.White;
                }

                // The current labels computed in this file never read the baud rate, so only the
                // save button is updated here.
                button_saveToFileEnable();
            }
            catch (Exception err)
            {
                Log.FatalErrorMessage(err);
            }
        }

        // baudrate項目の色表示対応
        private void comboBox_baudRate_DrawItem(
            object sender,
            DrawItemEventArgs e)
        {
            // Draws each baud-rate entry, painting entries above the active UART Wakeup limit red
            // and the others white. When e.Index is -1 the box's current text is drawn instead of
            // an item. Text is centered vertically: with a row 20 px high and text 14 px high, y =
            // (20 − 14) / 2 = 3.
            try
            {
                // 項目の背景部描画
                e.DrawBackground();

                // 描画対象のコンボボックスを取得
                ComboBox comboBox = (ComboBox)sender;

                // コンボボックスが空かチェック
                string item = e.Index > -1 ? comboBox.Items[e.Index].ToString() : comboBox.Text;

                // フォント・ブラシ作成
                Font font = new Font(item, comboBox.Font.Size);
                // The text brush takes its color from the event, so a highlighted row keeps the
                // system highlight text color. This brush and the font are disposed after drawing.
                Brush brush = new SolidBrush(e.ForeColor);

                // コンボボックスの項目を選択しているか、項目にフォーカスがない場合
                if (((e.State & DrawItemState.Focus) != DrawItemState.Focus) &&
                        ((e.State & DrawItemState.Selected) != DrawItemState.Selected))
                {
                    // 項目の背景色を変更
                    if (comboBox_node.SelectedItem.Equals("EndDevice(子機)")
                        && comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                    {
                        // Only rows that are neither focused nor selected get the red or white
                        // fill, so the highlighted row keeps the background from DrawBackground.
                        // The limit is 38400 for STOP, 115200 for STOP with UART clock on, and
                        // otherwise the starting value 234000.
                        int limitedBaudRate = 234000;
                        if (radioButton_mcuLpModeStop.Checked)
                        {
                            limitedBaudRate = 38400;
                        }
                        else if (radioButton_mcuLpModeStopKeepUartClkOn.Checked)
                        {
                            limitedBaudRate = 115200;
                        }
                        // int.Parse needs a numeric item; an empty box text with e.Index of -1
                        // throws, and the catch logs it after only the background has been drawn.
                        if (limitedBaudRate < int.Parse(item))
                        {
                            Brush backgroundBrush = new SolidBrush(Color.Red);
                            e.Graphics.FillRectangle(backgroundBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                        }
                        else
                        {
                            Brush backgroundBrush = new SolidBrush(Color.White);
                            e.Graphics.FillRectangle(backgroundBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                        }
                    }
                }

                // 項目を上部中央に配置 計算
                float y = (e.Bounds.Height - e.Graphics.MeasureString(item, font).Height) / 2;

                // 項目の文字描画
                e.Graphics.DrawString(item, font, brush, e.Bounds.X, e.Bounds.Y + y);

                // オブジェクト開放
                font.Dispose();
                brush.Dispose();

                // 項目のフォーカス状態矩形描画
                e.DrawFocusRectangle();
            }
            catch (Exception err)
            {
                Log.FatalErrorMessage(err);
            }
        }

        // 変調周波数範囲 選択時イベント
        private void comboBox_bw_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Each bandwidth sets the channel range. For 250 and 500 kHz, a channel above the new
            // maximum is pulled down to it after a warning.
            try
            {
                // コンボボックスに表示されている文字列を取得する
                String selectedNodeItemString = (String)comboBox_bw.SelectedItem;
                Log.Write(Log.LogLevel.INFO, string.Format("Band Width:{0}選択", selectedNodeItemString));

                // 現在のchの値を取得
                decimal channel = numericUpDown_ch.Value;

                // 62.5 kHz and 125 kHz share the 0.2 MHz grid with 38 channels, so the current
                // channel needs no clamping.
                if (selectedNodeItemString.Equals("62.5kHz") || selectedNodeItemString.Equals("125kHz"))
                {
                    // 無線チャネルの上限値を更新する       
                    numericUpDown_ch.Maximum = 38;
                    numericUpDown_ch.Minimum = 1;

                    //chの違いによる周波数の変化なし
                    changeLabelChFrequency(channel);
                }
                else if (selectedNodeItemString.Equals("250kHz"))
                {
                    // ch, 周波数表記が変更になるため、19以下への変更と表記を変更する
                    if (19 < channel)
                    {
                        // 無線チャネルを1～19の範囲で変更するよう表示する
                        using (var confirmDialog = new CustomOperationMessageForm())
                        {
                            // channel holds the value from before clamping, so the log shows the
                            // out-of-range channel. After the dialog, Value is set to 19 while
                            // Maximum still allows it, and the resulting ValueChanged refreshes
                            // the label.
                            Log.Write(Log.LogLevel.INFO, string.Format("無線チャンネル制限ダイアログ表示\u3000channel={0}", channel));

                            confirmDialog.MessageIcon = SystemIcons.Exclamation;
                            confirmDialog.Title = "無線チャンネル制限";
                            confirmDialog.MessageText = "帯域幅250kHzのときは無線チャンネルを1～19の範囲で" + "\r\n" + "設定してください。";
                            confirmDialog.ButtonText = "OK";

                            confirmDialog.ShowDialog(this);
                        }

                        // chを更新する
                        numericUpDown_ch.Value = 19;
                    }

                    // 無線チャネルの上限値を更新する       
                    numericUpDown_ch.Maximum = 19;
                    // The label is refreshed from the possibly clamped Value rather than the
                    // earlier copy in channel.
                    numericUpDown_ch.Minimum = 1;

                    // チャネル周波数範囲表示を変更する
                    changeLabelChFrequency(numericUpDown_ch.Value);
                }
                else if (selectedNodeItemString.Equals("500kHz"))
                {
                    // ch, 周波数表記が変更になるため、12以下への変更と表記を変更する
                    if (12 < channel)
                    {
                        // 無線チャネルを1～12の範囲で変更するよう表示する
                        using (var confirmDialog = new CustomOperationMessageForm())
                        {
                            // Same as the 250 kHz case, with 12 as the limit; the logged channel
                            // is the value from before clamping.
                            Log.Write(Log.LogLevel.INFO, string.Format("無線チャンネル制限ダイアログ表示\u3000channel={0}", channel));

                            confirmDialog.MessageIcon = SystemIcons.Exclamation;
                            confirmDialog.Title = "無線チャンネル制限";
                            confirmDialog.MessageText = "帯域幅500kHzのときは無線チャンネルを1～12の範囲で" + "\r\n" + "設定してください";
                            confirmDialog.ButtonText = "OK";

                            confirmDialog.ShowDialog(this);
                        }

                        // chを更新する
                        numericUpDown_ch.Value = 12;
                    }

                    // 無線チャネルの上限値を更新する       
                    numericUpDown_ch.Maximum = 12;
                    // Setting Maximum to 12 after the clamp keeps Value inside the new range.
                    numericUpDown_ch.Minimum = 1;

                    // チャネル周波数範囲表示を変更する
                    changeLabelChFrequency(numericUpDown_ch.Value);
                }

                // SelectDatarate runs for whichever bandwidth was chosen, after the channel range
                // has settled.
                SelectDatarate();
                button_saveToFileEnable();
            }
            catch (Exception err)
            {
                Log.FatalErrorMessage(err);
            }
        }

        // 拡散率 選択時イベント
        private void comboBox_sf_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The channel grid in changeLabelChFrequency does not read the spreading factor,
                // so only SelectDatarate and the save button need updating.
                SelectDatarate();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Empty handler; entering the start-mode group box changes nothing on the form.
        /// </summary>
        private void groupBox_startMode_Enter(object sender, EventArgs e)
        {
        }
    }
}
