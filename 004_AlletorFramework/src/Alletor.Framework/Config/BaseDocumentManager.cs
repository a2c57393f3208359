/*
 * Manager for the application's config document. It stores the frame window, the document type to
 * create and serialise, and the file extension and dialog filter. It also owns the recent-file
 * list, which is loaded from the registry at construction. Opening goes from a file dialog to the
 * path-based OpenConfigDocument, which this class leaves to subclasses along with saving.
 * AddConfigDocument attaches a document and points it back at this manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Alletor.Framework.FrameWindow;
using Alletor.Framework.Localisation;

namespace Alletor.Framework.Config
{
    public class BaseDocumentManager
    {
        protected BaseConfigDocument configDocument;
        /// <summary>
        /// Event that is triggered when a new document is opened
        /// </summary>
        public event DocumentOpenedHandler DocumentOpened;
        protected BaseFrameWindow frameWindow;
        protected Type configDocumentType;
        protected string fileExtension = string.Empty;
        protected string filterExpression = string.Empty;
        /// <summary>
        /// Built in the constructor, which reads stored entries from the registry; changes stay in
        /// memory until WriteMenuRecentlyUsedList.
        /// </summary>
        private RecentFileList recentFileList;

        public BaseDocumentManager(BaseFrameWindow frameWindow, Type configDocumentType, string fileExtension, string fileExtensionType)
        {
            this.frameWindow = frameWindow;
            this.configDocumentType = configDocumentType;
            this.fileExtension = fileExtension;
            // For type Config and extension .cfg this gives Config files (*.cfg)|*.cfg|All files
            // (*.*)|*.*, so the extension needs its leading dot to form *.cfg.
            filterExpression = string.Format("{0} files (*{1})|*{1}|All files (*.*)|*.*", fileExtensionType, fileExtension);
            recentFileList = new RecentFileList();
        }

        public virtual void AddConfigDocument(BaseConfigDocument configDocument)
        {
            this.configDocument = configDocument;
            this.configDocument.DocumentManager = this;
        }

        internal void AddToMenuRecentlyUsedList(string pathName)
        {
            recentFileList.Add(pathName);
        }

        /// <summary>
        /// Returns the document being managed
        /// </summary>
        public BaseConfigDocument ConfigDocument
        {
            get { return configDocument; }
        }

        /// <summary>
        /// Returns the associated document type 
        /// </summary>
        public Type ConfigDocumentType
        {
            get { return configDocumentType; }
        }

        public string FileExtension
        {
            get { return fileExtension; }
        }

        public string FilterExpression
        {
            get { return filterExpression; }
        }

        /// <summary>
        /// Builds a new list of the non-empty entries on each read, most recent first.
        /// </summary>
        public List<string> MRUList
        {
            get { return recentFileList.All; }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or the file cannot be read as the configured
        /// type; only InvalidOperationException is caught and shown, other errors propagate.
        /// </summary>
        public virtual BaseConfigDocument OpenConfigDocument()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckPathExists = true;
            dlg.ValidateNames = true;
            dlg.Filter = filterExpression;
            dlg.DefaultExt = fileExtension.Replace(".", string.Empty);
            dlg.Title = Strings.IdOpen;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    return OpenConfigDocument(dlg.FileName);
                }
                catch (System.InvalidOperationException)
                {
                    WinformsApplication.SystemMessageBox.Show(string.Format(Strings.IdFileNotSupported, Path.GetFileName(dlg.FileName)), 
                                                               Strings.IdFileOpenFailure, 
                                                               MessageBoxButtons.OK);
                }
            }

            return null;
        }

        /// <summary>
        /// Opens a document based on the filename specified
        /// </summary>
        public virtual BaseConfigDocument OpenConfigDocument(string pathName)
        {
            // The base manager opens nothing; SingleDocumentManager overrides this.
            return null;
        }

        /// <summary>
        /// Raises DocumentOpened only for a non-null document with subscribers; the sender argument
        /// is ignored and this manager is sent instead.
        /// </summary>
        public virtual void OnDocumentOpened(object sender, BaseConfigDocument document)
        {
            if (document != null && DocumentOpened != null)
                DocumentOpened(this, document);
        }

        /// <summary>
        /// The base manager saves nothing and reports failure.
        /// </summary>
        public virtual bool OnFileSave()
        {
            return false;
        }

        public virtual bool OnFileSaveAs()
        {
            return false;
        }

        /// <summary>
        /// Detaches the given document but clears the managed one whether or not they match.
        /// </summary>
        public virtual void RemoveConfigDocument(BaseConfigDocument configDocument)
        {
            configDocument.DocumentManager = null;
            this.configDocument = null;
        }

        internal void RemoveFromMenuRecentlyUsedList(string pathName)
        {
            recentFileList.Remove(pathName);
        }

        public virtual void SetDefaultTitle(BaseConfigDocument configDocument)
        {
            configDocument.Title = Strings.IdUntitled;
        }

        /// <summary>
        /// Persists all slots, empty ones included, to the registry.
        /// </summary>
        internal void WriteMenuRecentlyUsedList()
        {
            recentFileList.WriteList();
        }
    }
}
