/*
 * Signature for handlers told that a BaseConfigDocument has been opened.
 */
namespace Alletor.Framework.Config
{
    public delegate void DocumentOpenedHandler(object sender, BaseConfigDocument document);
}
