namespace AM.Gui.Commands
{
    public class ViewIOChannels : Alletor.Framework.Commands.BaseCommand
    {
        public override bool Execute()
        {
            new AM.Gui.Dialogs.ProcessingDialog().ShowDialog();
            return true;
        }
    }
}
