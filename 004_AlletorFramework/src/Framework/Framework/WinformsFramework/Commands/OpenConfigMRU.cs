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
                WinformsApplication.DocumentManager.OpenConfigDocument(MRU);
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
