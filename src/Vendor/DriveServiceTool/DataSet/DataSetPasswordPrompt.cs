/*
 * Dialog that asks for the parameter-set password. OK checks the text with the device's
 * CheckParaSetPassword, and only a match sets DialogResult to OK, which closes a modal dialog. A
 * wrong entry keeps the form open and shows a status text. Enter runs the same check, because the
 * button is the AcceptButton.
 */
using System;
using System.Windows.Forms;
using Vendor.DriveServiceTool.Interfaces;

namespace Vendor.DriveServiceTool.DataSet
{
	/// <summary>
	/// Fragt das Passwort des Parametersatzes ab; OK nur, wenn das Gerät es annimmt
	/// </summary>
	public class DataSetPasswordPrompt : Form
	{
        private TextBox textBox_Password;
        private Label label_Status;
        private IParaDevice device;

        public DataSetPasswordPrompt(IParaDevice device)
        {
            this.device = device;
            this.textBox_Password = new TextBox();
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Dock = DockStyle.Top;
            this.label_Status = new Label();
            this.label_Status.Dock = DockStyle.Fill;
            Button button_OK = new Button();
            button_OK.Text = "OK";
            button_OK.Dock = DockStyle.Bottom;
            button_OK.Click += new EventHandler(this.button_OK_Click);
            // Add order sets docking: the button, added last, docks first at the bottom, then the
            // text box docks at the top, and the label fills what is left.
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(button_OK);
            this.AcceptButton = button_OK;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(260, 80);
            this.Text = "Passwort des Parametersatzes";
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // On failure DialogResult stays unset, so the user can try again. The prompt test
            // asserts exactly this after a wrong entry.
            if (device.CheckParaSetPassword(this.textBox_Password.Text))
                this.DialogResult = DialogResult.OK;
            else
                this.label_Status.Text = "Falsches Passwort";
        }
	}
}
