/*
 * Command-line sample with three modes. "request" turns each remaining argument into an AMF
 * parameter (an integer if it parses, otherwise a string), joins them and prints the request
 * payload as space-separated hex. "response" parses a file as an AMF response and prints its
 * target, its result string and a recursive tree of its data. "device" opens a window over a
 * StandInDevice whose buttons run ParaDeviceActions and then refresh the shown parameter sets. Any
 * other argument pattern prints usage and returns exit code 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stubs;
using Tools;
using Vendor.DriveServiceTool;
using Vendor.DriveServiceTool.Tools;

/// <summary>
/// Beispiel: request TARGET ARG... | response FILE | device
/// </summary>
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        // A target alone is enough: with exactly two arguments the parameter stream stays empty
        // and the count passed on is 0.
        if (args.Length >= 2 && args[0] == "request")
        {
            MemoryStream ms = new MemoryStream();
            foreach (string strArg in args.Skip(2))
            {
                int iValue;
                // Parsing decides the kind, so "42" is sent as an integer while "abc" is sent as a
                // string. "3000000000" also goes as a string, because it is outside int range and
                // TryParse fails.
                byte[] bAry = int.TryParse(strArg, out iValue) ? new AmfParameter(iValue).BytesContent : new AmfParameter(strArg).BytesContent;
                ms.Write(bAry, 0, bAry.Length);
            }
            // The count args.Length - 2 matches the number of parameters written above.
            // BitConverter separates bytes with dashes, such as "00-03-...", and Replace turns
            // that into "00 03 ...".
            Console.WriteLine(BitConverter.ToString(new AmfRequest(args[1], args.Length - 2, ms.ToArray()).Payload).Replace('-', ' '));
        }
        else if (args.Length == 2 && args[0] == "response")
        {
            AmfResponse response = new AmfResponse(File.ReadAllBytes(args[1]));
            Console.WriteLine("Target: " + response.Target);
            Console.WriteLine("ResultStr: " + response.ResultStr);
            // The root starts with no indent, and each nesting level adds two spaces.
            Print(response.AmfData, "");
        }
        else if (args.Length == 1 && args[0] == "device")
            ShowDevice();
        else
        {
            Console.Error.WriteLine("usage: Example.exe request TARGET ARG... | response FILE | device");
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Prints a parsed AMF value recursively: objects walk the parallel AlName and AlValue lists,
    /// and arrays print indexed items. The caller has already written the label without a newline,
    /// so each value completes that line.
    /// </summary>
    private static void Print(object oValue, string strIndent)
    {
        if (oValue is AmfDataObject)
        {
            AmfDataObject obj = (AmfDataObject)oValue;
            Console.WriteLine("object");
            for (int i = 0; i < obj.AlName.Count; i++)
            {
                Console.Write(strIndent + "  " + obj.AlName[i] + ": ");
                Print(obj.AlValue[i], strIndent + "  ");
            }
        }
        else if (oValue is AmfDataArray)
        {
            AmfDataArray array = (AmfDataArray)oValue;
            Console.WriteLine("array");
            for (int i = 0; i < array.AlList.Count; i++)
            {
                Console.Write(strIndent + "  [" + i + "] ");
                Print(array.AlList[i], strIndent + "  ");
            }
        }
        else
            Console.WriteLine(oValue is byte[] ? BitConverter.ToString((byte[])oValue) : oValue ?? "null");
    }

    private static void ShowDevice()
    {
        DriveService service = new DriveService();
        // The tests treat level 1 as enough for RestartDeviceAllowed. With level 0 the restart
        // button would stay disabled.
        service.GlobalUserLevel = 1;
        StandInDevice device = new StandInDevice("Antrieb.Achse.1", "geheim");
        // Giving Drehzahl a value other than its default of 1500 makes the shown parameter set
        // differ from the stored copy until it is saved.
        device.ParaSet["Drehzahl"] = "1800";
        ParaDeviceActions actions = new ParaDeviceActions(device);
        actions.Dock = DockStyle.Fill;
        Form form = new Form();
        form.Text = "Gerät " + device;
        form.ClientSize = new System.Drawing.Size(640, 200);
        Label label = new Label();
        label.Dock = DockStyle.Fill;
        FlowLayoutPanel panel = new FlowLayoutPanel();
        panel.Dock = DockStyle.Top;
        // WinForms docks later-added controls first, so the button panel claims the top edge
        // before the filling controls are laid out.
        form.Controls.Add(label);
        form.Controls.Add(actions);
        form.Controls.Add(panel);
        // The refresh lambda captures this variable before it is assigned. Its first call at the
        // end of the method runs after the restart button exists, and clicks only arrive once
        // Application.Run starts.
        Button restart = null;
        Action refresh = () =>
        {
            label.Text = "Parametersatz: " + Join(device.ParaSet) + "\nIm Gerät: " + Join(device.StoredParaSet);
            restart.Enabled = actions.RestartDeviceAllowed;
        };
        Func<string, Action, Button> add = (strText, action) =>
        {
            Button button = new Button();
            button.Text = strText;
            button.AutoSize = true;
            // Every click ends with refresh, whether the action failed or not, so the label and
            // the restart button match the device afterwards. An exception becomes a message box
            // instead of ending the program.
            button.Click += (sender, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    service.ShowException(ex, form);
                }
                refresh();
            };
            panel.Controls.Add(button);
            return button;
        };
        add("Im Gerät speichern", actions.SaveSettingInsideDevice);
        add("Zurücksetzen", actions.ResetDeviceSetting);
        add("In Datei speichern", actions.SaveSettingToFile);
        add("Aus Datei laden", actions.LoadSettingFromFile);
        // Only the restart button is kept, because refresh sets its Enabled from
        // RestartDeviceAllowed.
        restart = add("Neu starten", actions.RestartDevice);
        refresh();
        Application.Run(form);
    }

    /// <summary>
    /// Formats a set as "Drehzahl=1800, Rampe=200, Strom=12", in the dictionary's enumeration
    /// order.
    /// </summary>
    private static string Join(IDictionary<string, string> dictParaSet)
    {
        return string.Join(", ", dictParaSet.Select(p => p.Key + "=" + p.Value));
    }
}
