/*
 * Concrete service of the tool. Its base constructor makes the newest instance BService.Instance.
 * It holds the global user level, sleeps the calling thread, hands out a new WaitMessage window on
 * each request and serves as its own directories provider. WaitMessage shows text in a non-modal
 * tool window and pumps messages once, so the window paints while the caller keeps working on the
 * UI thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Vendor.DriveServiceTool.Abstracts;
using Vendor.DriveServiceTool.Interfaces;

namespace Vendor.DriveServiceTool
{
	/// <summary>
	/// Dienst des Werkzeugs; der Host erzeugt ihn, danach ist er BService.Instance
	/// </summary>
	public class DriveService : BService, IRegisterService, IService, IDirectories
	{
        private int iGlobalUserLevel;

        public override int GlobalUserLevel
        {
            get { return iGlobalUserLevel; }
            set { iGlobalUserLevel = value; }
        }

        public override void Sleep(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        public IWaitMessage WaitMessage
        {
            // Each read creates a new form, so a caller must keep the reference it got in order to
            // close that same window later.
            get { return new WaitMessage(); }
        }

        public IDirectories Directories
        {
            get { return this; }
        }

        /// <summary>
        /// Ordner der Geräteeinstellungen unter den Dokumenten des Benutzers; wird bei Bedarf angelegt
        /// </summary>
        public string DirDocuments_DeviceSettings
        {
            // CreateDirectory also returns an existing folder, so every read makes sure the folder
            // exists.
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Geräteeinstellungen")).FullName; }
        }

        public void ShowException(Exception ex, Control owner)
        {
            MessageBox.Show(owner, ex.Message, GeneralRessources.Text.Caption_Note, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
	}

	/// <summary>
	/// Wartemeldung in einem kleinen Fenster, das nicht blockiert; Close() schließt es
	/// </summary>
	public class WaitMessage : Form, IWaitMessage
	{
        private Label label_Message;

        public WaitMessage()
        {
            this.label_Message = new Label();
            this.label_Message.Dock = DockStyle.Fill;
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(this.label_Message);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.Text = "Bitte warten";
        }

        public void ShowMessage(string message)
        {
            this.label_Message.Text = message;
            this.Show();
            // DoEvents lets the new window paint before the caller's blocking work starts. Without
            // it the window could stay blank until that work ends.
            Application.DoEvents();
        }
	}
}
