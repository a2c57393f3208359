using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Alletor.Framework.ControlExtenders;

namespace Alletor.Framework.Localisation
{
    /// <summary>
    /// Replaces the string Ids held by controls with the strings of the program's string table.
    /// </summary>
    public class LocalisationProvider
    {
        private const BindingFlags STATIC_MEMBER = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private const string COMMAND_TEXT = "CommandText";

        private object strings;

        /// <param name="strings">An instance of the program's string table: a class with static string
        /// properties named after the Ids and/or a static ResourceManager property.</param>
        public LocalisationProvider(object strings)
        {
            this.strings = strings;
        }

        /// <summary>
        /// Returns the string of the table for the Id, or the Id itself when the table does not know it.
        /// </summary>
        public string GetString(string id)
        {
            if (string.IsNullOrEmpty(id))
                return id;

            string value = null;
            PropertyInfo property = strings.GetType().GetProperty(id, STATIC_MEMBER);

            if (property != null && property.PropertyType == typeof(string))
            {
                value = (string)property.GetValue(null, null);
            }
            else
            {
                PropertyInfo resourceManager = strings.GetType().GetProperty("ResourceManager", STATIC_MEMBER);
                if (resourceManager != null)
                    value = ((ResourceManager)resourceManager.GetValue(null, null)).GetString(id);
            }

            return value ?? id;
        }

        /// <summary>
        /// Localises the control, its menu items and its child controls.
        /// </summary>
        public void Localise(object control)
        {
            IControlLocaliser localiser = control as IControlLocaliser;
            if (localiser != null)
            {
                localiser.Localise(this, control);
                return;
            }

            Control ctrl = control as Control;
            if (ctrl == null)
                return;

            string id = StaticControlExtender.LookupLocalisationId(ctrl);
            string text = GetString(string.IsNullOrEmpty(id) ? ctrl.Text : id);
            if (text != ctrl.Text)
                ctrl.Text = text;

            PropertyInfo commandText = ctrl.GetType().GetProperty(COMMAND_TEXT, typeof(string));
            if (commandText != null && commandText.CanRead && commandText.CanWrite)
            {
                string value = (string)commandText.GetValue(ctrl, null);
                text = GetString(value);
                if (text != value)
                    commandText.SetValue(ctrl, text, null);
            }

            ToolStrip toolStrip = ctrl as ToolStrip;
            if (toolStrip != null)
                Localise(toolStrip.Items);

            for (int i = 0; i < ctrl.Controls.Count; i++)
                Localise(ctrl.Controls[i]);
        }

        private void Localise(ToolStripItemCollection items)
        {
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Text = GetString(items[i].Text);

                ToolStripDropDownItem dropDownItem = items[i] as ToolStripDropDownItem;
                if (dropDownItem != null)
                    Localise(dropDownItem.DropDownItems);
            }
        }
    }
}
