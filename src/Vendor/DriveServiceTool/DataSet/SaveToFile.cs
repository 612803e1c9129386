using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Vendor.DriveServiceTool.Interfaces;

namespace Vendor.DriveServiceTool.DataSet
{
	/// <summary>
	/// Schreibt den Parametersatz des Geräts in eine Datei (.dmdvadj): die erste Zeile nennt das
	/// Gerät, jede weitere ist Name=Wert
	/// </summary>
	public class SaveToFile : Form
	{
        internal const string DeviceKey = "Gerät=";
        private IParaDevice device;
        private string strFile;

        public SaveToFile(IParaDevice device, string file)
        {
            this.device = device;
            this.strFile = file;
            this.Text = "Geräteeinstellung speichern";
        }

        /// <summary>
        /// Zeigt den Dialog während der Arbeit und schließt ihn; Fehler gehen an den Aufrufer
        /// </summary>
        public new DialogResult ShowDialog()
        {
            this.Show();
            try
            {
                using (StreamWriter writer = new StreamWriter(strFile))
                {
                    writer.WriteLine(DeviceKey + device);
                    foreach (KeyValuePair<string, string> para in device.ParaSet)
                        writer.WriteLine(para.Key + "=" + para.Value);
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
