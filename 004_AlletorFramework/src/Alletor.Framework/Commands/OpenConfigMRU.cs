/*
 * Command bound to one recent-file entry. When the file exists it opens that path, and it reports
 * an unsupported file in a message box. When the file is gone it offers to drop the entry from the
 * recent list. Execute returns true in every case, whether or not anything opened.
 */
using System.IO;
using System.Windows.Forms;
using Alletor.Framework.Localisation;

namespace Alletor.Framework.Commands
{
    public class OpenConfigMRU : BaseCommand
    {
        private string MRU = string.Empty;

        public OpenConfigMRU(string MRU)
        {
            this.MRU = MRU;
        }

        public override bool Execute()
        {
            if (File.Exists(MRU))
            {
                try
                {
                    // XmlSerializer reports unreadable config XML as InvalidOperationException;
                    // any other failure propagates to the caller.
                    WinformsApplication.DocumentManager.OpenConfigDocument(MRU);
                }
                catch (System.InvalidOperationException)
                {
                    WinformsApplication.SystemMessageBox.Show(string.Format(Strings.IdFileNotSupported, Path.GetFileName(MRU)),
                        Strings.IdFileOpenFailure,
                        MessageBoxButtons.OK);
                }
            }
            else
            {
                DialogResult result = WinformsApplication.SystemMessageBox.Show(string.Format(Strings.IdRemoveFromMRU, Path.GetFileName(MRU)),
                    Strings.IdFileNotFound,
                    MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                    WinformsApplication.DocumentManager.RemoveFromMenuRecentlyUsedList(MRU);
            }

            return true;
        }
    }
}
