/*
 * A user control that runs parameter actions on one IParaDevice: storing its settings in the
 * device, resetting it, saving settings to a file, loading them from a file, and restarting it.
 * Every action reads the same device field. The file actions share two dialogs that
 * InitializeComponent sets up once. Most actions first throw AException when the parameter set is
 * locked, then ask for confirmation or a password where needed. They show the service's wait
 * message only around the long device call and close it in a finally block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Vendor.DriveServiceTool.Interfaces;
using Vendor.DriveServiceTool.Abstracts;
using Vendor.DriveServiceTool.GeneralRessources;
using Vendor.DriveServiceTool.DataSet;

namespace Vendor.DriveServiceTool.Tools
{
	public class ParaDeviceActions : UserControl
	{
        /// <summary>
        /// Created once in InitializeComponent and reused, so each call sets the directory and file
        /// name again before showing the dialog.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog_DeviceAdjustment;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_DeviceAdjustment;
        /// <summary>
        /// Target of every action; assigned after InitializeComponent has built the dialogs.
        /// </summary>
        private Interfaces.IParaDevice device;

        public ParaDeviceActions(Interfaces.IParaDevice device)
        {
            InitializeComponent();
            this.device = device;
        }

		/// <summary>
		/// A cancelled password prompt returns silently with nothing saved. If Save throws, the
		/// exception reaches the caller after the finally block closes the wait message.
		/// </summary>
		public void SaveSettingInsideDevice()
		{
            IWaitMessage wait = null;
            try
            {
                if (device.ParaSetLocked)
                    throw new AException(AParaDevice.Errors.IncompatibleDevice, device);

                if (device.IsParaSetProtected())
                {
                    using (DataSetPasswordPrompt pasw = new DataSetPasswordPrompt(this.device))
                        if (pasw.ShowDialog() != DialogResult.OK)
                            return;
                }

                // Fetched only after all checks and prompts, so early returns leave it null and
                // the finally block skips Close.
                wait = ((IService)(Abstracts.BService.Instance as IRegisterService)).WaitMessage;
                wait.ShowMessage(Resource1.Wait_SavingDeviceData);
                device.Save();
            }
            finally
            {
                if (wait != null)
                {
                    wait.Close();
                    wait = null;
                }
            }

        }

		/// <summary>
		/// Asks for confirmation before the password, so confirming and then cancelling the
		/// password still leaves the device unchanged.
		/// </summary>
		public void ResetDeviceSetting()
		{
            IWaitMessage wait = null;
            try
            {
                if (device.ParaSetLocked)
                    throw new AException(AParaDevice.Errors.IncompatibleDevice, device);

                if (MessageBox.Show(Resource1.ReallyWantToReset, GeneralRessources.Text.Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;

                if (device.IsParaSetProtected())
                {
                    using (DataSetPasswordPrompt pasw = new DataSetPasswordPrompt(this.device))
                        if (pasw.ShowDialog() != DialogResult.OK)
                            return;
                }

                wait = ((IService)(Abstracts.BService.Instance as IRegisterService)).WaitMessage;
                wait.ShowMessage(Resource1.Wait_ResettingDevice);
                device.Reset();
            }
            finally
            {
                if (wait != null)
                {
                    wait.Close();
                    wait = null;
                }
            }

        }


        /// <summary>
        /// Unlike loading, this asks for no password and shows no wait message. The actual writing
        /// is left to the SaveToFile dialog, given the chosen path.
        /// </summary>
        public void SaveSettingToFile()
		{
            if (device.ParaSetLocked)
                throw new AException(AParaDevice.Errors.IncompatibleDevice, device);

            //Vorslagspfad generieren
            string strInitialPath = this.device.ToString();
            strInitialPath = Abstracts.Tools.Replace(strInitialPath, '.', '_');
            // RestoreDirectory keeps the application's current directory unchanged after the
            // dialog closes.
            this.saveFileDialog_DeviceAdjustment.RestoreDirectory = true;
            this.saveFileDialog_DeviceAdjustment.InitialDirectory = ((IService)(BService.Instance as IRegisterService)).Directories.DirDocuments_DeviceSettings;
            this.saveFileDialog_DeviceAdjustment.FileName = strInitialPath;

            if (saveFileDialog_DeviceAdjustment.ShowDialog() != DialogResult.OK)
                return;

            using (SaveToFile saveToFile = new SaveToFile(this.device, this.saveFileDialog_DeviceAdjustment.FileName))
                saveToFile.ShowDialog();

        }

		/// <summary>
		/// An active device is refused with an information note before any password prompt, so the
		/// prompt only appears when loading can go ahead.
		/// </summary>
		public void LoadSettingFromFile()
		{
            if (device.ParaSetLocked)
                throw new AException(AParaDevice.Errors.IncompatibleDevice, device);

            if (device.DeviceActive)
            {
                MessageBox.Show(this.ParentForm, Resource1.NoLoadOfSettingWhileActive, GeneralRessources.Text.Caption_Note, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (device.IsParaSetProtected())
            {
                using (DataSetPasswordPrompt pasw = new DataSetPasswordPrompt(this.device))
                    if (pasw.ShowDialog() != DialogResult.OK)
                        return;
            }

            //Versuch, das Passende Datenset vorzuschlagen
            string strInitialPath = this.device.ToString();
            // The open dialog's DefaultExt, "dmdvadj", is appended after a dot, matching the
            // extension the save dialog adds by default.
            strInitialPath = Abstracts.Tools.Replace(strInitialPath, '.', '_') + "." + this.openFileDialog_DeviceAdjustment.DefaultExt;
            // The file dialog only proposes the device-derived name, with the default extension that
            // saving appends, when such a file already exists in the settings directory. Otherwise
            // the name field is cleared.
            if (System.IO.File.Exists(((IService)(BService.Instance as IRegisterService)).Directories.DirDocuments_DeviceSettings + "\\" + strInitialPath))
                this.openFileDialog_DeviceAdjustment.FileName = strInitialPath;
            else
                this.openFileDialog_DeviceAdjustment.FileName = "";

            this.openFileDialog_DeviceAdjustment.RestoreDirectory = true;
            this.openFileDialog_DeviceAdjustment.InitialDirectory = ((IService)(BService.Instance as IRegisterService)).Directories.DirDocuments_DeviceSettings;

            // Only Cancel aborts here; any other dialog result goes on to copy from the selected
            // file.
            if (openFileDialog_DeviceAdjustment.ShowDialog() == DialogResult.Cancel)
                return;

            using (CopyFromFile copyFromFile = new CopyFromFile(this.openFileDialog_DeviceAdjustment.FileName, this.device))
            {
                // Errors raised while the copy dialog runs are reported through the service's
                // ShowException and do not reach the caller. The locked check above still throws.
                try
                {
                    copyFromFile.ShowDialog();
                }
                catch (Exception ex)
                {
                    ((IService)(BService.Instance as IRegisterService)).ShowException(ex, this);
                }
            }

        }

		/// <summary>
		/// All five conditions must hold: online, restartable, inactive, unlocked, and
		/// GlobalUserLevel not 0.
		/// </summary>
		public bool RestartDeviceAllowed
		{
			get
			{
                return device.Online && device.CanRestartDevice && !device.DeviceActive
                    && !device.ParaSetLocked && BService.Instance.GlobalUserLevel != 0;
			}
		}

		public void RestartDevice()
		{

            IWaitMessage wait = null;
            try
            {
                // Uses the same IncompatibleDevice error as the other actions, even when the
                // device is only offline or active.
                if (!RestartDeviceAllowed)
                    throw new AException(AParaDevice.Errors.IncompatibleDevice, device);

                if (MessageBox.Show(Resource1.ReallyWantToRestart, GeneralRessources.Text.Caption_Question, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;

                wait = ((IService)(Abstracts.BService.Instance as IRegisterService)).WaitMessage;
                wait.ShowMessage(Resource1.Wait_RestartingDevice);
                // Exceptions from the restart command and from taking the com manager offline are
                // discarded, so the sequence always reaches the pause and the reconnect.
                try
                {
                    device.RestartDevice();
                }
                catch
                {
                }
                //cu ausschalten
                try
                {
                    device.SearchBackward(typeof(IComManager)).Online = false;
                }
                catch
                {
                }
                // Waits with 6000 passed to Sleep before reconnecting. The reconnect below has no
                // try/catch, so its failure propagates, and the finally block still closes the
                // wait message.
                BService.Instance.Sleep(6000);
                device.SearchBackward(typeof(IComManager)).Online = true;
            }
            finally
            {
                if (wait != null)
                {
                    wait.Close();
                    wait = null;
                }
            }
        }

        /// <summary>
        /// Both dialogs get the same extension and filter, so files saved here match the open
        /// dialog's default filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog_DeviceAdjustment = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog_DeviceAdjustment = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // saveFileDialog_DeviceAdjustment
            // 
            this.saveFileDialog_DeviceAdjustment.DefaultExt = "dmdvadj";
            this.saveFileDialog_DeviceAdjustment.Filter = "Geräteeinstellungen|*.dmdvadj|Alle Dateien|*.*";
            this.saveFileDialog_DeviceAdjustment.SupportMultiDottedExtensions = true;
            this.saveFileDialog_DeviceAdjustment.Title = "Geräteeinstellung speichern";
            // 
            // openFileDialog_DeviceAdjustment
            // 
            this.openFileDialog_DeviceAdjustment.DefaultExt = "dmdvadj";
            this.openFileDialog_DeviceAdjustment.Filter = "Geräteeinstellungen|*.dmdvadj|Alle Dateien|*.*";
            this.openFileDialog_DeviceAdjustment.SupportMultiDottedExtensions = true;
            this.openFileDialog_DeviceAdjustment.Title = "Geräteeinstellung wählen";
            // 
            // ParaDeviceActions
            // 
            this.Name = "ParaDeviceActions";
            this.Size = new System.Drawing.Size(365, 307);
            this.ResumeLayout(false);
        }

    }
}
