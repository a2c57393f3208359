/*
 * Contract for a switchable action whose execution reports success or failure.
 */
namespace Alletor.Framework.Commands
{
    public interface ICommand
    {
        bool Enabled
        {
            get;
            set;
        }

        bool Execute();
    }
}
