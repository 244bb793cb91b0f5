/*
 * Base form for writing IDs, firmware and parameters to a run of modules, one after another. Its
 * work is done by protected virtual event handlers that a derived form can override; in this class
 * most of them are empty. The only logic here switches controls between a busy state and an idle
 * state and converts between the four write-mode radio buttons and mode numbers 1 to 4. That mode
 * number decides whether the firmware group and the parameter group can be used. The restartMode
 * field decides whether Start or Restart is offered when the form goes back to idle.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using ES920LRx_SettingTool;
using ES920LRx_SettingTool.Forms;
using FTD2XX_NET;
using ES920LRx_SettingTool.Forms.UserControl;

namespace ES920LRx_SettingTool.Forms
{
    public partial class BaseModuleContinusWriterForm : Form
    {
        /// <summary>
        /// When true, EnableUserOperation enables the Restart button and disables Start; when
        /// false, the reverse. It is protected, so a derived form sets it.
        /// </summary>
        protected bool restartMode = false;

        #region 初期化処理

        public BaseModuleContinusWriterForm()
        {
            // Must run first, because it creates every control that the lines below and the other
            // methods use.
            InitializeComponent();
            // Together with the designer's MaximizeBox = false, this fixes the window size, which
            // the absolute control positions in InitializeComponent rely on.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;  //フォーム固定
            this.StartPosition = FormStartPosition.CenterScreen; //中央表示
        }

        // ロード処理
        protected virtual void IdContinusWriteForm_Load(object sender, EventArgs e)
        {
        }

        #endregion 初期化処理

        #region 画面の制御

        /// <summary>
        /// 書き込み操作時のユーザー操作抑制
        /// </summary>
        protected virtual void DisableUserOperation()
        {
            idTextBox_startId.Enabled = false;
            idTextBox_endId.Enabled = false;
            decimalIdTextBox_startId.Enabled = false;
            decimalIdTextBox_endId.Enabled = false;
            comboBox_comPort.Enabled = false;
            button_comCheck.Enabled = false;
            // Disabling the panel disables all four radio buttons inside it at once.
            this.panel_radioModeSelecter.Enabled = false;
            groupBox_selectFirm.Enabled = false;
            groupBox_parameter.Enabled = false;
            button_start.Enabled = false;
            button_restart.Enabled = false;
            // Stop is the only button left usable while writing runs.
            button_stop.Enabled = true;
            button_resetId.Enabled = false;
        }

        /// <summary>
        /// 書き込み停止時のユーザー操作再開
        /// </summary>
        protected virtual void EnableUserOperation()
        {
            // Reverses DisableUserOperation, except that the firmware and parameter groups are not
            // set here; SetContinusMode below decides them.
            idTextBox_startId.Enabled = true;
            idTextBox_endId.Enabled = true;
            decimalIdTextBox_startId.Enabled = true;
            decimalIdTextBox_endId.Enabled = true;
            button_resetId.Enabled = true;
            comboBox_comPort.Enabled = true;
            button_comCheck.Enabled = true;
            this.panel_radioModeSelecter.Enabled = true;

            // Re-applies the mode that is already checked, so the two group boxes follow the radio
            // buttons. For example, if writeParam is checked, GetContinusMode returns 3 and
            // SetContinusMode enables only groupBox_parameter.
            this.SetContinusMode(this.GetContinusMode());
            // Start and Restart are never enabled together.
            if (this.restartMode)
            {
                button_start.Enabled = false;
                button_restart.Enabled = true;
            }
            else
            {
                button_start.Enabled = true;
                button_restart.Enabled = false;
            }
            button_stop.Enabled = false;
        }

        /// <summary>
        /// 書き込みモードの取得
        /// </summary>
        /// <returns></returns>
        protected virtual int GetContinusMode()
        {
            // The buttons are tested in the order IdOnly, FwPlus, Param. If none of these three is
            // checked, the result is 4, whether writeAll is checked or no button is checked at
            // all.
            int mode = 1;
            if (this.radioButton_writeIdOnly.Checked)
            {
                mode = 1;
            }
            else if (this.radioButton_writeFwPlus.Checked)
            {
                mode = 2;
            }
            else if (this.radioButton_writeParam.Checked)
            {
                mode = 3;
            }
            else
            {
                mode = 4;
            }

            return mode;
        }

        /// <summary>
        /// 書き込みモードのセット
        /// </summary>
        protected virtual void SetContinusMode(int mode)
        {
            // Mode 0 is treated like 1 (ID only). Any value other than 0 to 3, such as 5 or -1,
            // falls through to the last branch and selects write-all.
            if (mode == 0 || mode == 1)
            {
                this.radioButton_writeIdOnly.Checked = true;
                this.radioButton_writeFwPlus.Checked = false;
                this.radioButton_writeParam.Checked = false;
                this.radioButton_writeAll.Checked = false;
                // In ID-only mode neither a firmware file nor a parameter file is needed, so both
                // groups are locked.
                groupBox_selectFirm.Enabled = false;
                groupBox_parameter.Enabled = false;
            }
            else if (mode == 2)
            {
                this.radioButton_writeIdOnly.Checked = false;
                this.radioButton_writeFwPlus.Checked = true;
                this.radioButton_writeParam.Checked = false;
                this.radioButton_writeAll.Checked = false;
                // The firmware group is enabled only for modes 2 and 4.
                groupBox_selectFirm.Enabled = true;
                groupBox_parameter.Enabled = false;
            }
            else if (mode == 3)
            {
                this.radioButton_writeIdOnly.Checked = false;
                this.radioButton_writeFwPlus.Checked = false;
                this.radioButton_writeParam.Checked = true;
                this.radioButton_writeAll.Checked = false;
                // The parameter group is enabled only for modes 3 and 4.
                groupBox_selectFirm.Enabled = false;
                groupBox_parameter.Enabled = true;
            }
            else
            {
                this.radioButton_writeIdOnly.Checked = false;
                this.radioButton_writeFwPlus.Checked = false;
                this.radioButton_writeParam.Checked = false;
                this.radioButton_writeAll.Checked = true;
                groupBox_selectFirm.Enabled = true;
                groupBox_parameter.Enabled = true;
            }
        }

        #endregion 画面の制御

        #region IDの連続書き込み

        /// <summary>
        /// IDの連続書き込み開始処理
        /// </summary>
        private void ExecuteBackGroundWriter()
        {
        }

        /// <summary>
        /// IDの連続書き込み処理
        /// </summary>
        private void BackgroundWriterWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// 連続書き込み処理の進捗表示
        /// </summary>
        private void BackgroundWriterWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// IDの連続書き込み処理終了
        /// </summary>
        private void BackgroundWriterWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        #endregion IDの連続書き込み

        #region ファームの連続書き込み

        /// <summary>
        /// ファームの連続書き込み開始処理
        /// </summary>
        private void ExecuteFirmwareUpdate()
        {
        }

        #endregion ファームの連続書き込み

        #region Windowsイベント処理

        #region 書き込みIDの変更

        /// <summary>
        /// IDリセットイベント
        /// </summary>
        protected virtual void button_resetId_Click(object sender, EventArgs e)
        {
        }

        #endregion 書き込みIDの変更

        #region COMポート処理

        /// <summary>
        /// COMポートチェック
        /// </summary>
        protected virtual void button_comCheck_Click(object sender, EventArgs e)
        {
        }

        #endregion COMポート処理

        #region ファームの選択

        /// <summary>
        /// ファームの選択処理
        /// </summary>
        protected virtual void button_openFileDialog_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ツールの選択処理
        /// </summary>
        protected virtual void button_toolOpenDialog_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// パラメータファイルの選択処理
        /// </summary>
        protected virtual void button_openParamFile_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// パラメータファイルの編集
        /// </summary>
        protected virtual void button_paramSetting_Click(object sender, EventArgs e)
        {
        }

        #endregion ファームの選択

        #region 連続処理

        /// <summary>
        /// 連続処理開始
        /// </summary>
        protected virtual void button_continusStart(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 連続処理【再開】
        /// </summary>
        protected virtual void button_restart_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 書き込みツールからのコンソール出力
        /// </summary>
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Private and empty; derived forms cannot override it.
        /// </summary>
        private void waitNextModule()
        {
        }

        #endregion 連続処理

        #region 書き込みモード

        /// <summary>
        /// 書き込みモード切り替え処理
        /// </summary>
        protected virtual void radioButton_writeIdOnly_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 書き込みモード切り替え処理
        /// </summary>
        protected virtual void radioButton_writeFwPlus_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 書き込みモード切り替え処理
        /// </summary>
        protected virtual void radioButton_writeParam_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 書き込みモード切り替え処理
        /// </summary>
        protected virtual void radioButton_writeAll_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// COMポート選択中(未確定)
        /// </summary>
        protected virtual void comboBox_comPort_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// COMポート選択ボックスを開いた時
        /// </summary>
        protected virtual void comboBox_comPort_DropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 画面が閉じられる時のイベント
        /// </summary>
        protected virtual void IdContinusWriteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 画面が開かれきった時のイベント
        /// </summary>
        protected virtual void IdContinusWriteForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 数値の入力制限
        /// </summary>
        protected virtual void hexId_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 書き込みIDの相互反映(16進数 → 10進数)
        /// </summary>
        protected virtual void hexId_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 書き込みIDの相互反映(10進数 → 16進数)
        /// </summary>
        protected virtual void decId_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Wired to the new-parameter-file button's Click event in InitializeComponent; a derived
        /// form supplies the behaviour by overriding it.
        /// </summary>
        protected virtual void button_newParamSetting_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// SelectionChangeCommitted is raised only when the user commits a choice.
        /// SelectedIndexChanged also fires when code changes the selection, so the two handlers are
        /// not interchangeable.
        /// </summary>
        protected virtual void comboBox_comPort_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the Stop button, which DisableUserOperation leaves enabled while writing runs.
        /// </summary>
        protected virtual void button_continusStop_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by the start and end hex ID boxes; the sender tells an override which box lost
        /// focus.
        /// </summary>
        protected virtual void hexId_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared by the start and end decimal ID boxes, like hexId_Leave.
        /// </summary>
        protected virtual void decId_Leave(object sender, EventArgs e)
        {
        }

        #endregion 書き込みモード

        #endregion Windowsイベント処理

        /// <summary>
        /// InitializeComponent subscribes this and the private handlers below. Removing one of them
        /// requires removing its subscription there too, or the form no longer compiles.
        /// </summary>
        private void tableLayoutPanel_WriteId_Paint(object sender, PaintEventArgs e)
        {
        }

        private void label_hex_Click(object sender, EventArgs e)
        {
        }

        private void label_parameterFIle_Click(object sender, EventArgs e)
        {
        }

        private void label_tool_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the parameter group's Enter event.
        /// </summary>
        private void groupBox_parameter_Enter(object sender, EventArgs e)
        {

        }

        private void label_dec_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the Paint event of the panel that holds the start-ID label.
        /// </summary>
        private void panel_labelStartId_Paint(object sender, PaintEventArgs e)
        {

        }

        private void label_startId_Click(object sender, EventArgs e)
        {

        }

        private void label_endId_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the ID group box's Enter event.
        /// </summary>
        private void groupBox_idArea_Enter(object sender, EventArgs e)
        {

        }
    }
}
