using System.IO;
using System.Windows.Forms;
using Vendor.DriveServiceTool.Abstracts;
using Vendor.DriveServiceTool.Interfaces;

namespace Vendor.DriveServiceTool.DataSet
{
	/// <summary>
	/// Liest eine von SaveToFile geschriebene Datei und kopiert ihre Werte in das Gerät; eine
	/// Datei eines anderen Geräts löst AException aus
	/// </summary>
	public class CopyFromFile : Form
	{
        private IParaDevice device;
        private string strFile;

        public CopyFromFile(string file, IParaDevice device)
        {
            this.device = device;
            this.strFile = file;
            this.Text = "Geräteeinstellung laden";
        }

        /// <summary>
        /// Zeigt den Dialog während der Arbeit und schließt ihn; Fehler gehen an den Aufrufer
        /// </summary>
        public new DialogResult ShowDialog()
        {
            this.Show();
            try
            {
                string[] lines = File.ReadAllLines(strFile);
                if (lines.Length == 0 || lines[0] != SaveToFile.DeviceKey + device)
                    throw new AException(AParaDevice.Errors.IncompatibleDevice, device);
                for (int i = 1; i < lines.Length; i++)
                {
                    int iPos = lines[i].IndexOf('=');
                    device.ParaSet[lines[i].Substring(0, iPos)] = lines[i].Substring(iPos + 1);
                }
            }
            finally
            {
                this.Close();
            }
            return DialogResult.OK;
        }
	}
}
