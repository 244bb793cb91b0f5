/*
 * Fills the ES920LR2 firmware settings form with default values, reacts to edits of its controls,
 * and reads the current settings back from a module over the serial port. Nearly every change
 * handler ends in button_saveToFileEnable. Unless saveGuardFlag is set, that call turns the
 * save-to-file button on and paints it bold blue on yellow to show there are unsaved changes, and
 * button_saveToFileDisable undoes that styling. The read button first calls ModuleReadPreperation
 * to check that the module is in its initial or terminal mode. It then sends blank lines to sync
 * on the prompt, uses the LORA or FSK prompt to set CmdPrompt and protocolType, and passes the
 * dump from a show command to loadModuleParameter. The channel range follows the selected data
 * rate, and the current-consumption display is refreshed when the RF, boost and low-power options
 * change.
 */
using ES920LRx_SettingTool.Forms.UserControl;
using ES920LRx_SettingTool.Util;
using System;
using System.Drawing;
using System.Windows.Forms;
using static ES920LRx_SettingTool.Util.AesRandomKey;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// ES920LR2ファーム設定
    /// </summary>
    public partial class ES920LR2FirmSetting : Form
    {
        #region 初期表示
        /// <summary>
        /// 各パラメータの初期表示
        /// </summary>
        private void InitialLoRaModuleParameter()
        {
            try
            {
                Log.Write(Log.LogLevel.INFO, $"初期値パラメータ設定");

                // プロトコル
                comboBox_protocol.SelectedIndex = 0;
                // 帯域
                comboBox_bw.SelectedIndex = 1;
                // 拡散係数
                comboBox_sf.SelectedIndex = 2;
                // 無線チャンネル
                numericUpDown_ch.Value = 1;
                // Private LoRaを選択した場合に変更するパラメータを変更する
                ChangeProtocolPrivateLoRa();
                // ノード種別
                comboBox_node.SelectedIndex = 1;
                // PANID
                idTextBox_panId.Text = "0001";
                // 自己ID
                idTextBox_ownId.Text = "0001";
                // 送信先ID
                idTextBox_dstId.Text = "0000";
                // 再送確認ACK
                radioButton_ackOn.Checked = true;
                // Both buttons of each radio pair are set explicitly, so the defaults do not
                // depend on the buttons sharing a container that would clear the partner
                // automatically.
                radioButton_ackOff.Checked = false;
                // 送信リトライ回数
                numericUpDown_retryCount.Value = 3;
                // UART通信プロトコル
                radioButton_transPayload.Checked = true;
                radioButton_transFrame.Checked = false;
                // 受信元ノードID通知
                radioButton_rcvNodeIndOn.Checked = false;
                radioButton_rcvNodeIndOff.Checked = true;
                // 受信RSSI通知
                radioButton_rssiInfOn.Checked = false;
                radioButton_rssiInfOff.Checked = true;
                // モジュールの起動モード
                radioButton_confOpeConf.Checked = true;
                radioButton_confOperationTerminal.Checked = false;
                //スリープモード
                panel_sleepMode.Enabled = true;
                // Sleep mode starts at index 0 with the sleep time panel disabled, yet the sleep
                // time value is still set to 50 so the control has a defined value.
                comboBox_sleepMode.SelectedIndex = 0;
                // スリープ時間
                panel_sleepTime.Enabled = false;
                numericUpDown_sleepTime.Value = 50;
                // UART要求ボーレート
                comboBox_baudRate.SelectedItem = "115200";
                // 出力
                numericUpDown_outputPow.Value = 13;
                // 送信フォーマット
                radioButton_formatAscii.Checked = true;
                radioButton_formatBinary.Checked = false;
                // 起動時に送信間隔
                numericUpDown_sendTime.Value = 0;
                // 起動時に送信データ
                textBox_sendData.Text = "";
                // 暗号化処理AES
                aesKeyTextBox.Text = "00000000000000000000000000000000";
                // Tx/Rx Mode
                radioButton_rfModeTxRx.Checked = true;
                radioButton_rfModeTxOnly.Checked = false;
                // Rx Boost
                radioButton_rxBoostOn.Checked = true;
                radioButton_rxBoostOff.Checked = false;
                // Non-standby mode of MCU
                radioButton_mcuLpModeStop.Checked = true;
                // Exactly one of the three MCU mode buttons is checked here: Stop.
                radioButton_mcuLpModeStopKeepUartClkOn.Checked = false;
                radioButton_mcuLpModeSleep.Checked = false;
                // Non-standby mode of RF
                radioButton_rfLpModeColdStart.Checked = true;
                radioButton_rfLpModeSleepWarmStart.Checked = false;
                // Exactly one of the three RF mode buttons is checked here: Cold Start. The
                // consumption display is refreshed only after the Tx/Rx, Rx Boost, MCU and RF
                // buttons all hold their defaults. These are the same buttons whose handlers also
                // refresh it.
                radioButton_rfLpModeActive.Checked = false;
                // 消費電流
                UpdateDispCurrentConsumption();
                // マルチホップ回数(Private LoRaの場合のみ)
                numericUpDown_hopCount.Value = 1;
                // 第1中継ID
                idTextBox_1stRouteId.Text = "0001";
                // 第2中継ID(Private LoRaの場合のみ)
                idTextBox_2ndRouteId.Text = "0001";
                // 第3中継ID(Private LoRaの場合のみ)
                idTextBox_3rdRouteId.Text = "0001";
                // 終了ID(Private LoRaの場合のみ)
                idTextBox_endId.Text = "0000";

            }
            catch (Exception ex)
            {
                // An exception stops the remaining defaults from being set, so fields after the
                // failing line keep whatever they held before, and the error is only logged.
                Log.FatalErrorMessage(ex);
            }
        }
        #endregion

        #region イベントハンドル
        /// <summary>
        /// [読み出し]ボタン押下時の処理
        /// モジュールからのデータを読み出す場合、
        /// モジュールを以下のいずれかの状態にしてください。
        /// ・電源投入状態(ターミナルモード、プロセッサモード選択前)
        /// ・ターミナルモードのコンフィギュレーションモード
        /// ※プロセッサモード、オペレーションモードでの読み出しはできません。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_moduleRead_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset on every exit. On the early return, which lies outside the
            // try, it is reset by hand; on all other paths the finally block resets it.
            this.Cursor = Cursors.WaitCursor;
            // モジュールの状態確認を行う
            // 電源投入状態(ターミナルモード、プロセッサモード選択前)
            // ターミナルモードのコンフィギュレーションモード
            // 以外の状態である場合はメッセージを表示して終了
            if (!ModuleReadPreperation(port))
            {
                // If the module is in any state other than initial or terminal mode, or the check
                // itself failed, the version label shows a read failure and a dialog lists the
                // allowed states. The dump is not requested.
                label_versionTitle.Text = "モジュール";
                label_version.Text = "読み出し失敗";
                this.Cursor = Cursors.Default;
                Log.Write(Log.LogLevel.INFO, $"モジュール読み出し前のモジュール状態エラー");
                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    // The notice is modal to this form, and the using block disposes it once it is
                    // closed.
                    form.MessageIcon = SystemIcons.Exclamation;
                    form.Title = "モジュール読み出し条件";
                    string message =
                        "モジュールからのデータを読み出す場合、\r\nモジュールを以下のいずれかの状態にしてください。\r\n" +
                        "・電源投入状態(ターミナルモード、プロセッサモード選択前)\r\n・ターミナルモードのコンフィギュレーションモード\r\n" +
                        "※プロセッサモード、オペレーションモードでの読み出しはできません。";
                    form.MessageText = message;
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }
                // 読み出しNGの場合は終了
                return;
            }

            try
            {
                Log.Write(Log.LogLevel.INFO, $"モジュールから読み出し");
                label_versionTitle.Text = "モジュール";
                label_version.Text = "読み出し中..";

                // The port is opened here only if it is not open already, as ModuleReadPreperation
                // also does.
                if (!port.IsOpen)
                {
                    port.Open();
                }

                string result = null;
                // 改行を送っておく
                try
                {
                    // In configuration mode the module answers a blank line with the " > " prompt.
                    // If ReadTo throws TimeoutException because no prompt arrives within the
                    // port's read timeout, the module has not reached that mode yet, so
                    // EnterConfigurationMode is called instead.
                    port.WriteLine("");
                    port.ReadTo($" > ");
                }
                catch(TimeoutException)
                {
                    // 改行を送った時にはタイムアウトになる状態の場合はまだ
                    // コンフィギュレーションモードに抜けきれていない状態のため
                    // コンフィギュレーションモードに遷移させる
                    port.EnterConfigurationMode();
                }

                // プロンプトの読み捨て：初期化後プロンプトを読み出しておく
                port.WriteLine("");
                // The text read up to " > " ends with the prompt name. A reply ending in "LORA"
                // selects CmdPromptLoRa and Protocol.LoRa, and one ending in "FSK" selects
                // CmdPromptFsk and Protocol.Fsk. With neither, both fields keep their earlier
                // values and the later reads wait for that older prompt. After this, one more
                // blank line is sent and its prompt consumed, leftover input is discarded, and
                // "show" is sent, so the dump is read from fresh input up to CmdPrompt.
                result = port.ReadTo($" > ");
                if (result.EndsWith($"LORA"))
                {
                    CmdPrompt = CmdPromptLoRa;
                    this.protocolType = Protocol.LoRa;
                }
                else if (result.EndsWith($"FSK"))
                {
                    CmdPrompt = CmdPromptFsk;
                    this.protocolType = Protocol.Fsk;
                }

                // プロンプトが読み出せたので次回の読み出しの為。再度プロンプトを出力しておく
                port.WriteLine("");

                // プロンプト待ち
                port.ReadTo(CmdPrompt);

                // 送信バッファクリア
                port.DiscardInBuffer();

                // ダンプ取得
                port.WriteLine("show");

                // ダンプの読み込み
                string response = port.ReadTo(CmdPrompt);

                // ダンプを読み出して画面の表示を変更
                if (loadModuleParameter(response))
                {
                    // Only a successful parse enables the save button. When loadModuleParameter
                    // returns false, the method returns without a dialog and the finally block
                    // resets the cursor.
                    this.Cursor = Cursors.Default;
                    // ファイル保存ボタンの有効化
                    button_saveToFileEnable();
                    Log.Write(Log.LogLevel.INFO, $"モジュールから読み出し成功");
                }

                return;
            }
            catch (Exception ex)
            {
                // Any exception from opening the port, a read timeout after the recovery step, or
                // parsing ends here. The label shows a read failure, the error is logged, and an
                // error dialog is shown.
                label_versionTitle.Text = "モジュール";
                label_version.Text = "読み出し失敗";
                Log.FatalErrorMessage(ex);
                using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                {
                    form.MessageIcon = SystemIcons.Error;
                    form.Title = "モジュール読出し失敗";
                    form.MessageText = "モジュールからの読み出しに失敗しました。";
                    form.ButtonText = "OK";
                    form.ShowDialog(this);
                }

                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 再送確認ACKオン時の使用不可、使用可能表示の制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_ackOn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // 再送確認ACKオンのとき送信リトライ回数を有効にする
                if (radioButton_ackOn.Checked)
                {
                    // This handler runs when ackOn is checked and when it is unchecked, so
                    // choosing ackOff disables the retry count panel through the else branch.
                    panel_retryCount.Enabled = true;
                }
                else
                {
                    panel_retryCount.Enabled = false;
                }

                // ファイル保存ボタンの有効化
                button_saveToFileEnable();

            }
            catch (Exception ex)
            {
                // A failure is only logged, so the panel may keep its previous enabled state and
                // the save button may stay unchanged.
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// 暗号化処理(AES128)の鍵文字列を乱数で生成し暗号鍵欄に表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_generateAesKey_Click(object sender, EventArgs e)
        {
            try
            { 
                // generateKey comes from the statically imported AesRandomKey and is called with
                // 32. Its result replaces the key text, and the save button is enabled as for any
                // other edit.
                aesKeyTextBox.Text = generateKey(32);
                // ファイル保存ボタンの有効化
                button_saveToFileEnable();
            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// データレートコンボボックス切り替え時の無線chの制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_dataRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // If SelectedItem is null, ToString throws, and the catch below only logs it,
                // leaving the channel range untouched. A rate matching none of the five strings
                // also leaves the range as it was, but the save button is still enabled.
                string selectedDataRate = comboBox_dataRate.SelectedItem.ToString();
                Log.Write(Log.LogLevel.INFO, $"data rate{selectedDataRate}選択");

                // 現在のch状態
                decimal currentChannel = numericUpDown_ch.Value;

                // データレートによる無線上限の制限
                // 50kbps  1～38
                // 100kbps 1～19
                // 150kbps 1～19
                // 200kps  1～12
                // 250kbps 1～12
                if (selectedDataRate.Equals("50kbps"))
                {
                    // 50kbps widens the range to 1–38 without changing the current channel.
                    numericUpDown_ch.Minimum = 1;
                    numericUpDown_ch.Maximum = 38;
                    // チャンネルと周波数ラベル表示
                    changeLabelChFrequency(currentChannel);
                }
                else if (selectedDataRate.Equals("100kbps") ||
                   selectedDataRate.Equals("150kbps"))
                {
                    // 現在表示chが19を超える場合は注意文言ダイアログ表示と無線chを19に変更する
                    if (currentChannel > 19)
                    {
                        // For example, switching to 150kbps with channel 25 shows this warning,
                        // sets the channel to 19, and then limits the range to 1–19. With channel
                        // 10, only the range changes.
                        using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                        {
                            Log.Write(Log.LogLevel.INFO, $"無線チャンネル制限ダイアログ表示　channel={currentChannel}");
                            form.MessageIcon = SystemIcons.Exclamation;
                            form.Title = "無線チャンネル制限";
                            form.MessageText = "データレート100kbps～150kHzのときは無線チャンネルを1～19の範囲で設定してください。";
                            form.ButtonText = "OK";
                            form.ShowDialog(this);
                        }
                        // The value is moved to the new limit before Maximum is lowered.
                        numericUpDown_ch.Value = 19;
                    }
                    numericUpDown_ch.Minimum = 1;
                    numericUpDown_ch.Maximum = 19;
                    // チャンネルと周波数ラベル表示
                    changeLabelChFrequency(currentChannel);
                }
                else if(selectedDataRate.Equals("200kbps") ||
                   selectedDataRate.Equals("250kbps"))
                {
                    // 現在表示chが12を超える場合は注意文言ダイアログ表示と無線chを12に変更する
                    if (currentChannel > 12)
                    {
                        // For example, switching to 200kbps with channel 20 shows this warning,
                        // sets the channel to 12, and limits the range to 1–12. Channel 12 or
                        // lower passes with no dialog.
                        using (CustomOperationMessageForm form = new CustomOperationMessageForm())
                        {
                            Log.Write(Log.LogLevel.INFO, $"無線チャンネル制限ダイアログ表示　channel={currentChannel}");
                            form.MessageIcon = SystemIcons.Exclamation;
                            form.Title = "無線チャンネル制限";
                            form.MessageText = "データレート200kbps～250kHzのときは無線チャンネルを1～12の範囲で設定してください。";
                            form.ButtonText = "OK";

                            form.ShowDialog(this);
                        }
                        numericUpDown_ch.Value = 12;
                    }
                    numericUpDown_ch.Minimum = 1;
                    numericUpDown_ch.Maximum = 12;
                    // チャンネルと周波数ラベル表示
                    changeLabelChFrequency(currentChannel);
                }

                // ファイル保存ボタンの有効化
                button_saveToFileEnable();

            }
            catch (Exception ex)
            {
                Log.FatalErrorMessage(ex);
            }
        }

        /// <summary>
        /// マルチホップ回数の値変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_hopCount_ValueChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// 送信リトライ回数の値変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_retryCount_ValueChanged(object sender, EventArgs e)
        {
            // Only marks the settings as changed, like the other value-change handlers here.
            button_saveToFileEnable();
        }

        /// <summary>
        /// スリープ時間の値変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_sleepTime_ValueChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }


        /// <summary>
        /// [UART通信プロトコル]ペイロードボタンの状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_transPayload_CheckedChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// 送信フォーマットのASCIIボタンの状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_formatAscii_CheckedChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// 出力の値変更時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_outputPow_ValueChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// 受信元ノードID通知のONボタンの状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_rcvNodeIndOn_CheckedChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// 受信RSSI通知のONボタンの状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_rssiInfOn_CheckedChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// モジュールの起動モードの[コンフィギュレーション]ボタンをの状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_confOpeConf_CheckedChanged(object sender, EventArgs e)
        {
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }
        /// <summary>
        /// Tx/Rx Modeの[Tx/Rx]ボタンをの状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_rfModeTxRx_CheckedChanged(object sender, EventArgs e)
        {
            // 消費電流の表示更新
            UpdateDispCurrentConsumption();
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// Rx Boost設定の[オン]ボタンをの状態変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_rxBoostOn_CheckedChanged(object sender, EventArgs e)
        {
            // 消費電流の表示更新
            UpdateDispCurrentConsumption();
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// Non-standby mode of RFをの状態クリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_rfLpMode_Click(object sender, EventArgs e)
        {
            // 消費電流の表示更新
            UpdateDispCurrentConsumption();
            // ファイル保存ボタンの有効化
            button_saveToFileEnable();
        }

        /// <summary>
        /// [起動時に送信間隔]値変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDown_sendTime_ValueChanged(object sender, EventArgs e)
        {
            // Only marks the settings as changed.
            button_saveToFileEnable();
        }

        /// <summary>
        /// [起動時に送信データ]値変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_sendData_TextChanged(object sender, EventArgs e)
        {
            // This runs for each edit of the text, so typing or deleting a single character
            // enables the save button.
            button_saveToFileEnable();
        }
        #endregion

        /// <summary>
        /// ファイル保存ボタンの非活性化処理
        /// （保存ボタン押下時と読み出し後で保存開始時）
        /// </summary>
        private void button_saveToFileDisable()
        {
            // Does nothing when the button is already disabled, so repeated calls are harmless.
            // Otherwise it restores the regular font and system colours that
            // button_saveToFileEnable replaced.
            if (button_saveToFile.Enabled)
            {
                button_saveToFile.UseVisualStyleBackColor = false;

                // 有効化初期化
                button_saveToFile.Enabled = false;
                // 文字フォントを標準に
                button_saveToFile.Font = new Font("Meiryo UI", (float)9, FontStyle.Regular);
                // ボタン背景色を標準色に
                button_saveToFile.BackColor = SystemColors.Control;
                // ボタン文字色を標準色に
                button_saveToFile.ForeColor = SystemColors.ControlText;
            }

        }

        /// <summary>
        /// ファイル保存ボタンの有効化処理
        /// （直前のパラメータから何れか変更があった場合）
        /// </summary>
        private void button_saveToFileEnable()
        {
            // While saveGuardFlag is set, every request to enable the button becomes a disable, so
            // changes made then do not light up the save button.
            if (saveGuardFlag)
            {
                // ファイル保存ボタンの押下禁止
                button_saveToFileDisable();
            }
            else
            {
                // UseVisualStyleBackColorには、Color.Buttonfaceを使用するか
                // 具体的なボタンの色を指定するかどちらかを指定する
                // 具体的な色を使っているため、使用しないにしている
                button_saveToFile.UseVisualStyleBackColor = false;

                // ファイル保存ボタン有効化
                button_saveToFile.Enabled = true;
                // 文字フォントを太字に
                button_saveToFile.Font = new Font("Meiryo UI", (float)9, FontStyle.Bold);
                // ボタン背景色を黄色に
                button_saveToFile.BackColor = Color.Yellow;
                // ボタン文字色を青色に
                button_saveToFile.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// モジュールから読み出し準備処理
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        private bool ModuleReadPreperation(SerialPort_ES920LR2 port)
        {
            try
            {
                // ポートが開いているか確認
                if (!port.IsOpen)
                {
                    port.Open();
                }
                // モジュールの状態を確認
                string mode = port.Check();
                Log.Write(Log.LogLevel.INFO, $"モジュールチェック：{mode}");
                if (mode.Equals("Initial Mode"))
                {
                    // コンフィグモードに遷移させる
                    port.EnterConfigurationMode();
                    // モジュールから読み出し可能
                    return true;
                }
                else if (mode.Equals("Terminal Mode"))
                {
                    // モジュールから読み出し可能
                    return true;
                }
                else
                {
                    // Any other mode text means the module cannot be read, and the caller shows
                    // the state dialog.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception from opening the port, from Check, or from the mode switch is
                // logged with this form as owner and reported as not ready. A null mode string
                // ends up here too, through the Equals call.
                Log.FatalErrorMessage(this, ex);
            }

            return false;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // When called from Dispose(), this releases the designer component container, which
            // may be null when the form has none, and then lets the base form release its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }


}
