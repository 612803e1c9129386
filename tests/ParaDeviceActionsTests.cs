/*
 * Tests ParaDeviceActions and the settings dialogs against StandInDevice. The newest DriveService
 * becomes BService.Instance, and parallel runs are off because the tests share that instance and
 * Application.OpenForms. WatchedDevice records which wait windows are open while Save runs. The
 * load test drives modal dialogs with a WinForms timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stubs;
using Vendor.DriveServiceTool;
using Vendor.DriveServiceTool.Abstracts;
using Vendor.DriveServiceTool.DataSet;
using Vendor.DriveServiceTool.Tools;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ParaDeviceActionsTests
{
    private class WatchedDevice : StandInDevice
    {
        /// <summary>
        /// Texts of the WaitMessage windows open at the moment Save was called, joined with "|".
        /// </summary>
        public string strWaitText;

        public WatchedDevice() : base("Antrieb.Achse.1", "geheim") { }

        public override void Save()
        {
            // Controls[0] is the message label, the only control a WaitMessage adds.
            strWaitText = string.Join("|", Application.OpenForms.OfType<WaitMessage>().Select(f => f.Controls[0].Text));
            base.Save();
        }
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so each test's service replaces the previous
    /// BService.Instance.
    /// </summary>
    private readonly DriveService service = new DriveService();

    [Fact]
    public void LockedDeviceRefusesEveryActionBeforeAnyDialog()
    {
        service.GlobalUserLevel = 1;
        ParaDeviceActions actions = new ParaDeviceActions(new StandInDevice("Antrieb.1", "geheim") { ParaSetLocked = true, ParaSetProtected = true });
        // All five actions must throw IncompatibleDevice. Nothing here closes dialogs, so an
        // action that opened one first would block the test.
        Action[] aryAction = { actions.SaveSettingInsideDevice, actions.ResetDeviceSetting, actions.SaveSettingToFile, actions.LoadSettingFromFile, actions.RestartDevice };
        foreach (Action action in aryAction)
            Assert.Equal(AParaDevice.Errors.IncompatibleDevice, Assert.Throws<AException>(action).Error);
    }

    [Fact]
    public void SaveInsideDeviceShowsTheWaitMessageAndSaves()
    {
        WatchedDevice device = new WatchedDevice();
        device.ParaSet["Drehzahl"] = "1800";
        new ParaDeviceActions(device).SaveSettingInsideDevice();
        Assert.Contains("gespeichert", device.strWaitText);
        Assert.Equal("1800", device.StoredParaSet["Drehzahl"]);
        // The wait window must be closed again once the action returns.
        Assert.Empty(Application.OpenForms.OfType<WaitMessage>());
    }

    [Fact]
    public void RestartIsAllowedOnlyWhenEveryConditionHolds()
    {
        StandInDevice device = new StandInDevice("Antrieb.1", "geheim");
        ParaDeviceActions actions = new ParaDeviceActions(device);
        // Level 1 allows a restart and level 0 refuses it, while the device flags keep their
        // defaults: Online and CanRestartDevice true, DeviceActive and ParaSetLocked false.
        service.GlobalUserLevel = 1;
        Assert.True(actions.RestartDeviceAllowed);
        service.GlobalUserLevel = 0;
        Assert.False(actions.RestartDeviceAllowed);
        service.GlobalUserLevel = 1;
        // Each lambda flips exactly one condition on a fresh device, so a failure shows which
        // condition goes unchecked.
        Action<StandInDevice>[] aryBreak = { d => d.Online = false, d => d.CanRestartDevice = false, d => d.DeviceActive = true, d => d.ParaSetLocked = true };
        foreach (Action<StandInDevice> breakCondition in aryBreak)
        {
            StandInDevice other = new StandInDevice("Antrieb.1", "geheim");
            breakCondition(other);
            Assert.False(new ParaDeviceActions(other).RestartDeviceAllowed);
        }
    }

    [Fact]
    public void SettingsFileCarriesValuesToTheSameDeviceOnly()
    {
        // A unique temporary name keeps test runs from sharing a file.
        string strFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dmdvadj");
        StandInDevice source = new StandInDevice("Antrieb.1", "geheim");
        source.ParaSet["Rampe"] = "350";
        new SaveToFile(source, strFile).ShowDialog();
        StandInDevice target = new StandInDevice("Antrieb.1", "geheim");
        new CopyFromFile(strFile, target).ShowDialog();
        Assert.Equal("350", target.ParaSet["Rampe"]);
        StandInDevice other = new StandInDevice("Antrieb.2", "geheim");
        // The first line names Antrieb.1, so loading into Antrieb.2 throws before any value is
        // copied, and Rampe keeps its default of 200.
        Assert.Throws<AException>(() => new CopyFromFile(strFile, other).ShowDialog());
        Assert.Equal("200", other.ParaSet["Rampe"]);
        File.Delete(strFile);
    }

    [Fact]
    public void LoadFromFileProposesTheSavedFileAndDisposesThePrompt()
    {
        // A unique device name gives a unique file in the real settings folder. ParaSetProtected
        // makes the password prompt appear.
        StandInDevice device = new StandInDevice("Antrieb." + Guid.NewGuid().ToString("N"), "geheim") { ParaSetProtected = true };
        // This is the device name with dots turned into underscores, in the folder the service
        // provides.
        string strFile = Path.Combine(service.DirDocuments_DeviceSettings, device.ToString().Replace('.', '_') + ".dmdvadj");
        device.ParaSet["Rampe"] = "350";
        new SaveToFile(device, strFile).ShowDialog();
        // Changing the value means the final assert can only pass if the value came back from the
        // file.
        device.ParaSet["Rampe"] = "0";
        DataSetPasswordPrompt prompt = null;
        bool bAccepted = false;
        // This Timer ticks through the message loop that modal dialogs run, so it can act while
        // LoadSettingFromFile is blocking.
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                if (form is DataSetPasswordPrompt)
                {
                    prompt = (DataSetPasswordPrompt)form;
                    // Single() relies on the prompt having exactly one text box and one button.
                    prompt.Controls.OfType<TextBox>().Single().Text = "geheim";
                    prompt.Controls.OfType<Button>().Single().PerformClick();
                }
                else if (!bAccepted && form.AcceptButton != null)
                {
                    bAccepted = true;
                    form.AcceptButton.PerformClick();
                }
                else
                    form.Close();
        };
        timer.Start();
        new ParaDeviceActions(device).LoadSettingFromFile();
        timer.Dispose();
        File.Delete(strFile);
        Assert.Equal("350", device.ParaSet["Rampe"]);
        // The prompt must be disposed, not merely hidden.
        Assert.True(prompt.IsDisposed);
    }

    [Fact]
    public void PasswordPromptGivesOkOnlyForTheDevicePassword()
    {
        using (DataSetPasswordPrompt prompt = new DataSetPasswordPrompt(new StandInDevice("Antrieb.1", "geheim")))
        {
            // The prompt is shown first, because PerformClick does nothing on a button that cannot
            // be selected.
            prompt.Show();
            TextBox password = prompt.Controls.OfType<TextBox>().Single();
            Button ok = prompt.Controls.OfType<Button>().Single();
            password.Text = "falsch";
            ok.PerformClick();
            Assert.NotEqual(DialogResult.OK, prompt.DialogResult);
            password.Text = "geheim";
            ok.PerformClick();
            Assert.Equal(DialogResult.OK, prompt.DialogResult);
        }
    }
}
