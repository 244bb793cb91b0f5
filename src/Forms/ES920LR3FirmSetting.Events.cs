/*
 * Event handlers for a firmware settings form. Every shown settings control change goes to
 * button_saveToFileEnable, which highlights and enables the save-to-file button unless
 * saveGuardFlag is set; if it is set, the button is greyed out through button_saveToFileDisable.
 * RF mode, RX boost and LP mode changes also refresh the current-consumption display first.
 * ModuleReadPreperation opens the port if needed and checks the module mode, moving from initial
 * mode into configuration mode before a read.
 */
using ES920LRx_SettingTool.Properties;
using ES920LRx_SettingTool.Util;
using FTD2XX_NET;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Forms
{
	/// <summary>
	/// ファーム制御用コンフィギュレーションフォームクラス
	/// </summary>
	public partial class ES920LR3FirmSetting : Form
	{
		#region コンフィギュラブルイベント処理

		private void radioButton_transPayload_CheckedChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		private void radioButton_formatAscii_CheckedChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		private void numericUpDown_outputPow_ValueChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		private void radioButton_rcvNodeIndOn_CheckedChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		private void radioButton_rssiInfOn_CheckedChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		private void radioButton_confOpeConf_CheckedChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		private void radioButton_rfModeTxRx_CheckedChanged(object sender, EventArgs e)
		{
			// RF mode changes the displayed current consumption, so the display is refreshed
			// before unsaved changes are flagged.
			UpdateDispCurrentConsumption();
			button_saveToFileEnable();
		}

		private void numericUpDown_sendTime_ValueChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		private void radioButton_rxBoostOn_CheckedChanged(object sender, EventArgs e)
		{
			UpdateDispCurrentConsumption();
			button_saveToFileEnable();
		}

		/// <summary>
		/// Wired to Click rather than CheckedChanged, so it runs when the button is clicked, not on
		/// each check-state change.
		/// </summary>
		private void radioButton_rfLpMode_Click(object sender, EventArgs e)
		{
			UpdateDispCurrentConsumption();
			button_saveToFileEnable();
		}

		#endregion

		/// <summary>
		/// 送信データ記述でのファイル保存ボタンイネーブル
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_sendData_TextChanged(object sender, EventArgs e)
		{
			button_saveToFileEnable();
		}

		/// <summary>
		/// ファイル保存ボタンイネーブル
		/// </summary>
		private void button_saveToFileEnable()
		{
			// While saveGuardFlag is true, a control change does not offer saving; the button is
			// forced to its disabled look instead.
			if (saveGuardFlag == false)
			{
				button_saveToFile.UseVisualStyleBackColor = false;
				button_saveToFile.Enabled = true;
				button_saveToFile.Font = new Font("Meiryo UI", (float)9, FontStyle.Bold);
				button_saveToFile.BackColor = Color.Yellow;
				button_saveToFile.ForeColor = Color.Blue;
			}
			else
			{
				button_saveToFileDisable();
			}
		}

		/// <summary>
		/// ファイル保存ボタンディスイネーブル
		/// </summary>
		private void button_saveToFileDisable()
		{
			// Restyles only when the button is enabled, so repeated calls leave an already
			// disabled button untouched.
			if (button_saveToFile.Enabled == true)
			{
				button_saveToFile.UseVisualStyleBackColor = false;
				button_saveToFile.Enabled = false;
				button_saveToFile.Font = new Font("Meiryo UI", (float)9, FontStyle.Regular);
				button_saveToFile.BackColor = SystemColors.Control;
				button_saveToFile.ForeColor = SystemColors.ControlText;
			}
		}

		/// <summary>
		/// モジュール読み取り準備
		/// </summary>
		/// <param name="port"></param>
		/// <returns></returns>
		private bool ModuleReadPreperation(SerialPort_ES920LR3 port)
		{
			try
			{
				if (port.IsOpen == false)
					port.Open();

				// 初期モードチェック
				string modCheck = port.Check();
				Log.Write(Log.LogLevel.INFO, string.Format("モジュールチェック：{0}", modCheck));

				if (modCheck.Equals("Initial Mode"))
				{
					port.EnterConfigurationMode();                          // 設定モードに遷移
					return true;
				}
				else if (modCheck.Equals("Terminal Mode"))
				{
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				// Any exception, including a failed Open, is logged and shown as a fatal error,
				// and the method then returns false.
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
			// components holds designer-created resources and is null when none were created.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
