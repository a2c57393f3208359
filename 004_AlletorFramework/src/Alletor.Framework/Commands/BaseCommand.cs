/*
 * Base for menu commands: holds a settable enabled flag and an Execute that succeeds doing nothing
 * until overridden.
 */
namespace Alletor.Framework.Commands
{
    public class BaseCommand : ICommand
    {
        public BaseCommand()
        {
        }

        protected bool enabled = true;
        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public virtual bool Execute()
        {
            return true;
        }
    }
}
