/*
 * Keeps the settings screen for a LoRa/FSK radio module consistent as the user edits it, and loads
 * or resets its values. Protocol switches rebuild the node list and set the routing limits. Node
 * and sleep-mode choices enable the low-power inputs, and the UART baud rate is checked against a
 * 38400 bps limit when an EndDevice uses UART Wakeup with MCU mode STOP. Current-consumption
 * labels and the channel range and center frequency are recomputed from the radio controls, and a
 * read handler pulls parameters from the module over the serial port. Most handlers clear
 * saveGuardFlag first, let a failing baud check set it again, and call button_saveToFileEnable
 * last.
 */
namespace ES920LRx_SettingTool.Forms
{
    using FTD2XX_NET;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.IO.Ports;
    using System.Threading;
    using ES920LRx_SettingTool.Util;
    using System.Drawing;

    public partial class ES920LR3FirmSetting : Form
    {
        /// <summary>
        /// Private LoRa one-to-n方式に変更する場合
        /// </summary>
        private void ChangeProtocolPrivateLoRaStaticRouting()
        {
            // Switches the screen to the LoRa routing layout. It rebuilds the node list, enables
            // the spreading-factor and bandwidth inputs, refreshes the data-rate choice and the
            // channel label, caps the hop count at 3, locks the third relay ID and records
            // Protocol.LoRaRouting in protocolType. An exception skips the steps after the one
            // that threw.
            try
            {
                // 選択中のNodeを保持
                int backupSlectedIndex = this.comboBox_node.SelectedIndex;
                // Clearing the items resets the selection, which is why the index is saved first
                // and restored once routingNodeList has been loaded again.
                this.comboBox_node.Items.Clear();
                this.comboBox_node.Items.AddRange(routingNodeList.ToArray());
                // A saved index of -1 (no selection) is also below the count, so it is restored as
                // no selection. An index past the end of the new list falls back to 0, the first
                // node.
                if (backupSlectedIndex < this.comboBox_node.Items.Count)
                {
                    this.comboBox_node.SelectedIndex = backupSlectedIndex;
                }
                else
                {
                    this.comboBox_node.SelectedIndex = 0;
                }

                // 拡散率、帯域幅入力の有効化
                this.panel_sf.Enabled = true;
                // These panels must be enabled here because FSK disables them, and the frequency
                // calculation below reads the bandwidth combo for any protocol other than "FSK".
                this.panel_bw.Enabled = true;

                // タイプ入力がdata rateの場合
                SelectDatarate();

                // Runs after the bandwidth panel and SelectDatarate so the label is computed from
                // the current bandwidth and channel. For the hop-count cap that follows: lowering
                // NumericUpDown.Maximum below the current value pulls the value down, so a hop
                // count of 4 carried over from FSK becomes 3.
                changeLabelChFrequency(numericUpDown_ch.Value);

                // LoRa one-to-nの場合, Hop Countの上限値は3回
                this.numericUpDown_hopCount.Maximum = 3;

                // Routing関係の設定を有効化
                this.groupBox_Routing.Enabled = true;

                // 中継機3IDの読み出し専用変更
                this.panel_3rdRouteId.Enabled = false;

                // Protocol区分設定
                this.protocolType = Protocol.LoRaRouting;
            }
            catch (Exception ex)
            {
                // Exceptions are only logged and not rethrown, so the caller carries on with
                // whatever state the controls reached.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// FSK方式に変更する場合
        /// </summary>
        private void ChangeProtocolFsk()
        {
            // Switches the screen to FSK. The node list is rebuilt with the same index-restore
            // rule as the LoRa routing layout, the spreading-factor and bandwidth inputs are
            // turned off, the data rate is reset to its first entry, the hop count may go up to 4,
            // the third relay ID becomes editable and protocolType is set to Protocol.Fsk.
            try
            {
                // 選択中のNodeを保持
                int backupSlectedIndex = this.comboBox_node.SelectedIndex;
                this.comboBox_node.Items.Clear();
                this.comboBox_node.Items.AddRange(routingNodeList.ToArray());
                // Same restore rule as the routing layout: a saved index past the new list's end
                // falls back to 0.
                if (backupSlectedIndex < this.comboBox_node.Items.Count)
                {
                    this.comboBox_node.SelectedIndex = backupSlectedIndex;
                }
                else
                {
                    this.comboBox_node.SelectedIndex = 0;
                }

                // 拡散率、帯域幅入力の無効化
                this.panel_sf.Enabled = false;
                // Under "FSK" the frequency calculation reads comboBox_dataRate instead of
                // comboBox_bw, so these inputs have no effect and are disabled.
                this.panel_bw.Enabled = false;

                // タイプ入力の設定
                this.comboBox_dataRate.Enabled = true;
                // DropDownList stops the user from typing a rate. changeLabelChFrequency and the
                // data-rate handler throw FormatException for any rate other than 50, 100 or 150
                // kbps.
                this.comboBox_dataRate.DropDownStyle = ComboBoxStyle.DropDownList;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                // comboBox_dataRate_SelectionChangeCommitted does not run here and the channel
                // range is left unchanged. Only the label below is refreshed.
                this.comboBox_dataRate.SelectedIndex = 0;

                // When the protocol combo reads "FSK", this takes the data-rate branch. For
                // example, 50kbps on channel 3 gives 920.6 + 0.2 × 2 = 921.0 MHz.
                changeLabelChFrequency(numericUpDown_ch.Value);

                // FSKの場合, Hop Countの上限値は4回
                this.numericUpDown_hopCount.Maximum = 4;

                // Routing関係の設定を有効化
                this.groupBox_Routing.Enabled = true;

                // 中継機3ID入力の有効化
                this.panel_3rdRouteId.Enabled = true;

                // Protocol区分設定
                this.protocolType = Protocol.Fsk;
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Node:親機・子機・中継機変更ハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void comboBox_node_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Updates the inputs that depend on the node. Only "EndDevice(子機)" gets the
            // sleep-mode, sleep-time and low-power panels, and within those the sleep mode decides
            // what else is enabled. The current display is then refreshed and
            // button_saveToFileEnable is called.
            try
            {
                // The flag is cleared at the start so that only a baud check that fails during
                // this change can set it again.
                saveGuardFlag = false;

                // The `as` cast yields null for an item that is not a string. Equals on null then
                // throws NullReferenceException, which the catch only logs.
                string nodeItem = comboBox_node.SelectedItem as string;
                Log.Write(Log.LogLevel.INFO, string.Format("Node:{0}選択", nodeItem));

                // The literal "EndDevice(子機)" is also compared in the baud check, the current
                // display, the baud handler and the draw handler, so a change to the item text
                // must be made in all of them.
                if (!nodeItem.Equals("EndDevice(子機)"))
                {
                    // Nodeが子機以外の場合, SleepMode・Sleep時間の入力を無効にする
                    this.panel_sleepMode.Enabled = false;
                    this.panel_sleepTime.Enabled = false;
                    this.panel_rfLpMode.Enabled = false;
                    this.panel_mcuLpMode.Enabled = false;
                    // The UART baud limit applies only to an EndDevice in UART Wakeup, so any red
                    // marking from an earlier check is cleared when another node is chosen.
                    this.comboBox_baudRate.BackColor = Color.White;
                }
                else
                {
                    // Nodeが子機の場合, 入力を有効にする
                    this.panel_sleepMode.Enabled = true;
                    // Sleep time starts disabled and is re-enabled below only for "Timer Wakeup".
                    // The low-power panels follow the sleep mode and keep their earlier radio
                    // choices.
                    this.panel_sleepTime.Enabled = false;

                    // SleepModeが"No Sleep"の場合
                    if (this.comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                    {
                        // Low Power Modeら設定入力を無効化
                        this.panel_rfLpMode.Enabled = false;
                        this.panel_mcuLpMode.Enabled = false;
                    }
                    else
                    {
                        // 前回の選択内容を反映し, 無効を解除する
                        this.panel_mcuLpMode.Enabled = true;
                        this.panel_rfLpMode.Enabled = true;

                        if (this.comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                        {
                            // SleepModeがTimer Wakeupの場合, Sleep時間の入力を可能にする
                            this.panel_sleepTime.Enabled = true;
                        }
                        else if (this.comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                        {
                            // UART Wakeup brings the baud limit back into force, so the check runs
                            // again. It may turn the combo red, set saveGuardFlag and show a modal
                            // dialog.
                            checkBaudrateForSleepModeUartWakeup();
                        }
                    }
                }

                // Runs after every panel and flag change above, so the current values and the
                // save-button call see the final state.
                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// SleepModeでUART Wakeup選択時の、ボーレートチェック
        /// </summary>
        private void checkBaudrateForSleepModeUartWakeup()
        {
            // Cleared before the guards, so an early return (not EndDevice, or not UART Wakeup)
            // leaves no flag from an earlier failed check.
            saveGuardFlag = false;
            if (!this.comboBox_node.SelectedItem.Equals("EndDevice(子機)"))
            {
                return;
            }
            if (!this.comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
            {
                return;
            }

            try
            {
                // Only MCU mode STOP carries a limit here. For example, 57600 exceeds 38400, so
                // the combo turns red, the flag is set, the dialog is shown and saving is
                // disabled, while exactly 38400 passes and turns white. With MCU mode Sleep the
                // combo is always white.
                if (this.radioButton_mcuLpModeStop.Checked)
                {
                    // MCU Low Power Modeがstopの場合
                    if (38400 < int.Parse(this.comboBox_baudRate.SelectedItem.ToString()))
                    {
                        // UARTのボーレートが38400bps超
                        // ボーレートの背景色を赤く表示する
                        this.comboBox_baudRate.BackColor = Color.Red;

                        // フラグON
                        saveGuardFlag = true;

                        string operationMessage = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、\r\n「MCU Low Power Mode」が\"STOP\"の場合、\r\n「UART baudrate」を38400bps以下に設定してください。";
                        // ShowDialog(this) blocks until the user closes the dialog, and the using
                        // block disposes the form afterwards.
                        using (CustomOperationMessageForm customFrom = new CustomOperationMessageForm())
                        {
                            customFrom.MessageIcon = SystemIcons.Exclamation;
                            customFrom.Title = "UART転送速度制限";
                            customFrom.MessageText = operationMessage;
                            customFrom.ButtonText = "OK";
                            customFrom.ShowDialog(this);
                        }

                        // 設定保存ボタンを無効化
                        button_saveToFileDisable();
                    }
                    else
                    {
                        this.comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else
                {
                    this.comboBox_baudRate.BackColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                // int.Parse throws FormatException for a non-numeric baud item. It is logged and
                // the combo color is left as it was.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// SleepModeの値変更ハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void comboBox_sleepMode_SelectedValueChanged(object sender, EventArgs e)
        {
            // Handles a sleep-mode change. Sleep time is enabled only for "Timer Wakeup", the
            // low-power panels only for modes other than "No Sleep", and the baud limit is
            // re-checked for "UART Wakeup". The current display is then refreshed and
            // button_saveToFileEnable is called.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("SleepMode:{0}選択", this.comboBox_sleepMode.SelectedItem));
                // Cleared before the mode checks so that only the UART Wakeup check can set it
                // again.
                saveGuardFlag = false;

                // スリープ時間増減入力を無効にしておく
                this.panel_sleepTime.Enabled = false;

                // "No Sleep"の場合
                if (this.comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                {
                    // Low Power Modeら設定入力を無効化
                    this.panel_mcuLpMode.Enabled = false;
                    this.panel_rfLpMode.Enabled = false;

                    // "No Sleep" removes the baud limit, so any earlier red marking is cleared.
                    this.comboBox_baudRate.BackColor = Color.White;
                }
                else
                {
                    // 前回の選択内容を反映し, 無効を解除する
                    this.panel_mcuLpMode.Enabled = true;
                    this.panel_rfLpMode.Enabled = true;

                    if (this.comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                    {
                        // For a node other than EndDevice the check returns at once and leaves the
                        // color as it is. The node handler has already cleared it for such nodes.
                        checkBaudrateForSleepModeUartWakeup();
                    }
                    else
                    {
                        // Every mode other than UART Wakeup has no baud limit, so the color is
                        // reset to white after the Timer Wakeup case.
                        if (this.comboBox_sleepMode.SelectedItem.Equals("Timer Wakeup"))
                        {
                            // "Timer Wakeup"の場合, スリープ時間増減入力を有効にする
                            this.panel_sleepTime.Enabled = true;
                        }

                        this.comboBox_baudRate.BackColor = Color.White;
                    }
                }

                // Refreshed last so the labels match the panels just enabled or disabled.
                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Fills the idle, sending and sleep current labels with fixed typical values. The values
        /// are chosen from the node, sleep mode, MCU and RF low-power radios, the RF enable mode
        /// and RX boost. Each handler that changes one of these calls it again.
        /// </summary>
        private void UpdateDispCurrentConsumption()
        {

            try
            {
                // With a node other than EndDevice, or with "No Sleep", the sleep column does not
                // apply. It is disabled and shows "-", and the sending value is the plain 33 mA
                // figure.
                if (!this.comboBox_node.SelectedItem.Equals("EndDevice(子機)") || this.comboBox_sleepMode.SelectedItem.Equals("No Sleep"))
                {
                    panel_sleepCurrentConsumptionHeader.Enabled = false;
                    panel_sleepCurrent.Enabled = false;

                    label_rfStatusAtSleep.Text = "( - )";
                    double idleCurrentValue;
                    // 送信時（13dBm）は「TYP. 33mA」
                    double sendingCurrentValue = 33;

                    if (this.radioButton_rfModeTxRx.Checked)
                    {
                        label_rfStatusAtIdle.Text = "(RX)";
                        // RX時（ RXBOOST_ON ）は「TYP. 8.8mA」
                        idleCurrentValue = 8.8;

                        // RX boost off subtracts 0.5 from 8.8, giving 8.3, which is shown as
                        // "8.3mA". TX only shows Standby with 4.1 mA.
                        if (this.radioButton_rxBoostOff.Checked)
                        {
                            // RX時（RXBOOST_OFF時）は「TYP. 8.3mA」
                            idleCurrentValue -= 0.5;
                        }
                    }
                    else
                    {
                        label_rfStatusAtIdle.Text = "(Standby)";
                        // Standby時は「TYP. 4.1mA」
                        idleCurrentValue = 4.1;
                    }
                    // double.ToString() formats with the current culture, so the decimal separator
                    // follows the system settings, while the other branch writes its values as
                    // fixed strings.
                    this.label_idleCurrentValue.Text = idleCurrentValue.ToString() + "mA";
                    this.label_sendingCurrentValue.Text = sendingCurrentValue.ToString() + "mA (出力13dBm時)";

                    // Clears any sleep value left from an earlier EndDevice setting.
                    this.label_sleepCurrentValue.Text = "-";
                }
                else
                {
                    panel_sleepCurrentConsumptionHeader.Enabled = true;
                    panel_sleepCurrent.Enabled = true;

                    // STOP with EndDevice and a sleep mode: sending 29 mA, and the sleep value
                    // comes from the RF low-power mode. For example, STOP with RF Active, TX/RX
                    // and boost off shows "(RX)" and "5.2mA". If no RF low-power radio is checked,
                    // the sleep labels keep their previous text.
                    if (this.radioButton_mcuLpModeStop.Checked)
                    {
                        this.label_sendingCurrentValue.Text = "29mA (出力13dBm時)";

                        if (this.radioButton_rfLpModeColdStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            // Sleep時（stop＋Sleep_Mode/Coldstart）は「TYP. 1.3μA」
                            this.label_sleepCurrentValue.Text = "1.3μA";
                        }
                        else if (this.radioButton_rfLpModeSleepWarmStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            // Sleep時（stop＋Sleep_Mode/Warmstart）は「TYP. 1.5μA」
                            this.label_sleepCurrentValue.Text = "1.5μA";
                        }
                        else if (this.radioButton_rfLpModeActive.Checked)
                        {
                            if (this.radioButton_rfModeTxRx.Checked)
                            {
                                label_rfStatusAtSleep.Text = "(RX)";
                                // Sleep時（stop＋Active/RX＋RXBOOST_ON）は「TYP. 5.7mA」
                                if (this.radioButton_rxBoostOn.Checked)
                                {
                                    this.label_sleepCurrentValue.Text = "5.7mA";
                                }
                                else
                                {
                                    // Sleep時（stop＋Active/RX＋RXBOOST_OFF）は「TYP. 5.2mA」
                                    this.label_sleepCurrentValue.Text = "5.2mA";
                                }
                            }
                            else
                            {
                                label_rfStatusAtSleep.Text = "(Standby)";
                                // Sleep時（stop＋Active/Standby）は「TYP. 0.7mA」
                                this.label_sleepCurrentValue.Text = "0.7mA";
                            }
                        }
                    }
                    else if (this.radioButton_mcuLpModeSleep.Checked)
                    {
                        this.label_sendingCurrentValue.Text = "32mA (出力13dBm時)";

                        if (this.radioButton_rfLpModeColdStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            // Sleep時（sleep＋Sleep_Mode/Coldstart）は「TYP. 2.4mA」
                            this.label_sleepCurrentValue.Text = "2.4mA";
                        }
                        else if (this.radioButton_rfLpModeSleepWarmStart.Checked)
                        {
                            label_rfStatusAtSleep.Text = "(Sleep)";
                            // Sleep時（sleep＋Sleep_Mode/Warmstart）は「TYP. 2.9mA」
                            this.label_sleepCurrentValue.Text = "2.9mA";
                        }
                        else if (this.radioButton_rfLpModeActive.Checked)
                        {
                            if (this.radioButton_rfModeTxRx.Checked)
                            {
                                label_rfStatusAtSleep.Text = "(RX)";
                                // Sleep時（sleep＋Active/RX＋RXBOOST_ON）は「TYP. 7.2mA」
                                if (this.radioButton_rxBoostOn.Checked)
                                {
                                    this.label_sleepCurrentValue.Text = "7.2mA";
                                }
                                else
                                {
                                    // Sleep時（sleep＋Active/RX＋RXBOOST_OFF）は「TYP. 6.7mA」
                                    this.label_sleepCurrentValue.Text = "6.7mA";
                                }
                            }
                            else
                            {
                                label_rfStatusAtSleep.Text = "(Standby)";
                                // Sleep時（sleep＋Active/Standby）は「TYP. 2.6mA」
                                this.label_sleepCurrentValue.Text = "2.6mA";
                            }
                        }
                    }

                    // The idle values match the other branch (8.8, 8.3 or 4.1 mA) but are written
                    // as fixed strings.
                    if (this.radioButton_rfModeTxRx.Checked)
                    {
                        label_rfStatusAtIdle.Text = "(RX)";

                        // RX時（ RXBOOST_ON ）は「TYP. 8.8mA」
                        if (this.radioButton_rxBoostOn.Checked)
                        {
                            this.label_idleCurrentValue.Text = "8.8mA";
                        }
                        else
                        {
                            // RX時（RXBOOST_OFF時）は「TYP. 8.3mA」
                            this.label_idleCurrentValue.Text = "8.3mA";
                        }
                    }
                    else
                    {
                        label_rfStatusAtIdle.Text = "(Standby)";
                        //  Standby時は「TYP. 4.1mA」
                        this.label_idleCurrentValue.Text = "4.1mA";
                    }
                }
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 初期状態への戻し
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void button_load_Click(object sender, EventArgs e)
        {
            // Asks for confirmation before resetting every input to its default. Only
            // DialogResult.Cancel aborts; any other result goes on to InitialLoRaModuleParameter.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("「初期値」ボタンクリック"));
                // Starts as Cancel so the reset happens only when the dialog returns another
                // result.
                DialogResult initilalSetDialogResult = DialogResult.Cancel;
                using (CustomOperationMessageTwoButtonsForm customFrom = new CustomOperationMessageTwoButtonsForm())
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("初期値設定確認ダイアログ表示"));
                    customFrom.MessageIcon = SystemIcons.Exclamation;
                    customFrom.Title = "初期値設定";
                    customFrom.MessageText = String.Format("初期値を設定しますか？");
                    customFrom.ButtonFirstText = "OK";
                    customFrom.ButtonSecondText = "キャンセル";
                    initilalSetDialogResult = customFrom.ShowDialog(this);
                }
                if (initilalSetDialogResult == DialogResult.Cancel)
                {
                    Log.Write(Log.LogLevel.INFO, string.Format("初期値設定確認ダイアログ:キャンセル"));
                    return;
                }

                // LoRaモジュールの設定を初期値にする
                InitialLoRaModuleParameter();

                // Called after the reset, matching the other handlers that change values.
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// データレート変更による、無線チャンネル変更表示用の周波数計算
        /// </summary>
        /// <param name="channel">無線チャンネル</param>
        private void changeLabelChFrequency(decimal channel)
        {
            // Shows the channel's center frequency as start + step × (channel − 1). FSK takes
            // start and step from the data rate, and every other protocol takes them from the
            // bandwidth. An unknown rate or bandwidth throws FormatException, which is caught and
            // logged, and the label keeps its old text.
            try
            {
                // LoRa/FSK(デフォルト)規格の場合, 中心周波数/増減ステップを設定
                double startingFrequencyMHz = 0;
                double frencuencyStepMHz = 0;
                // Only the exact item "FSK" picks the data-rate branch. LoRa and LoRa routing both
                // fall through to the bandwidth table.
                if (this.comboBox_protocol.SelectedItem.Equals("FSK"))
                {
                    if (this.comboBox_dataRate.SelectedItem.Equals("50kbps"))
                    {
                        startingFrequencyMHz = 920.6;
                        frencuencyStepMHz = 0.2;
                    }
                    else if (this.comboBox_dataRate.SelectedItem.Equals("100kbps")
                        || this.comboBox_dataRate.SelectedItem.Equals("150kbps"))
                    {
                        startingFrequencyMHz = 920.7;
                        frencuencyStepMHz = 0.4;
                    }
                    else
                    {
                        throw new FormatException("データレートに定義外のパラメータが設定されています。");
                    }
                }
                else
                {
                    if (this.comboBox_bw.SelectedItem.Equals("62.5kHz")
                        || this.comboBox_bw.SelectedItem.Equals("125kHz"))
                    {
                        startingFrequencyMHz = 920.6;
                        frencuencyStepMHz = 0.2;
                    }
                    else if (this.comboBox_bw.SelectedItem.Equals("250kHz"))
                    {
                        startingFrequencyMHz = 920.7;
                        frencuencyStepMHz = 0.4;
                    }
                    else
                    {
                        throw new FormatException("帯域幅に定義外のパラメータが設定されています。");
                    }
                }

                // For example, 125kHz on channel 10 gives 920.6 + 0.2 × 9 = 922.4, and 250kHz on
                // channel 19 gives 920.7 + 0.4 × 18 = 927.9. The "000.0" format pads to three
                // integer digits and rounds to one decimal place.
                this.label_chRange.Text = "(中心周波数:" + (startingFrequencyMHz + (frencuencyStepMHz * ((double)channel - 1))).ToString("000.0") + "MHz)";
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 無線チャンネル変更時のハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void numericUpDown_ch_ValueChanged(object sender, EventArgs e)
        {
            // ValueChanged also fires when code assigns Value, for example when the bandwidth or
            // data-rate handlers pull the channel down to 19, so the label is refreshed in those
            // cases too.
            try
            {
                decimal channel = this.numericUpDown_ch.Value;
                changeLabelChFrequency(channel);

                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// MCU Low Power Mode:stopラジオ選択ハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_mcuLpModeStop_Click(object sender, EventArgs e)
        {
            // Re-checks the baud limit when MCU mode STOP is clicked. Only the sleep mode is
            // tested here, not the node: with "UART Wakeup", a baud above 38400 turns the combo
            // red, sets saveGuardFlag and shows the dialog, and otherwise the combo turns white.
            // The current display is then refreshed.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("mculpmode:Sleep選択"));
                saveGuardFlag = false;

                if (this.comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                {
                    // SleepModeがUART Wakeupの場合
                    if (38400 < int.Parse(this.comboBox_baudRate.SelectedItem.ToString()))
                    {
                        // UARTのボーレートが38400bps超
                        // ボーレートの背景色を赤く表示する
                        this.comboBox_baudRate.BackColor = Color.Red;

                        // フラグON
                        saveGuardFlag = true;

                        string operationMessage = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、\r\n「MCU Low Power Mode」が\"STOP\"の場合、\r\n「UART baudrate」を38400bps以下に設定してください。";

                        using (CustomOperationMessageForm customFrom = new CustomOperationMessageForm())
                        {
                            customFrom.MessageIcon = SystemIcons.Exclamation;
                            customFrom.Title = "UART転送速度制限";
                            customFrom.MessageText = operationMessage;
                            customFrom.ButtonText = "OK";
                            customFrom.ShowDialog(this);
                        }
                    }
                    else
                    {
                        this.comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else
                {
                    this.comboBox_baudRate.BackColor = Color.White;
                }

                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// mculpmode:Sleepラジオ選択ハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_mcuLpModeSleep_Click(object sender, EventArgs e)
        {
            // MCU Sleep has no baud limit in this code, so the flag and any red marking are
            // cleared before the display is refreshed.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("mculpmode:Sleep選択"));
                saveGuardFlag = false;
                this.comboBox_baudRate.BackColor = Color.White;

                UpdateDispCurrentConsumption();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// UARTボーレート選択変更時の背景色表示制御
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void comboBox_baudRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Checks a newly chosen baud rate. A warning is raised only for an EndDevice in "UART
            // Wakeup" with MCU mode STOP, and the message is built from that radio's text and the
            // 38400 limit.
            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("bard rate:{0}bps選択", this.comboBox_baudRate.SelectedItem.ToString()));
                saveGuardFlag = false;
                int selectedBaudrate = int.Parse(this.comboBox_baudRate.SelectedItem.ToString());
                int baudrateThreshold = 230400;
                // mcuLpMode stays null unless STOP is checked, and the test below requires it to
                // be non-empty. So under MCU Sleep even a rate above 230400 stays white.
                string mcuLpMode = null;

                if (this.comboBox_node.SelectedItem.Equals("EndDevice(子機)")
                    && this.comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                {
                    if (this.radioButton_mcuLpModeStop.Checked)
                    {
                        // ボーレート制限は38400
                        baudrateThreshold = 38400;
                        mcuLpMode = this.radioButton_mcuLpModeStop.Text;
                    }

                    // For example, STOP with 115200: 38400 < 115200 and mcuLpMode holds the STOP
                    // radio's text, so the combo turns red, the flag is set and the dialog names
                    // STOP and 38400.
                    if ((baudrateThreshold < selectedBaudrate) && (!string.IsNullOrEmpty(mcuLpMode)))
                    {
                        // UARTのボーレートが制限値超
                        // ボーレートの背景色を赤く表示する
                        this.comboBox_baudRate.BackColor = Color.Red;

                        // フラグON
                        saveGuardFlag = true;

                        string operationMessage = "低消費電力設定の「Sleep Mode」が \"UART Wakeup\"、\r\n「MCU Low Power" +
                            " Mode」が\"" + mcuLpMode + "\"の場合、\r\n「UART baudrate」を" + baudrateThreshold + "bps以下に設定してください。";
                        using (CustomOperationMessageForm customFrom = new CustomOperationMessageForm())
                        {
                            customFrom.MessageIcon = SystemIcons.Exclamation;
                            customFrom.Title = "UART転送速度制限";
                            customFrom.MessageText = operationMessage;
                            customFrom.ButtonText = "OK";
                            customFrom.ShowDialog(this);
                        }
                    }
                    else
                    {
                        this.comboBox_baudRate.BackColor = Color.White;
                    }
                }
                else
                {
                    this.comboBox_baudRate.BackColor = Color.White;
                }

                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// UARTボーレートコンボアイテム描画ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_baudRate_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draws each baud item. When an EndDevice uses "UART Wakeup", items that are
            // neither focused nor selected get a red or white background depending on whether they
            // exceed the limit. Focused and selected items keep the highlight painted by
            // DrawBackground. The text is then drawn vertically centered.
            try
            {
                ComboBox combo = ((ComboBox)(sender));
                e.DrawBackground();
                // Index -1 is the edit portion of the combo with no list item, so its text is
                // taken from combo.Text.
                string text = e.Index > -1 ? combo.Items[e.Index].ToString() : combo.Text;
                Font font = new Font(text, combo.Font.Size);
                Brush brush = new SolidBrush(e.ForeColor);

                if (((e.State & DrawItemState.Focus) != DrawItemState.Focus)
                    && ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                    && this.comboBox_node.SelectedItem.Equals("EndDevice(子機)")
                    && this.comboBox_sleepMode.SelectedItem.Equals("UART Wakeup"))
                {
                    // STOP lowers the limit to 38400. For example, the item "57600" is painted red
                    // and "9600" white.
                    int baudrateThreshold = 234000;

                    if (this.radioButton_mcuLpModeStop.Checked)
                    {
                        // MCU Low Power Mode stop : 38400bps
                        baudrateThreshold = 38400;
                    }

                    if (baudrateThreshold < int.Parse(text))
                    {
                        // 保存データのUARTボーレートが制限値超
                        // ボーレートの背景色を赤く表示する
                        Brush sBrush = new SolidBrush(Color.Red);
                        e.Graphics.FillRectangle(sBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                    }
                    else
                    {
                        Brush sBrush = new SolidBrush(Color.White);
                        e.Graphics.FillRectangle(sBrush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                    }
                }

                // Centers the text vertically. For example, an item 18 pixels high with text
                // measuring 14 pixels starts 2 pixels below the top.
                float y = (e.Bounds.Height - e.Graphics.MeasureString(text, font).Height) / 2;

                e.Graphics.DrawString(text, font, brush, e.Bounds.X, e.Bounds.Y + y);
                font.Dispose();
                brush.Dispose();
                e.DrawFocusRectangle();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 帯域幅変更時の変更ハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void comboBox_bw_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Handles a bandwidth change. 62.5kHz and 125kHz allow channels 1 to 38, and 250kHz
            // allows only 1 to 19. The label is recomputed, the data rate is refreshed through
            // SelectDatarate, and an unknown bandwidth throws and is logged.
            try
            {
                string bandwidth = (string)(this.comboBox_bw.SelectedItem);
                Log.Write(Log.LogLevel.INFO, string.Format("Band Width:{0}選択", bandwidth));
                decimal channel = this.numericUpDown_ch.Value;

                if (bandwidth.Equals("62.5kHz") || bandwidth.Equals("125kHz"))
                {
                    this.numericUpDown_ch.Maximum = 38;
                    this.numericUpDown_ch.Minimum = 1;
                    // Uses the channel read before the range changed. Widening the range never
                    // moves the value.
                    changeLabelChFrequency(channel);
                }
                else if (bandwidth.Equals("250kHz"))
                {
                    // For example, channel 25 under 250kHz shows the dialog and is then set to 19.
                    if (19 < channel)
                    {
                        // 現在設定されているチャンネル設定変更
                        using (CustomOperationMessageForm customFrom = new CustomOperationMessageForm())
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("無線チャンネル制限ダイアログ表示　channel={0}", channel));
                            customFrom.MessageIcon = SystemIcons.Exclamation;
                            customFrom.Title = "無線チャンネル制限";
                            customFrom.MessageText = String.Format("帯域幅250kHzのときは無線チャンネルを1～19の範囲で\r\n設定してください。");
                            customFrom.ButtonText = "OK";
                            customFrom.ShowDialog(this);
                        }
                        // Assigning Value raises numericUpDown_ch_ValueChanged, which refreshes
                        // the label and calls button_saveToFileEnable before the new maximum is
                        // applied.
                        this.numericUpDown_ch.Value = 19;
                    }

                    this.numericUpDown_ch.Maximum = 19;
                    this.numericUpDown_ch.Minimum = 1;
                    // Reads the value again because it may have just been clamped to 19.
                    changeLabelChFrequency(this.numericUpDown_ch.Value);
                }
                else
                {
                    throw new FormatException("帯域幅に定義外のパラメータが設定されています。");
                }

                // タイプ入力に現在選択中のプロトコルin拡散率で有効なものをセットする
                SelectDatarate();
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// プロトコル選択・拡散率変更時のハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void comboBox_sf_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Refreshes the data rate through SelectDatarate and calls button_saveToFileEnable
            // whenever the spreading factor is committed.
            try
            {
                // タイプ入力に現在選択中のプロトコルin拡散率で有効なものをセットする
                SelectDatarate();

                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        private void groupBox_startMode_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// LoRaモジュールパラメータを初期値にする
        /// </summary>
        private void InitialLoRaModuleParameter()
        {
            // Resets every input to its default. Setting SelectedIndex or Checked in code does not
            // raise SelectionChangeCommitted or Click, so the node, bandwidth and low-power
            // handlers do not run. The panels are enabled directly instead, and the current
            // display is refreshed explicitly once the radios hold their defaults.
            try
            {
                // Protocol, bandwidth, spreading factor and channel are assigned before
                // ChangeProtocolPrivateLoRa so they are in place when it runs. The node index is
                // assigned after it, because the layout methods shown here clear and refill
                // comboBox_node.
                Log.Write(Log.LogLevel.INFO, string.Format("初期値パラメータ設定"));

                // PHY Protocol に LoRa を設定
                this.comboBox_protocol.SelectedIndex = 0;
                // 帯域幅に 125kHz を設定
                this.comboBox_bw.SelectedIndex = 1;
                // 拡散率に 9 を設定
                this.comboBox_sf.SelectedIndex = 2;
                // 無線CHに　1　を設定
                this.numericUpDown_ch.Value = 1;

                // Private LoRa方式の画面設定
                ChangeProtocolPrivateLoRa();

                // Nodeに "親機" を設定
                this.comboBox_node.SelectedIndex = 1;
                // PAN ID に "0001" を設定
                this.idTextBox_panId.Text = "0001";
                // 自機ID に　"0001" を設定
                this.idTextBox_ownId.Text = "0001";
                // 宛先ID に　"0000" を設定
                this.idTextBox_dstId.Text = "0000";
                // ACK Sendの 有 を設定
                this.radioButton_ackOn.Checked = true;
                // Both radios of each pair are assigned so the pair ends in a known state,
                // whichever radio was checked before.
                this.radioButton_ackOff.Checked = false;
                // Retry Countの値に　3　を設定
                this.numericUpDown_retryCount.Value = 3;
                // Send Format に ペイロード を設定
                this.radioButton_transPayload.Checked = true;
                this.radioButton_transFrame.Checked = false;

                // Sender Node Info off
                this.radioButton_rcvNodeIndOn.Checked = false;
                this.radioButton_rcvNodeIndOff.Checked = true;
                // RSSI Info off
                this.radioButton_rssiInfOn.Checked = false;
                this.radioButton_rssiInfOff.Checked = true;
                // Configuration Mode con/OperationMode ter
                this.radioButton_confOpeConf.Checked = true;
                this.radioButton_confOperationTerminal.Checked = false;

                /// 消費電力エリア
                // Sleep Modeイネーブル
                this.panel_sleepMode.Enabled = true;
                // SleepModeに"No sleep"を設定
                this.comboBox_sleepMode.SelectedIndex = 0;
                // Sleep Timeの無効化
                this.panel_sleepTime.Enabled = false;
                // Sleep時間のvalueを50に設定
                this.numericUpDown_sleepTime.Value = 50;
                // UART Rateに115200設定
                this.comboBox_baudRate.SelectedItem = "115200";
                // 送信出力13
                this.numericUpDown_outputPow.Value = 13;

                /// テストデータ送信エリア
                // Sendフォーマット ascii
                this.radioButton_formatAscii.Checked = true;
                // Both format radios are set so the test-data area starts in ASCII.
                this.radioButton_formatBinary.Checked = false;
                // 送信間隔デフォルト
                this.numericUpDown_sendTime.Value = 0;
                // 送信データ
                this.textBox_sendData.Text = "";

                // 無線チャンネル共通鍵を初期値に更新
                this.aesKeyTextBox.Text = "00000000000000000000000000000000";

                /// RF EnableMode
                // デフォルトTX/RX有効
                this.radioButton_rfModeTxRx.Checked = true;
                this.radioButton_rfModeTxOnly.Checked = false;
                // RX Boost On
                this.radioButton_rxBoostOn.Checked = true;
                this.radioButton_rxBoostOff.Checked = false;
                // MCU lowPowerMode：Stop
                this.radioButton_mcuLpModeStop.Checked = true;
                // STOP together with cold start gives the 1.3μA sleep figure once the display is
                // refreshed, but the sleep column is disabled because the sleep mode is "No
                // Sleep".
                this.radioButton_mcuLpModeSleep.Checked = false;
                // RF lowPowerMode：cold start
                this.radioButton_rfLpModeColdStart.Checked = true;
                this.radioButton_rfLpModeSleepWarmStart.Checked = false;
                // All radios read by UpdateDispCurrentConsumption are now set, so the refresh that
                // follows shows the defaults.
                this.radioButton_rfLpModeActive.Checked = false;

                // 消費電力の表示更新
                UpdateDispCurrentConsumption();

                /// Routing有効画面入力
                // Hop Count のデフォルト値　"1"設定
                this.numericUpDown_hopCount.Value = 1;
                // 1st RouteID(Lora) 0x0001 入力
                this.idTextBox_1stRouteId.Text = "0001";
                // 2nd RouteID(Lora) 0x0001 入力
                this.idTextBox_2ndRouteId.Text = "0001";
                // 3rd RouteID(FSK) 0x0001 入力
                this.idTextBox_3rdRouteId.Text = "0001";
                // 最終中継機ID(LoRa) 0x0000 入力
                this.idTextBox_endId.Text = "0000";
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// モジュールから読み出しハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void button_moduleRead_Click(object sender, EventArgs e)
        {
            // Reads the module's settings. It first checks the module state with
            // ModuleReadPreperation, then detects the command prompt, sends "show" and passes the
            // reply to loadModuleParameter. The wait cursor is reset on every exit: explicitly on
            // the early return, which lies outside the try, and in finally otherwise.
            this.Cursor = Cursors.WaitCursor;

            // A false result stops the read before the port is touched and tells the user which
            // module states allow reading.
            if (!ModuleReadPreperation(port))
            {
                label_versionTitle.Text = "モジュール";
                label_version.Text = "読み出し失敗";
                this.Cursor = Cursors.Default;
                Log.Write(Log.LogLevel.INFO, string.Format("モジュール読み出し前のモジュール状態エラー"));
                using (CustomOperationMessageForm customFrom = new CustomOperationMessageForm())
                {
                    customFrom.MessageIcon = SystemIcons.Exclamation;
                    customFrom.Title = "モジュール読み出し条件";
                    string operationMessage = "モジュールからのデータを読み出す場合、\r\nモジュールを以下のいずれかの状態にしてください。\r\n" +
                        "・電源投入状態(ターミナルモード、プロセッサモード選択前)\r\n" +
                        "・ターミナルモードのコンフィギュレーションモード\r\n" +
                        "※プロセッサモード、オペレーションモードでの読み出しはできません。";
                    customFrom.MessageText = operationMessage;
                    customFrom.ButtonText = "OK";
                    customFrom.ShowDialog(this);
                }
                return;
            }

            try
            {
                Log.Write(Log.LogLevel.INFO, string.Format("モジュールから読み出し"));
                label_versionTitle.Text = "モジュール";
                label_version.Text = "読み出し中..";

                // The port is opened only if needed and is left open after the read.
                if (port.IsOpen == false)
                {
                    port.Open();
                }

                string readValue = null;
                // The first probe sends a blank line and waits for " > ". A TimeoutException means
                // no prompt arrived, so the port is put into configuration mode before continuing.
                try
                {
                    // プロトコルの確認
                    port.WriteLine("");
                    port.ReadTo(" > ");
                }
                catch (TimeoutException)
                {
                    // タイムアウトの場合
                    // コンフィグレーションモードへ移行
                    port.EnterConfigurationMode();
                }

                // The second probe must produce a prompt. A timeout here goes to the outer catch
                // and reports a failed read.
                port.WriteLine("");

                // コマンドプロンプトの決め打ち
                readValue = port.ReadTo(" > ");

                // ReadTo returns the text before the delimiter, so a prompt ending in "LORA > "
                // leaves readValue ending in "LORA". If neither name matches, CmdPrompt and
                // protocolType keep their earlier values.
                if (readValue.EndsWith("LORA"))
                {
                    // LoRaの応答が有った場合
                    CmdPrompt = CmdPromptLoRa;
                    protocolType = Protocol.LoRa;

                }
                else if (readValue.EndsWith("FSK"))
                {
                    // FSKの応答が有った場合
                    CmdPrompt = CmdPromptFsk;
                    protocolType = Protocol.Fsk;
                }

                // One more round trip ends on the full prompt, and DiscardInBuffer drops anything
                // left over so that the "show" reply starts clean.
                port.WriteLine("");
                port.ReadTo(CmdPrompt);
                port.DiscardInBuffer();

                port.WriteLine("show");
                // Everything the module sends up to the next prompt is the show output that gets
                // parsed.
                string readshowCmdValue = port.ReadTo(CmdPrompt);

                // Save is enabled only when the parse succeeds. A false result only leaves the
                // cursor to be reset in finally.
                if (loadModuleParameter(readshowCmdValue))
                {
                    this.Cursor = Cursors.Default;
                    button_saveToFileEnable();
                    Log.Write(Log.LogLevel.INFO, string.Format("モジュールから読み出し成功"));
                }

            }
            catch (Exception ex)
            {
                // Any failure after the precheck, including read timeouts and port errors, ends
                // here with the failure text and an error dialog.
                label_versionTitle.Text = "モジュール";
                label_version.Text = "読み出し失敗";
                Log.FatalErrorMessage(ex);
                using (CustomOperationMessageForm customFrom = new CustomOperationMessageForm())
                {
                    customFrom.MessageIcon = SystemIcons.Error;
                    customFrom.Title = "モジュール読出し失敗";
                    customFrom.MessageText = "モジュールからの読み出しに失敗しました。";
                    customFrom.ButtonText = "OK";
                    customFrom.ShowDialog(this);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ACK Sendラジオボタンのチェック変更ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_ackOn_CheckedChanged(object sender, EventArgs e)
        {
            // Retry count is editable only while ACK is on. CheckedChanged also fires when
            // choosing ACK off unchecks this radio, so the panel is disabled then too.
            try
            {
                if (this.radioButton_ackOn.Checked)
                {
                    this.panel_retryCount.Enabled = true;
                }
                else
                {
                    this.panel_retryCount.Enabled = false;
                }
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// AES keyの生成ボタンハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_generateAesKey_Click(object sender, EventArgs e)
        {
            try
            {
                // Replaces the key text with the result of AesRandomKey.generateKey(32), then
                // calls button_saveToFileEnable.
                this.aesKeyTextBox.Text = AesRandomKey.generateKey(32);

                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// データレートの変更ハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">EventArgs</param>
        private void comboBox_dataRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Handles a data-rate change. 50kbps allows channels 1 to 38, while 100kbps and
            // 150kbps allow 1 to 19, clamping a higher channel after a dialog. The label is
            // recomputed for the resulting channel.
            try
            {
                string dateRate = this.comboBox_dataRate.SelectedItem.ToString();
                Log.Write(Log.LogLevel.INFO, string.Format("data rate{0}選択", dateRate));
                decimal channel = this.numericUpDown_ch.Value;

                // デフォルト規格（FSK方式）
                if (dateRate.Equals("50kbps"))
                {
                    this.numericUpDown_ch.Minimum = 1;
                    this.numericUpDown_ch.Maximum = 38;
                    changeLabelChFrequency(channel);
                }
                else if (dateRate.Equals("100kbps") || dateRate.Equals("150kbps"))
                {
                    // For example, channel 30 at 100kbps shows the dialog and is set to 19, which
                    // runs the channel handler before the maximum drops to 19.
                    if (19 < channel)
                    {
                        using (CustomOperationMessageForm customFrom = new CustomOperationMessageForm())
                        {
                            Log.Write(Log.LogLevel.INFO, string.Format("無線チャンネル制限ダイアログ表示　channel={0}", channel));
                            customFrom.MessageIcon = SystemIcons.Exclamation;
                            customFrom.Title = "無線チャンネル制限";
                            customFrom.MessageText = String.Format("データレート100kbps～150kHzのときは無線チャンネルを1～19の範囲で設定してください。");
                            customFrom.ButtonText = "OK";
                            customFrom.ShowDialog(this);
                        }
                        this.numericUpDown_ch.Value = 19;
                    }

                    this.numericUpDown_ch.Minimum = 1;
                    this.numericUpDown_ch.Maximum = 19;
                    // Reads the value again because it may have just been clamped.
                    changeLabelChFrequency(this.numericUpDown_ch.Value);
                }
                else
                {
                    throw new FormatException("データレートに定義外のパラメータが設定されています。");
                }
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// Hop Count変更ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_hopCount_ValueChanged(object sender, EventArgs e)
        {
            // Calls button_saveToFileEnable with no other check and no try block.
            button_saveToFileEnable();
        }

        /// <summary>
        /// Retry Count変更ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_retryCount_ValueChanged(object sender, EventArgs e)
        {
            // Calls button_saveToFileEnable on each retry-count change.
            button_saveToFileEnable();
        }

        /// <summary>
        /// Sleep時間変更ハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_sleepTime_ValueChanged(object sender, EventArgs e)
        {
            // Calls button_saveToFileEnable on each sleep-time change.
            button_saveToFileEnable();
        }
    }
}
