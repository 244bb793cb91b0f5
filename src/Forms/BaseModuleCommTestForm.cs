/*
 * Base window for the communication test screens. It holds layout widths and enables or disables
 * the sender and receiver areas to match the selected communication mode. The mode switch is
 * handled here in the base, in a private handler that calls the enable and disable helpers for
 * each side. Nearly every other event handler is an empty virtual method and does nothing unless a
 * derived form overrides it. The constructor runs InitializeComponent first and only then fixes
 * the border style and start position, so those two settings replace any values the designer gave
 * them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ES920LRx_SettingTool;

namespace ES920LRx_SettingTool.Forms
{
    /// <summary>
    /// 通信テスト画面の基底クラス
    /// (ES920LR / ES920LR2 / ES920LR3 の通信テスト画面で共通の画面部品と処理を持つ)
    /// </summary>
    public partial class BaseModuleCommTestForm : Form
    {
        /// <summary>
        /// 詳細パラメータ非表示時の画面幅
        /// (クライアント幅 844 + 枠線分。詳細パラメータ(groupBox_detailParam)はこれより右側に配置)
        /// </summary>
        protected const int INITIAL_WIDTH = 860;

        /// <summary>
        /// 詳細パラメータ表示時の画面幅
        /// (詳細パラメータ枠の右端 1136 + 余白 8 + 枠線分)
        /// </summary>
        protected const int EXTENDED_WIDTH = 1160;

        #region 初期化処理

        public BaseModuleCommTestForm()
        {
            // Controls must exist before anything below touches the form; the two property
            // assignments after this call win over designer values for the same properties.
            InitializeComponent();
            // FixedSingle stops the user from resizing by dragging, so the window width only
            // changes when code sets it.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;  //フォーム固定
            this.StartPosition = FormStartPosition.CenterScreen; //中央表示
        }

        // ロード処理
        protected virtual void CommTestForm_Load(object sender, EventArgs e)
        {
        }

        #endregion 初期化処理

        #region 画面の制御

        /// <summary>
        /// 送信側の設定・表示エリアの有効化
        /// (COMポート選択、送信設定、送信状況、送受信データ)
        /// ※ノードIDは受信のみのモードでも相手先IDとして使用するため、ここでは切り替えない
        /// </summary>
        protected void SenderEnabled()
        {
            // Each control of the send side is switched on unconditionally; only the ACK timeout
            // controls below depend on other settings.
            this.comboBox_senderComPort.Enabled = true;
            this.button_sndComCheck.Enabled = true;
            this.groupBox_sendParamSetting.Enabled = true;
            this.panel_sendParameters.Enabled = true;
            this.groupBox_sndStatus.Enabled = true;
            this.textBox_SenderUartData.Enabled = true;

            //ACKタイムアウトは単方向テストかつACK ONの時のみ有効
            bool ackTimeout = this.radioButton_testOneDirection.Checked && this.radioButton_ackOn.Checked;
            // The ACK timeout flag is read from the radio buttons at the moment of the call: a
            // one-direction test with ACK ON gives true, while a reverse test or ACK OFF gives
            // false. This method does not track later changes of those buttons.
            this.panel_ackTimeoutHeader.Enabled = ackTimeout;
            this.label_ackTimeoutCount.Enabled = ackTimeout;
        }

        /// <summary>
        /// 受信側の設定・表示エリアの有効化
        /// (COMポート選択、受信状況、受信データ)
        /// </summary>
        protected void ReceiverEnabled()
        {
            // Receiver side has no conditional controls, so everything is simply switched on.
            this.comboBox_receiverComPort.Enabled = true;
            this.button_rcvComCheck.Enabled = true;
            this.groupBox_rcvStatus.Enabled = true;
            this.textBox_reciverUartData.Enabled = true;
        }

        /// <summary>
        /// 送信側の設定・表示エリアの無効化(受信のみのモード)
        /// </summary>
        private void SenderDisabled()
        {
            // ACK timeout controls are forced off here as well, so turning the sender back on must
            // go through SenderEnabled, which recomputes them.
            this.comboBox_senderComPort.Enabled = false;
            this.button_sndComCheck.Enabled = false;
            this.groupBox_sendParamSetting.Enabled = false;
            this.panel_sendParameters.Enabled = false;
            this.groupBox_sndStatus.Enabled = false;
            this.textBox_SenderUartData.Enabled = false;
            this.panel_ackTimeoutHeader.Enabled = false;
            this.label_ackTimeoutCount.Enabled = false;
        }

        /// <summary>
        /// 受信側の設定・表示エリアの無効化(送信のみのモード)
        /// </summary>
        private void ReceiverDisabled()
        {
            // Disables the same four controls that ReceiverEnabled enables, keeping both helpers
            // exact mirrors.
            this.comboBox_receiverComPort.Enabled = false;
            this.button_rcvComCheck.Enabled = false;
            this.groupBox_rcvStatus.Enabled = false;
            this.textBox_reciverUartData.Enabled = false;
        }

        /// <summary>
        /// テスト中のユーザー操作抑制
        /// </summary>
        protected virtual void UserOperationDisable()
        {
        }

        /// <summary>
        /// テスト終了時のユーザー操作再開
        /// </summary>
        protected virtual void UserOperationEnable()
        {
        }

        /// <summary>
        /// チャンネルの中心周波数ラベルの更新
        /// </summary>
        /// <param name="channel">チャンネル</param>
        protected virtual void changeLabelChFrequency(decimal channel)
        {
        }

        #endregion 画面の制御

        #region 通信テスト

        /// <summary>
        /// テストデータ送信
        /// </summary>
        /// <param name="data">送信データ</param>
        protected virtual void SendData(string data)
        {
        }

        #endregion 通信テスト

        #region Windowsイベント処理

        #region 画面の開閉

        /// <summary>
        /// 画面が閉じられる時のイベント
        /// </summary>
        protected virtual void CommTestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 画面が閉じられた後のイベント
        /// </summary>
        protected virtual void CommTestForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion 画面の開閉

        #region テスト開始・中断

        /// <summary>
        /// テスト開始
        /// </summary>
        protected virtual void button_start_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// テスト中断
        /// </summary>
        protected virtual void button_cancel_Click(object sender, EventArgs e)
        {
        }

        #endregion テスト開始・中断

        #region 通信モード・テストパターン

        /// <summary>
        /// 通信モード(送信/受信/送受信)切り替え処理
        /// (派生画面では処理しないため、送信側・受信側エリアの有効/無効は基底で切り替える)
        /// </summary>
        private void radioButton_comMode_CheckedChanged(object sender, EventArgs e)
        {
            // The cast yields null when the event comes from something other than a RadioButton,
            // and the check below then ignores the event.
            RadioButton radioButton = sender as RadioButton;
            // Moving the selection inside a radio group raises CheckedChanged twice, once for the
            // button losing its check and once for the one gaining it. Returning on the unchecked
            // one makes the switch below run once per change, after the new state is in place.
            if (radioButton == null || !radioButton.Checked)
            {
                //チェックが外れた側は処理しない
                return;
            }

            // The branch reads the group state instead of using which button raised the event.
            // Send-only is tested first, then receive-only, and any other state counts as
            // send-and-receive. For example, checking the receive mode disables the sender area
            // and enables the receiver area.
            if (this.radioButton_comSendMode.Checked)
            {
                //送信のみ
                SenderEnabled();
                // Sender and receiver helpers touch disjoint sets of controls, so the order of
                // these two calls does not matter.
                ReceiverDisabled();
            }
            else if (this.radioButton_comRcvMode.Checked)
            {
                //受信のみ
                SenderDisabled();
                ReceiverEnabled();
            }
            else
            {
                //送受信
                SenderEnabled();
                // Both sides are switched on; SenderEnabled still leaves the ACK timeout controls
                // off unless the one-direction test with ACK ON is selected.
                ReceiverEnabled();
            }
        }

        /// <summary>
        /// テストパターン切り替え処理(単方向)
        /// </summary>
        protected virtual void radioButton_testOneDirection_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// テストパターン切り替え処理(折り返し)
        /// </summary>
        protected virtual void radioButton_testReverse_Click(object sender, EventArgs e)
        {
        }

        #endregion 通信モード・テストパターン

        #region COMポート処理

        /// <summary>
        /// 送信側COMポート選択ボックスを開いた時
        /// </summary>
        protected virtual void comboBox_senderComPort_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 受信側COMポート選択ボックスを開いた時
        /// </summary>
        protected virtual void comboBox_receiverComPort_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 送信側COMポート選択確定
        /// </summary>
        protected virtual void comboBox_senderComPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 受信側COMポート選択確定
        /// </summary>
        protected virtual void comboBox_receiverComPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 送信側COMポートチェック
        /// </summary>
        protected virtual void button_sndComCheck_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 受信側COMポートチェック
        /// </summary>
        protected virtual void button_rcvComCheck_Click(object sender, EventArgs e)
        {
        }

        #endregion COMポート処理

        #region 通信パラメータ

        /// <summary>
        /// パラメータファイル読込み
        /// </summary>
        protected virtual void button_param_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 詳細パラメータの表示/非表示切り替え
        /// </summary>
        protected virtual void checkBox_detailParam_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// プロトコル(LoRa/FSK)切り替え
        /// </summary>
        protected virtual void radioButton_LoRa_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 帯域幅選択確定
        /// </summary>
        protected virtual void comboBox_bw_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 拡散率選択確定
        /// </summary>
        protected virtual void comboBox_sf_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// データレート(FSK)選択確定
        /// </summary>
        protected virtual void comboBox_dataRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// チャンネル変更
        /// </summary>
        protected virtual void numericUpDown_ch_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ACK ON/OFF切り替え
        /// </summary>
        protected virtual void radioButton_ackOn_CheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion 通信パラメータ

        #region ID入力

        /// <summary>
        /// ID(ノードID/PAN ID)入力時のキー処理(16進数のみ入力可)
        /// </summary>
        protected virtual void commIdTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// ID(ノードID/PAN ID)入力欄からフォーカスが外れた時
        /// </summary>
        protected virtual void commIdTextBox_Leave(object sender, EventArgs e)
        {
        }

        #endregion ID入力

        #endregion Windowsイベント処理
    }
}
