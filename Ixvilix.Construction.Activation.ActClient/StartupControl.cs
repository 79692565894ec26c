/*
 * Builds a WinForms form holding a label, four GrapeCity input controls and a multi-row sheet,
 * then makes one GetServerTime call to the activation service from the constructor. Endpoint,
 * proxy and the Expect100Continue choice come from AppSettingsClient.ProFile. Every exception from
 * building the client or making the call is written to the Windows event log under the entry
 * assembly's product name. Dispose releases the components container when it is set.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Activation.ActClient
{
	/// <summary>
	/// Constructing this hidden form preloads the slow controls and makes a first call to the
	/// activation server.
	/// </summary>
	public class StartupControl : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and the null check in Dispose
		/// skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private GrapeCity.Win.Input.Edit edit1;
		private GrapeCity.Win.Input.Number number1;
		private GrapeCity.Win.Input.Date date1;
		private GrapeCity.Win.Input.Combo combo1;
		/// <summary>
		/// Its template data is read from the form's resources under the key multiRowSheet1.Data.
		/// </summary>
		private GrapeCity.Win.ElTabelle.MultiRowSheet multiRowSheet1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false, so the base form releases its own resources
			// in both cases.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupControl));
			this.label1 = new System.Windows.Forms.Label();
			this.edit1 = new GrapeCity.Win.Input.Edit();
			this.number1 = new GrapeCity.Win.Input.Number();
			this.date1 = new GrapeCity.Win.Input.Date();
			this.combo1 = new GrapeCity.Win.Input.Combo();
			this.multiRowSheet1 = new GrapeCity.Win.ElTabelle.MultiRowSheet();
			((System.ComponentModel.ISupportInitialize)(this.edit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.number1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.date1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.combo1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiRowSheet1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.LemonChiffon;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(424, 92);
			this.label1.TabIndex = 0;
			this.label1.Text = "①このフォームは、ロードに時間の掛かるコントロールを、予めシステム起動時にロードしておく" +
				"ことにより、その後の画面表示速度を向上させるためのものである。\r\n\r\n②このフォームは、スプラッシュスクリー" +
				"ン表示中に、自動的にインスタンスが初期化されその後直ちに解放される様になっている。\r\n\r\n③ロードに時間の掛か" +
				"るコントロール（主にGrapeCity 製）をこのフォームに貼るだけでよい。";
			// 
			// edit1
			// 
			this.edit1.Location = new System.Drawing.Point(8, 108);
			this.edit1.Name = "edit1";
			this.edit1.Size = new System.Drawing.Size(120, 20);
			this.edit1.TabIndex = 1;
			// 
			// number1
			// 
			this.number1.Location = new System.Drawing.Point(8, 132);
			this.number1.Name = "number1";
			this.number1.Size = new System.Drawing.Size(120, 20);
			this.number1.TabIndex = 2;
			this.number1.Value = null;
			// 
			// date1
			// 
			this.date1.Location = new System.Drawing.Point(8, 156);
			this.date1.Name = "date1";
			this.date1.Size = new System.Drawing.Size(120, 20);
			this.date1.TabIndex = 3;
			this.date1.Value = null;
			// 
			// combo1
			// 
			this.combo1.Location = new System.Drawing.Point(8, 180);
			this.combo1.Name = "combo1";
			this.combo1.Size = new System.Drawing.Size(120, 20);
			this.combo1.TabIndex = 4;
			this.combo1.Value = "";
			// 
			// multiRowSheet1
			// 
			this.multiRowSheet1.Data = ((GrapeCity.Win.ElTabelle.TemplateData)(resources.GetObject("multiRowSheet1.Data")));
			this.multiRowSheet1.Location = new System.Drawing.Point(140, 108);
			this.multiRowSheet1.Name = "multiRowSheet1";
			this.multiRowSheet1.Size = new System.Drawing.Size(240, 150);
			this.multiRowSheet1.TabIndex = 5;
			this.multiRowSheet1.Text = "multiRowSheet1";
			// 
			// StartupControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 284);
			this.Controls.Add(this.multiRowSheet1);
			this.Controls.Add(this.combo1);
			this.Controls.Add(this.date1);
			this.Controls.Add(this.number1);
			this.Controls.Add(this.edit1);
			this.Controls.Add(this.label1);
			this.Name = "StartupControl";
			this.Text = "StartupControl";
			((System.ComponentModel.ISupportInitialize)(this.edit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.number1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.date1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.combo1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiRowSheet1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public StartupControl()
		{
			// Controls are built before the server call, so they are preloaded even when the call
			// fails.
			this.InitializeComponent();

			// Any failure here, including reading settings or an invalid site URI, is caught and
			// logged instead of stopping startup.
			try
			{
				// Seconds. The same 30-second limit applies to opening, sending and receiving.
				int timeoutSeconds = 30;
				// A malformed SiteUriString makes the Uri constructor throw UriFormatException,
				// which the catch below logs.
				System.ServiceModel.EndpointAddress endpoint = new System.ServiceModel.EndpointAddress(
					new Uri(AppSettingsClient.ProFile.Apps.SiteUriString));
				// The proxy type, server name and port pick the binding, and the three timeouts
				// set next overwrite whatever timeouts it came with.
				System.ServiceModel.BasicHttpBinding binding = AppSettingsClient.ProFile.Apps.GetBinding(
					AppSettingsClient.ProFile.Proxy.ProxyType,
					AppSettingsClient.ProFile.Proxy.ServerName,
					AppSettingsClient.ProFile.Proxy.PortNo);
				binding.OpenTimeout = new System.TimeSpan(0, 0, timeoutSeconds);
				binding.SendTimeout = new System.TimeSpan(0, 0, timeoutSeconds);
				binding.ReceiveTimeout = new System.TimeSpan(0, 0, timeoutSeconds);
				Ixvilix.Construction.Activation.ActClient.ActServer.ActivationService1SoapClient activationService1Client
					= new Ixvilix.Construction.Activation.ActClient.ActServer.ActivationService1SoapClient(
					binding, endpoint);

				// ServicePointManager.Expect100Continue is process-wide, so this choice also
				// applies to every later HTTP request in the process. Only the value 1 turns it
				// off.
				if (AppSettingsClient.ProFile.Proxy.No100Continue == 1)
				{
					//HTTP/1.1のExpect/Continueプロトコルを無効にする
					System.Net.ServicePointManager.Expect100Continue = false;
				}
				else
				{
					//HTTP/1.1のExpect/Continueプロトコルを無効にしない
					System.Net.ServicePointManager.Expect100Continue = true;
				}

				Ixvilix.Construction.Activation.ActClient.ActServer.GetServerTimeResponse
					getServerTimeResponse = activationService1Client.GetServerTime(
					new Ixvilix.Construction.Activation.ActClient.ActServer.GetServerTimeRequest());
				// Reaching this line means the round trip succeeded, and a null time is accepted
				// without any check.
				DateTime? serverTime = getServerTimeResponse.GetServerTimeResult;
			}
			catch (Exception ex)
			{
				// A failure to write the log entry is swallowed, so the constructor never throws
				// from the server call.
				try
				{
					// WriteEntry uses this name as the event source; if that source is not
					// registered, WriteEntry tries to create it, which may throw, and the empty
					// catch then absorbs that.
					string name = Ixvilix.Construction.Systems.Utility.SelriniaAssemblyInfo.EntryAssembly.ProductName;
					string message = string.Empty;
					message += "::ActClient 起動時初回通信エラー::\n";
					message += "Message:\n";
					message += "   " + ex.Message + "\n";
					message += "Source:\n";
					message += "   " + ex.Source + "\n";
					message += "Stack Trace:\n";
					message += ex.StackTrace;
					System.Diagnostics.EventLog.WriteEntry(
						name, message, System.Diagnostics.EventLogEntryType.Error);
				}
				catch
				{                    // 失敗の際も沈黙する
				}
			}
		}
	}
}
