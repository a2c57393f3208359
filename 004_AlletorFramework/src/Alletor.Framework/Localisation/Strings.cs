/*
 * Holds the framework's fixed texts as const strings, which the compiler copies into every
 * assembly that uses them, so changing one means rebuilding those assemblies. Several are
 * composite format strings for string.Format.
 */
namespace Alletor.Framework.Localisation
{
    /// <summary>
    /// The framework's own string table.
    /// </summary>
    public static class Strings
    {
        public const string IdOpen = "Open";
        public const string IdFileNotSupported = "The file {0} is not a supported configuration file.";
        public const string IdFileOpenFailure = "File Open Failure";
        public const string IdUntitled = "Untitled";
        public const string IdRemoveFromMRU = "The file {0} cannot be found. Remove it from the recent file list?";
        public const string IdFileNotFound = "File Not Found";
        public const string IdFileSaveAs = "Save As";
        public const string IdSaveFileCopy = "Save Copy As";
        public const string IdAskToSave = "Save changes to {0}?";
        public const string IdSaveChanges = "Save Changes";
        public const string IdFieldRequired = "{0} is required.";

        // File menu and numeric field validation
        public const string IdNew = "New";
        public const string IdSave = "Save";
        public const string IdExit = "Exit";
        public const string IdFieldNotNumeric = "{0} must be a number.";
        /// <summary>
        /// The first argument fills {0} and the second fills {1}; passing only one makes
        /// string.Format throw a FormatException.
        /// </summary>
        public const string IdFieldInvalidValue = "{0} is not a valid value for {1}.";
    }
}
