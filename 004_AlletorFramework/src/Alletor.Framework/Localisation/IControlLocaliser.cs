/*
 * Contract for objects that apply a LocalisationProvider's resources to a control.
 */
using System.Windows.Forms;

namespace Alletor.Framework.Localisation
{
    interface IControlLocaliser
    {
        void Localise(LocalisationProvider provider, object control);
    }
}
