/*
 * Texts of ParaDeviceActions. The save test finds the wording of Wait_SavingDeviceData in the open
 * WaitMessage while Save runs. Names starting with Wait_ are progress texts, and ReallyWantTo
 * names are questions.
 */
namespace Vendor.DriveServiceTool.Tools
{
	/// <summary>
	/// Texte von ParaDeviceActions
	/// </summary>
	internal static class Resource1
	{
        internal const string Wait_SavingDeviceData = "Gerätedaten werden gespeichert...";
        internal const string ReallyWantToReset = "Wollen Sie die Geräteeinstellung wirklich zurücksetzen?";
        internal const string Wait_ResettingDevice = "Gerät wird zurückgesetzt...";
        internal const string NoLoadOfSettingWhileActive = "Einstellungen können nicht geladen werden, solange das Gerät aktiv ist.";
        internal const string ReallyWantToRestart = "Wollen Sie das Gerät wirklich neu starten?";
        internal const string Wait_RestartingDevice = "Gerät wird neu gestartet...";
	}
}
