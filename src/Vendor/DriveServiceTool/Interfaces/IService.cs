using System;
using System.Windows.Forms;

namespace Vendor.DriveServiceTool.Interfaces
{
	/// <summary>
	/// Dienste des Werkzeugs
	/// </summary>
	public interface IService
	{
        IWaitMessage WaitMessage { get; }
        IDirectories Directories { get; }
        void ShowException(Exception ex, Control owner);
	}

	/// <summary>
	/// Registrierter Dienst
	/// </summary>
	public interface IRegisterService
	{
	}

	/// <summary>
	/// Wartemeldung
	/// </summary>
	public interface IWaitMessage
	{
        void ShowMessage(string message);
        void Close();
	}

	/// <summary>
	/// Verzeichnisse des Werkzeugs
	/// </summary>
	public interface IDirectories
	{
        string DirDocuments_DeviceSettings { get; }
	}
}
