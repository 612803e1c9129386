using System;
using Vendor.DriveServiceTool.Interfaces;

namespace Vendor.DriveServiceTool.Abstracts
{
	/// <summary>
	/// Basis der Geräte mit Parametersatz
	/// </summary>
	public abstract class AParaDevice
	{
        public enum Errors
        {
            IncompatibleDevice,
        }
	}

	/// <summary>
	/// Fehler einer Aktion mit einem Gerät
	/// </summary>
	public class AException : Exception
	{
        private AParaDevice.Errors error;

        public AException(AParaDevice.Errors error, IParaDevice device)
            : base("Aktion mit Gerät " + device + " nicht möglich: " + error)
        {
            this.error = error;
        }

        public AParaDevice.Errors Error
        {
            get { return error; }
        }
	}

	/// <summary>
	/// Hilfsfunktionen
	/// </summary>
	public static class Tools
	{
        public static string Replace(string text, char oldChar, char newChar)
        {
            return text.Replace(oldChar, newChar);
        }
	}
}
