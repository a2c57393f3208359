/*
 * Lets the designer give any control a LocalisationId and keeps the Ids in one static table that
 * every extender instance shares. LocalisationProvider reads the table through
 * LookupLocalisationId and, when an Id is set, localises that Id instead of the control's Text.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alletor.Framework.ControlExtenders
{
    /// <summary>
    /// Gives controls an explicit localisation Id, used instead of the Id held in their Text.
    /// </summary>
    [ProvideProperty("LocalisationId", typeof(Control))]
    public class StaticControlExtender : Component, IExtenderProvider
    {
        /// <summary>
        /// Keyed weakly, so an entry goes away with its control and the table does not keep
        /// disposed forms alive.
        /// </summary>
        private static readonly ConditionalWeakTable<Control, string> localisationIds = new ConditionalWeakTable<Control, string>();

        public StaticControlExtender(IContainer container)
        {
            container.Add(this);
        }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        [DefaultValue("")]
        public string GetLocalisationId(Control control)
        {
            return LookupLocalisationId(control);
        }

        public void SetLocalisationId(Control control, string id)
        {
            // Add throws on a key already present, so the old entry is removed first; a null or
            // empty Id only clears it.
            localisationIds.Remove(control);
            if (!string.IsNullOrEmpty(id))
                localisationIds.Add(control, id);
        }

        internal static string LookupLocalisationId(Control control)
        {
            string id;
            return localisationIds.TryGetValue(control, out id) ? id : string.Empty;
        }
    }
}
