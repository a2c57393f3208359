namespace AM.Gui.Commands
{
    public class ViewIOChannels : Alletor.Framework.Commands.BaseCommand
    {
        /// <summary>
        /// Blocks until the modal dialog closes, then always reports success.
        /// </summary>
        public override bool Execute()
        {
            using (AM.Gui.Dialogs.ProcessingDialog dialog = new AM.Gui.Dialogs.ProcessingDialog())
            {
                dialog.ShowDialog();
            }
            return true;
        }
    }
}
