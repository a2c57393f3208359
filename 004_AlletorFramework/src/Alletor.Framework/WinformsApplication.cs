using System.Windows.Forms;
using Alletor.Framework.Config;
using Alletor.Framework.Dialogs;
using Alletor.Framework.FrameWindow;
using Alletor.Framework.Localisation;
using Alletor.Framework.Services;

namespace Alletor.Framework
{
    /// <summary>
    /// The application's singletons and its start-up.
    /// </summary>
    public static class WinformsApplication
    {
        private static BaseFrameWindow frameWindow;
        private static BaseDocumentManager documentManager;
        private static SystemMessageBox systemMessageBox;
        private static LocalisationProvider localisationProvider;
        private static ServiceControlManager serviceControlManager;

        /// <summary>
        /// The product name; also the registry key of the application's settings. Set it before the
        /// document manager is created.
        /// </summary>
        public static string ApplicationName { get; set; }

        public static BaseDocumentManager DocumentManager
        {
            get { return documentManager; }
        }

        public static BaseFrameWindow FrameWindow
        {
            get { return frameWindow; }
        }

        public static LocalisationProvider LocalisationProvider
        {
            get { return localisationProvider; }
        }

        public static ServiceControlManager ServiceControlManager
        {
            get { return serviceControlManager; }
        }

        public static SystemMessageBox SystemMessageBox
        {
            get { return systemMessageBox; }
        }

        /// <summary>
        /// Starts the application and runs it until the frame window closes.
        /// </summary>
        /// <param name="strings">The program's string table (a class with static string properties named after the Ids).</param>
        public static void InitInstance(BaseFrameWindow frameWindow, object strings, BaseDocumentManager documentManager, SystemMessageBox messageBox)
        {
            InitApplication(frameWindow, strings, documentManager, messageBox);
            Application.ThreadException += OnThreadException;
            Application.Run(frameWindow);
        }

        /// <summary>
        /// Shows the message of an exception thrown in the message loop and lets the application go on.
        /// </summary>
        private static void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            systemMessageBox.Show(e.Exception.Message, ApplicationName, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Everything InitInstance does but running the application: wires the singletons, runs the
        /// frame window's OnInitialUpdate and opens the first, untitled, document.
        /// </summary>
        internal static void InitApplication(BaseFrameWindow frameWindow, object strings, BaseDocumentManager documentManager, SystemMessageBox messageBox)
        {
            WinformsApplication.frameWindow = frameWindow;
            WinformsApplication.documentManager = documentManager;
            systemMessageBox = messageBox;
            localisationProvider = new LocalisationProvider(strings);
            serviceControlManager = new ServiceControlManager();

            frameWindow.OnInitialUpdate();
            documentManager.OpenConfigDocument(string.Empty);
        }
    }
}
