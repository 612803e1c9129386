/*
 * Message-box captions; ShowException titles its error boxes with Caption_Note.
 */
namespace Vendor.DriveServiceTool.GeneralRessources
{
	/// <summary>
	/// Allgemeine Texte
	/// </summary>
	public static class Text
	{
        public const string Caption_Question = "Frage";
        public const string Caption_Note = "Hinweis";
	}
}
