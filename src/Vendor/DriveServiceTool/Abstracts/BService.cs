namespace Vendor.DriveServiceTool.Abstracts
{
	/// <summary>
	/// Basis des Dienstes; der zuletzt erzeugte Dienst ist Instance
	/// </summary>
	public abstract class BService
	{
        private static BService instance;

        public static BService Instance
        {
            get { return instance; }
        }

        protected BService()
        {
            instance = this;
        }

        public abstract int GlobalUserLevel { get; set; }

        public abstract void Sleep(int milliseconds);
	}
}
