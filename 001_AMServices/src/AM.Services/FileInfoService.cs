/*
 * Provides application folders located next to the executing assembly, creating them on demand; it
 * does no periodic work and handles control codes only through the base class.
 */
using System.IO;
using System.Reflection;
using Alletor.Framework;
using Alletor.Framework.Services;

namespace AM.Services
{
	public class FileInfoService : BaseService
	{
		#region ctor

		public FileInfoService() : base("File Information")
        {
		}
		#endregion
		
		#region service methods
		
		/// <summary>
		/// Implements base HandleControlCode override but has no
		/// pertinent action.
		/// </summary>
        public override void HandleControlCode(ServiceControlCode controlCode)
        {
			base.HandleControlCode(controlCode);
			
            switch (controlCode)
            {
                case ServiceControlCode.SERVICE_CONTROL_CONTINUE:
                    break;

                case ServiceControlCode.SERVICE_CONTROL_STOP:
                    break;

                case ServiceControlCode.SERVICE_CONTROL_PAUSE:
                    break;
            }
        }
		#endregion
		
		#region public properties
		
		public string FirmwareDir
		{
			// Resolved on every get, so the folder is recreated if it was deleted while the
			// program runs.
			get { return GetAppDir("Firmware"); }
		}
		#endregion
		
		#region helper methods
		
		/// <summary>
		/// CreateDirectory can throw, for instance when the folder is not writable, and the
		/// exception reaches whoever read FirmwareDir.
		/// </summary>
		private string GetAppDir(string subFolder)
		{
			string assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			string finalPath = Path.Combine(assemblyDir, subFolder);

			// make it if it doesn't exist
			if (! Directory.Exists(finalPath))
				Directory.CreateDirectory(finalPath);

			return finalPath;
		}
		#endregion
	}
}
