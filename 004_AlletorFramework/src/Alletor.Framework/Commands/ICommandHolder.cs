/*
 * Contract for an object that exposes a replaceable ICommand.
 */
namespace Alletor.Framework.Commands
{
    interface ICommandHolder
    {
        ICommand Command
        {
            get;
            set;
        }
    }
}
