/*
 * Command that closes the application's frame window and always reports success.
 */
namespace Alletor.Framework.Commands
{
    public class CloseWindow : BaseCommand
    {
        public override bool Execute()
        {
            WinformsApplication.FrameWindow.Close();
            return true;
        }
    }
}
