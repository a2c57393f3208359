/*
 * Builds the main window, with File, View and Help menus above a content panel that a derived
 * window fills with its config control, and drives its life cycle through the WinformsApplication
 * singletons. OnInitialUpdate runs once before the window is shown and localises the window,
 * builds the File menu and restores the saved bounds. InitialUpdateFrame runs each time a document
 * is shown. The File menu is rebuilt every time it opens, so it follows the recent-file list.
 * Closing asks to save the document, writes the recent-file list, stops the services and saves the
 * window bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Alletor.Framework.Commands;
using Alletor.Framework.Config;
using Alletor.Framework.Controls;
using Alletor.Framework.Localisation;
using Alletor.Framework.Services;

namespace Alletor.Framework.FrameWindow
{
    /// <summary>
    /// The application's main window: a menu strip (File, View, Help) above panelContent, which holds
    /// the <see cref="BaseConfigControl"/> showing the document.
    /// </summary>
    public class BaseFrameWindow : Form
    {
        /// <summary>
        /// Section and value names under the application's profile key where the bounds are kept,
        /// and the longest wait in milliseconds for services to stop on close.
        /// </summary>
        private const string SETTINGS_KEY = "Settings";
        private const string BOUNDS_VALUE = "WindowBounds";
        private const int STOP_SERVICES_TIMEOUT = 5000;

        /// <summary>
        /// Protected so that a derived window can add its BaseConfigControl here, where
        /// ChildConfigControl looks for it.
        /// </summary>
        protected Panel panelContent;
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuFile;
        protected ToolStripMenuItem menuView;
        protected ToolStripMenuItem menuHelp;
        /// <summary>
        /// A derived window can clear this to turn off both the restore in OnInitialUpdate and the
        /// save in OnFormClosing.
        /// </summary>
        protected bool rememberPosition = true;
        private bool initialUpdateDone = false;

        /// <summary>
        /// Menu item that executes its command when clicked
        /// </summary>
        private class CommandMenuItem : ToolStripMenuItem, ICommandHolder
        {
            public CommandMenuItem(ICommand command, string text)
                : base(text)
            {
                Command = command;
            }

            public ICommand Command { get; set; }

            protected override void OnClick(EventArgs e)
            {
                // The base call comes first so that Click handlers run before the command; Command
                // is used without a null check, so it must be set.
                base.OnClick(e);
                Command.Execute();
            }
        }

        public BaseFrameWindow()
        {
            // These texts are string Ids, replaced when OnInitialUpdate localises the menu strip;
            // an Id the table doesn't know stays as it is.
            menuFile = new ToolStripMenuItem("IdFile");
            menuView = new ToolStripMenuItem("IdView");
            menuHelp = new ToolStripMenuItem("IdHelp");
            menuFile.DropDownOpening += new EventHandler(OnFileMenuOpening);

            menuStrip = new MenuStrip();
            // AutoSize is off so that the fixed height of 24 holds.
            menuStrip.AutoSize = false;
            menuStrip.Dock = DockStyle.Top;
            menuStrip.Height = 24;
            menuStrip.Name = "menuStrip";
            menuStrip.Items.AddRange(new ToolStripItem[] { menuFile, menuView, menuHelp });

            panelContent = new Panel();
            panelContent.Dock = DockStyle.Fill;
            panelContent.Name = "panelContent";

            // panelContent first, so that it fills what the menu strip leaves
            Controls.Add(panelContent);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
        }

        /// <summary>
        /// The config control inside panelContent
        /// </summary>
        public BaseConfigControl ChildConfigControl
        {
            get
            {
                // Only direct children of panelContent are searched, and the first match wins.
                // InitialUpdateFrame and OnSave use the result without a null check, so a derived
                // window must add the control before a document is shown.
                foreach (Control control in panelContent.Controls)
                {
                    if (control is BaseConfigControl)
                        return (BaseConfigControl)control;
                }
                return null;
            }
        }

        protected void AddMenuItem(ToolStripMenuItem menu, ICommand command, string text)
        {
            menu.DropDownItems.Add(new CommandMenuItem(command, text));
        }

        /// <summary>
        /// Inserts a top-level menu before the Help menu
        /// </summary>
        protected ToolStripMenuItem InsertMenuItem(string text)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(text);
            // Inserting at Help's current index keeps Help last; menus inserted one after another
            // appear in call order.
            menuStrip.Items.Insert(menuStrip.Items.IndexOf(menuHelp), menu);
            return menu;
        }

        /// <summary>
        /// Shows the document: the first time it runs the child control's OnInitialUpdate
        /// </summary>
        public void InitialUpdateFrame(BaseConfigDocument document)
        {
            // The flag is per window, so the child's OnInitialUpdate runs only for the first
            // document; later documents get only OnUpdate.
            if (!initialUpdateDone)
            {
                initialUpdateDone = true;
                ChildConfigControl.OnInitialUpdate();
            }

            ChildConfigControl.OnUpdate();
            UpdateFrameTitle(document.Title);
        }

        /// <summary>
        /// Called once before the window is shown: localises the window and its menus, builds the File menu
        /// and restores the window's position
        /// </summary>
        public virtual void OnInitialUpdate()
        {
            LocalisationProvider localisationProvider = WinformsApplication.LocalisationProvider;
            // The window's Text is treated as an Id here, before UpdateFrameTitle overwrites it.
            Text = localisationProvider.GetString(Text);
            localisationProvider.Localise(menuStrip);

            BuildFileMenu();

            if (rememberPosition)
            {
                // With no saved value, the empty default splits into one element, so the length
                // check fails and the default start position is kept. A saved value looks like
                // "100,50,800,600", as OnFormClosing writes it with the invariant culture.
                string[] bounds = Profile.ReadString(WinformsApplication.ApplicationName, SETTINGS_KEY, BOUNDS_VALUE, string.Empty).Split(',');
                if (bounds.Length == 4)
                {
                    // Manual is needed, or the form's default start position would override these
                    // Bounds.
                    StartPosition = FormStartPosition.Manual;
                    Bounds = new Rectangle(int.Parse(bounds[0], CultureInfo.InvariantCulture), int.Parse(bounds[1], CultureInfo.InvariantCulture),
                        int.Parse(bounds[2], CultureInfo.InvariantCulture), int.Parse(bounds[3], CultureInfo.InvariantCulture));
                }
            }
        }

        public bool OnSave()
        {
            return ChildConfigControl.OnSave(true);
        }

        public void UpdateFrameTitle(string title)
        {
            Text = string.Format("{0} - {1}", WinformsApplication.ApplicationName, title);
        }

        private void BuildFileMenu()
        {
            // Clearing first stops items from piling up, since this runs on every drop-down
            // opening.
            menuFile.DropDownItems.Clear();
            AddMenuItem(menuFile, new NewConfig(), Strings.IdNew);
            AddMenuItem(menuFile, new OpenConfig(), Strings.IdOpen + "...");
            AddMenuItem(menuFile, new SaveConfig(), Strings.IdSave);
            AddMenuItem(menuFile, new SaveAsConfig(), Strings.IdFileSaveAs + "...");

            List<string> recentFiles = WinformsApplication.DocumentManager.MRUList;
            // The separator goes in only when there are recent files, so an empty list leaves just
            // one separator before Exit.
            if (recentFiles.Count > 0)
                menuFile.DropDownItems.Add(new ToolStripSeparator());

            for (int i = 0; i < recentFiles.Count; i++)
                AddMenuItem(menuFile, new OpenConfigMRU(recentFiles[i]), string.Format("{0} {1}", i + 1, recentFiles[i]));

            menuFile.DropDownItems.Add(new ToolStripSeparator());
            AddMenuItem(menuFile, new CloseWindow(), Strings.IdExit);
        }

        private void OnFileMenuOpening(object sender, EventArgs e)
        {
            // the recent file list changes on open, save as and removal
            BuildFileMenu();
        }

        /// <summary>
        /// Called when the window closes. Mono validates every child control there, which raises Validated on
        /// each of them and marks the document modified; validate only the active control, as .NET does.
        /// </summary>
        public override bool ValidateChildren()
        {
            // Validate checks only the active control, where ValidateChildren would check every
            // child.
            return Validate();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // If a FormClosing handler already cancelled, nothing is saved or stopped.
            if (e.Cancel)
                return;

            BaseConfigDocument document = WinformsApplication.DocumentManager.ConfigDocument;
            // When SaveModified returns false, the close is cancelled and every step below is
            // skipped, including the recent-list write and the service stop.
            if (document != null && !document.SaveModified())
            {
                e.Cancel = true;
                return;
            }

            WinformsApplication.DocumentManager.WriteMenuRecentlyUsedList();

            ServiceControlManager serviceControlManager = WinformsApplication.ServiceControlManager;
            serviceControlManager.StopServices();

            List<IService> servicesWaiting = new List<IService>();
            DateTime whenStopped = DateTime.Now;
            // The loop continues while WaitForServicesToStop returns true and fewer than 5000 ms
            // have passed. After that, the window closes anyway.
            while (serviceControlManager.WaitForServicesToStop(ref servicesWaiting) &&
                (DateTime.Now - whenStopped).TotalMilliseconds < STOP_SERVICES_TIMEOUT)
            {
                // the services may be waiting for this thread
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }

            if (rememberPosition)
            {
                // When the window is minimised or maximised, RestoreBounds gives its normal-size
                // rectangle, so the next start doesn't open maximised-sized.
                Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                Profile.WriteString(WinformsApplication.ApplicationName, SETTINGS_KEY, BOUNDS_VALUE,
                    string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", bounds.X, bounds.Y, bounds.Width, bounds.Height));
            }
        }
    }
}
