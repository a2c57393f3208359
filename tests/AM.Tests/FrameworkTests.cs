/*
 * Tests the application framework the program is built on: a background worker under
 * ServiceControlManager, the recent-file list of SingleDocumentManager, LocalisationProvider,
 * NumericEditControl validation, and the frame window and config dialog life cycle. The
 * constructor sets WinformsApplication.ApplicationName to a test name and Dispose restores it. The
 * registry subtree under that name is deleted before and after each test, so a recent-file list
 * written by one test is never read by the next. Small doubles such as Worker, TestStrings,
 * TestMessageBox, TestContent and TestFrame either record calls or return fixed answers, so the
 * tests can check order and counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Alletor.Framework;
using Alletor.Framework.Commands;
using Alletor.Framework.Config;
using Alletor.Framework.ControlExtenders;
using Alletor.Framework.Controls;
using Alletor.Framework.Dialogs;
using Alletor.Framework.FrameWindow;
using Alletor.Framework.Localisation;
using Alletor.Framework.Services;
using Microsoft.Win32;
using Xunit;

namespace AM.Tests
{
    /// <summary>
    /// The Alletor framework: services, recent-file list, localisation, numeric edit, frame window and dialogs.
    /// </summary>
    public class FrameworkTests : IDisposable
    {
        private const string AppName = "AM.Tests.Framework";
        /// <summary>
        /// Captured when the field is initialised, before the constructor replaces the name.
        /// </summary>
        private readonly string previousAppName = WinformsApplication.ApplicationName;

        public FrameworkTests()
        {
            WinformsApplication.ApplicationName = AppName;
            // False: no exception when the subtree does not exist yet.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + AppName, false);
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + AppName, false);
            WinformsApplication.ApplicationName = previousAppName;
        }

        /// <summary>
        /// Polls every 5 ms and gives up after about 5 seconds, returning false so the calling
        /// Assert.True fails instead of hanging.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            DateTime start = DateTime.Now;
            while (!condition())
            {
                if ((DateTime.Now - start).TotalSeconds > 5)
                    return false;
                Thread.Sleep(5);
            }
            return true;
        }

        public class Worker : BaseWorkerService
        {
            /// <summary>
            /// Volatile because it is set on the test thread and read on the worker's thread.
            /// </summary>
            public volatile bool Fail;
            public Worker() : base("Test worker", 2) { }
            public override void OnServiceDoWork()
            {
                // Throws on every beat while Fail is set.
                if (Fail)
                    throw new InvalidOperationException("work failed");
            }
        }

        public class TestStrings
        {
            private class Resources : ResourceManager
            {
                /// <summary>
                /// Answers only IdFromResources and returns null for every other id; the property
                /// returns a new manager on each call.
                /// </summary>
                public override string GetString(string name) { return name == "IdFromResources" ? "From resources" : null; }
            }
            public static ResourceManager ResourceManager { get { return new Resources(); } }
            public static string IdGreeting { get { return "Hello"; } }
            public static string IdFarewell { get { return "Goodbye"; } }
            public static string IdFile { get { return "File"; } }
            public static string IdView { get { return "View"; } }
            public static string IdHelp { get { return "Help"; } }
        }

        private class CommandButton : Button
        {
            /// <summary>
            /// A non-Text string property, to show that the provider localises it as well.
            /// </summary>
            public string CommandText { get; set; }
        }

        [Fact]
        public void WorkerService_FollowsServiceControlManager_AndKeepsLastException()
        {
            ServiceControlManager manager = new ServiceControlManager();
            Worker worker = new Worker();
            manager.AddService(worker);
            List<IService> waiting = new List<IService>();

            manager.StartServices();
            // More than two beats shows that the work loop is running.
            Assert.True(WaitFor(() => worker.HeartBeats > 2));

            Assert.True(manager.PauseService<Worker>());
            // The first sleep lets a beat already in progress finish; the count must then stay
            // still for 60 ms.
            Thread.Sleep(30);
            uint paused = worker.HeartBeats;
            Thread.Sleep(60);
            Assert.Equal(paused, worker.HeartBeats);

            Assert.True(manager.ResumeService<Worker>());
            Assert.True(WaitFor(() => worker.HeartBeats > paused + 2));

            worker.Fail = true;
            // The exception is stored, and the beats keep rising afterwards, so one failure does
            // not stop the loop.
            Assert.True(WaitFor(() => worker.LastException != null));
            uint failed = worker.HeartBeats;
            Assert.True(WaitFor(() => worker.HeartBeats > failed + 2));
            Assert.Equal("work failed", worker.LastException.Message);

            manager.StopServices();
            // Polled until WaitForServicesToStop returns false.
            Assert.True(WaitFor(() => !manager.WaitForServicesToStop(ref waiting)));
            Assert.Equal(ServiceStatus.SERVICE_CONTROL_STOPPED, worker.ReportStatus);
            uint stopped = worker.HeartBeats;
            Thread.Sleep(30);
            Assert.Equal(stopped, worker.HeartBeats);

            // started again after a stop
            manager.StartServices();
            Assert.True(WaitFor(() => worker.HeartBeats > stopped));
            manager.StopServices();
            Assert.True(WaitFor(() => !manager.WaitForServicesToStop(ref waiting)));
        }

        [Fact]
        public void RecentFileList_MostRecentFirst_NoDuplicates_Trimmed_AndWrittenBack()
        {
            SingleDocumentManager manager = new SingleDocumentManager(null, typeof(BaseConfigDocument), ".cfg", "Test");
            Assert.Empty(manager.MRUList);

            for (int i = 1; i <= 10; i++)
                manager.AddToMenuRecentlyUsedList("f" + i);
            // Re-adding f5 moves it to the front instead of adding a second copy.
            manager.AddToMenuRecentlyUsedList("f5");
            Assert.Equal(new[] { "f5", "f10", "f9", "f8", "f7", "f6", "f4", "f3" }, manager.MRUList);

            manager.RemoveFromMenuRecentlyUsedList("f9");
            // A fresh manager reads the list back from the registry, which shows the removal was
            // written.
            manager.WriteMenuRecentlyUsedList();
            Assert.Equal(new[] { "f5", "f10", "f8", "f7", "f6", "f4", "f3" },
                new SingleDocumentManager(null, typeof(BaseConfigDocument), ".cfg", "Test").MRUList);
        }

        [Fact]
        public void LocalisationProvider_ReplacesKnownIds_LeavesUnknownOnes()
        {
            using (Form form = new Form())
            using (Container components = new Container())
            {
                form.Text = "IdGreeting";
                Label known = new Label { Text = "IdGreeting" };
                Label unknown = new Label { Text = "IdNotInTable" };
                Label byExtender = new Label { Text = "caption" };
                Label fromResources = new Label { Text = "IdFromResources" };
                CommandButton button = new CommandButton { CommandText = "IdFarewell" };
                Panel panel = new Panel();
                panel.Controls.AddRange(new Control[] { known, unknown, byExtender, fromResources, button });
                MenuStrip menu = new MenuStrip();
                ToolStripMenuItem top = new ToolStripMenuItem("IdGreeting");
                top.DropDownItems.Add("IdFarewell");
                menu.Items.Add(top);
                form.Controls.Add(panel);
                form.Controls.Add(menu);
                // The extender's id replaces the label's own text of "caption".
                new StaticControlExtender(components).SetLocalisationId(byExtender, "IdFarewell");

                new LocalisationProvider(new TestStrings()).Localise(form);

                // In order: form title, known id, unknown id left unchanged, extender id, resource
                // fallback, CommandText, top menu item and its drop-down item.
                Assert.Equal(new[] { "Hello", "Hello", "IdNotInTable", "Goodbye", "From resources", "Goodbye", "Hello", "Goodbye" },
                    new[] { form.Text, known.Text, unknown.Text, byExtender.Text, fromResources.Text, button.CommandText, top.Text, top.DropDownItems[0].Text });
            }
        }

        [Fact]
        public void NumericEditControl_FormatsParses_AndAppliesRule()
        {
            using (NumericEditControl edit = new NumericEditControl())
            using (ErrorProvider errors = new ErrorProvider())
            {
                edit.DecimalPlaces = 2;
                edit.MinValue = -96;
                edit.MaxValue = 12;
                edit.ValidationRule = NumericValidationRule.BetweenMinAndMax;

                // Two decimal places: -3.14159 is stored as -3.14.
                edit.NumericValue = -3.14159;
                Assert.Equal(-3.14, edit.NumericValue);
                Assert.True(edit.ValidateControl(errors));

                // 12.5 is above the maximum of 12, so validation fails and the error provider
                // holds a message.
                edit.NumericValue = 12.5;
                Assert.False(edit.ValidateControl(errors));
                Assert.NotEmpty(errors.GetError(edit));

                // Text that does not parse as a number also fails.
                edit.Text = "abc";
                Assert.False(edit.ValidateControl(errors));
            }
        }

        // ---- frame window and dialogs ----

        public class TestDocument : BaseConfigDocument
        {
        }

        private class TestMessageBox : SystemMessageBox
        {
            /// <summary>
            /// Defaults to Cancel and counts every prompt, so a test can check whether it was
            /// asked.
            /// </summary>
            public DialogResult Answer = DialogResult.Cancel;
            public int Asked;
            public override DialogResult Show(string message, string caption, MessageBoxButtons buttons)
            {
                Asked++;
                return Answer;
            }
        }

        private class TestContent : BaseConfigControl
        {
            public List<string> Calls = new List<string>();
            public bool CancelClose;
            /// <summary>
            /// Holds an edit control, so closing the frame has a control to validate.
            /// </summary>
            public TestContent() { Controls.Add(new NumericEditControl()); }
            public override void OnInitialUpdate() { base.OnInitialUpdate(); Calls.Add("init"); }
            public override void OnUpdate() { base.OnUpdate(); Calls.Add("update"); }
            /// <summary>
            /// Records the close and cancels it while CancelClose is set.
            /// </summary>
            public override void OnClose(CancelEventArgs e) { Calls.Add("close"); e.Cancel = CancelClose; }
        }

        private class TestFrame : BaseFrameWindow
        {
            public readonly TestContent Content = new TestContent();
            public readonly Worker Worker = new Worker();

            public TestFrame()
            {
                panelContent.Controls.Add(Content);
            }

            public override void OnInitialUpdate()
            {
                // The worker is registered and started before the base initialisation, so Exit has
                // a running service to stop.
                WinformsApplication.ServiceControlManager.AddService(Worker);
                WinformsApplication.ServiceControlManager.StartServices();
                base.OnInitialUpdate();
                AddMenuItem(menuView, new BaseCommand(), "Item");
                // Adds a Device menu, which appears between View and Help in the order checked
                // below.
                InsertMenuItem("Device");
            }
        }

        private static ToolStripItem MenuItem(ToolStripItemCollection items, string text)
        {
            // Single throws if the text is missing or appears twice.
            return items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        [Fact]
        public void FrameWindow_StartsWithUntitledDocument_AndExitPromptsWhenModifiedStopsServicesWritesRecentFiles()
        {
            TestFrame frame = new TestFrame();
            TestMessageBox messageBox = new TestMessageBox();
            SingleDocumentManager manager = new SingleDocumentManager(frame, typeof(TestDocument), ".cfg", "Test");
            // Wires the frame, the strings, the document manager and the message box double
            // together; the frame then shows an untitled document.
            WinformsApplication.InitApplication(frame, new TestStrings(), manager, messageBox);

            Assert.Equal(AppName + " - " + Strings.IdUntitled, frame.Text);
            Assert.Same(manager.ConfigDocument, frame.Content.Document);
            ToolStripItemCollection menus = frame.MainMenuStrip.Items;
            Assert.Equal(new[] { "File", "View", "Device", "Help" }, menus.Cast<ToolStripItem>().Select(item => item.Text));
            ToolStripItemCollection fileMenu = ((ToolStripMenuItem)menus[0]).DropDownItems;
            // The empty string is the separator before Exit.
            Assert.Equal(new[] { Strings.IdNew, Strings.IdOpen + "...", Strings.IdSave, Strings.IdFileSaveAs + "...", "", Strings.IdExit },
                fileMenu.Cast<ToolStripItem>().Select(item => item.Text));

            // File > New again: the control's OnInitialUpdate ran only once
            new NewConfig().Execute();
            // One update comes from start-up and one from New, but init only from start-up.
            Assert.Equal(new[] { "init", "update", "update" }, frame.Content.Calls);

            frame.Show();
            manager.AddToMenuRecentlyUsedList("recent.cfg");
            manager.ConfigDocument.IsModified = true;
            // Modified, with the double answering Cancel: asked once, the frame stays shown and
            // the worker keeps running.
            MenuItem(fileMenu, Strings.IdExit).PerformClick();
            Assert.Equal(1, messageBox.Asked);
            Assert.True(frame.Visible);
            Assert.Equal(ServiceStatus.SERVICE_CONTROL_RUNNING, frame.Worker.ReportStatus);

            // closing itself (validating the controls) does not mark the document modified
            manager.ConfigDocument.IsModified = false;
            // Unmodified: no second prompt, the frame is disposed, the worker is stopped and the
            // recent list is written for a fresh manager to read.
            MenuItem(fileMenu, Strings.IdExit).PerformClick();
            Assert.Equal(1, messageBox.Asked);
            Assert.True(frame.IsDisposed);
            Assert.Equal(ServiceStatus.SERVICE_CONTROL_STOPPED, frame.Worker.ReportStatus);
            Assert.Equal(new[] { "recent.cfg" }, new SingleDocumentManager(null, typeof(TestDocument), ".cfg", "Test").MRUList);
        }

        [Fact]
        public void ConfigDialog_InitialisesContentOnLoad_AndHonoursOnCloseCancel()
        {
            TestFrame frame = new TestFrame();
            // Initialised with TestStrings, which is where the dialog's "IdGreeting" caption
            // becomes Hello; services are then stopped and the frame disposed, so only the dialog
            // is left.
            WinformsApplication.InitApplication(frame, new TestStrings(),
                new SingleDocumentManager(frame, typeof(TestDocument), ".cfg", "Test"), new TestMessageBox());
            WinformsApplication.ServiceControlManager.StopServices();
            frame.Dispose();

            TestContent content = new TestContent { Size = new System.Drawing.Size(200, 100) };
            using (BaseConfigDialog dialog = new BaseConfigDialog(content, FormBorderStyle.FixedDialog, null, false, false,
                "IdGreeting", false, BaseContentDialog.OnCloseAction.CloseWindow, false))
            {
                // The dialog's client area takes the content's size.
                Assert.Equal(content.Size, dialog.ClientSize);
                dialog.Show();
                Assert.Equal("Hello", dialog.Text);
                Assert.Equal(new[] { "init", "update" }, content.Calls);

                content.CancelClose = true;
                dialog.Close();
                // A cancelled close leaves the dialog visible.
                Assert.True(dialog.Visible);

                content.CancelClose = false;
                dialog.Close();
                Assert.True(dialog.IsDisposed);
                // Both close attempts reached the content, the cancelled one and the final one.
                Assert.Equal(new[] { "init", "update", "close", "close" }, content.Calls);
            }
        }
    }
}
