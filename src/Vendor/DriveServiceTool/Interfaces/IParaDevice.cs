using System;
using System.Collections.Generic;

namespace Vendor.DriveServiceTool.Interfaces
{
	/// <summary>
	/// Gerät mit Parametersatz; ToString() nennt das Gerät
	/// </summary>
	public interface IParaDevice
	{
        bool ParaSetLocked { get; }
        bool IsParaSetProtected();
        /// <summary>
        /// Prüft das Passwort des Parametersatzes
        /// </summary>
        bool CheckParaSetPassword(string password);
        /// <summary>
        /// Parametersatz: Name und Wert
        /// </summary>
        IDictionary<string, string> ParaSet { get; }
        void Save();
        void Reset();
        bool DeviceActive { get; }
        bool Online { get; }
        bool CanRestartDevice { get; }
        void RestartDevice();
        /// <summary>
        /// Sucht oberhalb des Geräts den Knoten dieses Typs
        /// </summary>
        IComManager SearchBackward(Type type);
	}

	/// <summary>
	/// Kommunikationsmanager oberhalb der Geräte
	/// </summary>
	public interface IComManager
	{
        bool Online { get; set; }
	}
}
