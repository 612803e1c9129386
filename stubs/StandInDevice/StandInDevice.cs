// Stand-in for a drive device of the device-parameter tool, which is a host and is not rebuilt:
// a parameter set of a few named values with defaults, a stored copy inside the device, a
// password and settable states, under a stand-in communication manager. It lets
// ParaDeviceActions run without a device.
using System;
using System.Collections.Generic;
using Vendor.DriveServiceTool.Abstracts;
using Vendor.DriveServiceTool.Interfaces;

namespace Stubs
{
	/// <summary>
	/// Kommunikationsmanager oberhalb des Geräts
	/// </summary>
	public class StandInComManager : IComManager
	{
        public bool Online { get; set; } = true;
	}

	/// <summary>
	/// Gerät mit Parametersatz, Kopie im Gerät und Passwort
	/// </summary>
	public class StandInDevice : AParaDevice, IParaDevice
	{
        private static readonly Dictionary<string, string> dictDefaults = new Dictionary<string, string>
        {
            { "Drehzahl", "1500" }, { "Rampe", "200" }, { "Strom", "12" },
        };
        private string strName;
        private string strPassword;
        private Dictionary<string, string> dictParaSet = new Dictionary<string, string>(dictDefaults);
        private Dictionary<string, string> dictStored = new Dictionary<string, string>(dictDefaults);

        public StandInDevice(string name, string password)
        {
            this.strName = name;
            this.strPassword = password;
        }

        public StandInComManager ComManager { get; } = new StandInComManager();
        public bool ParaSetLocked { get; set; }
        public bool ParaSetProtected { get; set; }
        public bool DeviceActive { get; set; }
        public bool Online { get; set; } = true;
        public bool CanRestartDevice { get; set; } = true;

        public IDictionary<string, string> ParaSet
        {
            get { return dictParaSet; }
        }

        /// <summary>
        /// Die von Save() im Gerät gespeicherte Kopie
        /// </summary>
        public IDictionary<string, string> StoredParaSet
        {
            get { return dictStored; }
        }

        public bool IsParaSetProtected()
        {
            return ParaSetProtected;
        }

        public bool CheckParaSetPassword(string password)
        {
            return password == strPassword;
        }

        public virtual void Save()
        {
            dictStored = new Dictionary<string, string>(dictParaSet);
        }

        public void Reset()
        {
            dictParaSet = new Dictionary<string, string>(dictDefaults);
            dictStored = new Dictionary<string, string>(dictDefaults);
        }

        /// <summary>
        /// Neustart: das Gerät lädt seine gespeicherte Kopie
        /// </summary>
        public void RestartDevice()
        {
            dictParaSet = new Dictionary<string, string>(dictStored);
        }

        public IComManager SearchBackward(Type type)
        {
            return type.IsInstanceOfType(ComManager) ? ComManager : null;
        }

        public override string ToString()
        {
            return strName;
        }
	}
}
