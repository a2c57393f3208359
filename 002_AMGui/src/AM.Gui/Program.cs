/*
 * Starts the Windows Forms application: it reads one optional command-line switch, builds the
 * frame window, a single-document manager for AM.Protocol.Config.AM files, localised strings and a
 * message box, then passes them together to WinformsApplication.InitInstance.
 */
using System;

using AM.Gui.Commands;

using Alletor.Framework;
using Alletor.Framework.Config;

namespace AM.Gui {

	/// <summary>
	/// The application's main module.
	/// </summary>
	static class Program {
		/// <summary>
		/// The application's entry point.
		/// </summary>
		/// <param name="args">Command line arguments.</param>
		[STAThread]
		static void Main( string[] args ) {
			System.Windows.Forms.Application.EnableVisualStyles();
			// Both rendering settings must come before any window is created, since
			// SetCompatibleTextRenderingDefault throws once a window exists.
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

			WinformsApplication.ApplicationName = Localisation.Strings.IdApplicationName200;
			AM.Gui.Windows.FrameWindow frameWindow = null;

			// Upper-casing makes the switch case-insensitive; exactly one argument is required, so
			// /HB and /NOCONFIG cannot both take effect.
			if( args != null && args.Length == 1 &&  args[ 0 ].ToUpper() == "/HB" ) {
				frameWindow = new AM.Gui.Windows.FrameWindow(true);
			}
			else {
				frameWindow = new AM.Gui.Windows.FrameWindow(false);
			}

			if( args != null && args.Length == 1 &&  args[ 0 ].ToUpper() == "/NOCONFIG" )
			{
				DeviceOnline.SendOrRetrieveConfig = false;
			}

			// Documents are opened and saved under the localised file extension and file type.
			SingleDocumentManager documentManager = new SingleDocumentManager( frameWindow, typeof( AM.Protocol.Config.AM ), AM.Gui.Localisation.Strings.IdFileExtension, AM.Gui.Localisation.Strings.IdFileType );
			AM.Gui.Localisation.Strings strings = new Localisation.Strings();
			AM.Gui.Dialogs.SystemMessageBox messageBox = new AM.Gui.Dialogs.SystemMessageBox();
			WinformsApplication.InitInstance( frameWindow, strings, documentManager, messageBox );
		}
	}
}
