/*
 * Config document that saves itself as indented UTF-8 XML. It loads by deserialising a file and
 * copying that object's properties into the live instance. Save, save-as and the Yes answer of the
 * close prompt all reach DoSave, which shows a save dialog when no usable path exists, writes
 * through OnSaveDocument, then records the new path, title and recent-file entry. A modified flag,
 * cleared after each successful load or save, drives the save-changes prompt. The XML type comes
 * from the application's document manager, so document and manager must agree on
 * ConfigDocumentType.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Alletor.Framework.Localisation;
using Alletor.Framework.Config;
using System.Text;

namespace Alletor.Framework.Config
{
    [XmlInclude(typeof(BaseConfigDocument))]
    public class BaseConfigDocument
    {
        private string pathName = string.Empty;
        private string title = string.Empty;

        [XmlIgnore]
        public virtual bool CanClose
        {
            get { return true; }
        }

        public virtual void DeleteContents()
        {
        }

        /// <summary>
        /// Set by BaseDocumentManager.AddConfigDocument and cleared by RemoveConfigDocument; DoSave
        /// reads extension and filter from it, so saving needs it attached.
        /// </summary>
        private BaseDocumentManager documentManager;
        [XmlIgnore]
        public BaseDocumentManager DocumentManager
        {
            set { documentManager = value; }
            get { return documentManager; }
        }
        /// <summary>
        /// Saves in place only when the stored path names an existing file that is not read-only;
        /// otherwise DoSave shows the dialog, seeded with the current path.
        /// </summary>
        private bool DoFileSave()
        {
            if(!File.Exists(pathName))
                return DoSave(null, true);
            else
            {
                FileInfo fileInfo = new FileInfo(pathName);

                // If the file is read-only we can't save (in this case the user always wants a new file name)
                if ((fileInfo.Attributes & System.IO.FileAttributes.ReadOnly) == (FileAttributes.ReadOnly))
                    return DoSave(null, true);
                else
                    return DoSave(pathName, true);
            }
        }
        /// <summary>
        /// An empty pathName means ask the user; replace true makes the chosen path the document's
        /// own, while false only writes a copy, as the dialog title also shows.
        /// </summary>
        private bool DoSave(string pathName, bool replace)
        {
            string path = pathName;
            if (string.IsNullOrEmpty(path))
            {
                path = this.pathName;
                // With no stored path the dialog starts from title plus extension, e.g. title
                // Untitled and extension cfg give Untitled.cfg.
                if (replace && string.IsNullOrEmpty(path))
                {
                    path = title;
                    string ext = documentManager.FileExtension;
                    if (!string.IsNullOrEmpty(ext) && !ext.StartsWith("."))
                        ext = "." + ext;

                    path += ext;
                }


                SaveFileDialog dlg = new SaveFileDialog();
                dlg.CheckPathExists = true;
                dlg.ValidateNames = true;
                dlg.FileName = path;
                dlg.Filter = documentManager.FilterExpression;
                dlg.DefaultExt = documentManager.FileExtension.Replace(".", string.Empty);
                dlg.Title = replace ? Strings.IdFileSaveAs : Strings.IdSaveFileCopy;

                // Cancelling the dialog aborts the save and leaves path and modified flag
                // untouched.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                
                path = dlg.FileName;
            }

            if (!OnSaveDocument(path))
                return false;

            // Only a replacing save renames the document, updates the frame title and adds the
            // path to the recent list.
            if (replace)
                SetPathName(path, true);

            return true;
        }

        private bool isModified = false;
        [XmlIgnore]
        public virtual bool IsModified
        {
            get { return isModified; }
            set { isModified = value; }
        }

        public virtual bool OnCloseDocument()
        {
            DeleteContents();
            return true;
        }

        public virtual bool OnFileClose()
        {
            if (!SaveModified())
                return false;

            return OnCloseDocument();
        }

        public virtual bool OnFileSave()
        {
            return DoFileSave();
        }

        public virtual bool OnFileSaveAs()
        {
            return DoSave(string.Empty, true);
        }

        /// <summary>
        /// Resets to an empty, unsaved document; the title is left to the caller, which sets it
        /// through SetDefaultTitle.
        /// </summary>
        public virtual bool OnNewDocument()
        {
            DeleteContents();
            pathName = string.Empty;
            isModified = false;
            return true;
        }

        /// <summary>
        /// Deserialisation errors propagate; callers catch InvalidOperationException to report
        /// unsupported files.
        /// </summary>
        public virtual bool OnOpenDocument(string pathName)
        {
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(pathName);
                // A null resolver stops the reader fetching external DTDs or entities referenced
                // by the file.
                reader.XmlResolver = null;

                XmlSerializer xmlSerializer = new XmlSerializer(WinformsApplication.DocumentManager.ConfigDocumentType);
                object deserializedObject = xmlSerializer.Deserialize(reader);

                // only once the file has been read, so that a file that is not a config leaves the document as it was
                DeleteContents();
                // Set before copying so a failure midway leaves the partly replaced document
                // flagged as modified.
                isModified = true;

                // DeclaredOnly copies just the public properties declared on the loaded object's
                // own type, not those inherited from this class; this instance must be of that
                // type for SetValue to succeed.
                BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
                PropertyInfo[] props = deserializedObject.GetType().GetProperties(flags);
                for (int i = 0; i < props.Length; i++)
                    props[i].SetValue(this, props[i].GetValue(deserializedObject, null), null);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            isModified = false;
            return true;
        }

        /// <summary>
        /// A write or serialisation exception propagates after the writer is flushed and closed,
        /// and the modified flag then stays set.
        /// </summary>
        public virtual bool OnSaveDocument(string pathName)
        {
            XmlTextWriter writer = null;
            try
            {
                writer = new XmlTextWriter(pathName, Encoding.UTF8);
                writer.Formatting = Formatting.Indented;

                XmlSerializer xmlSerializer = new XmlSerializer(WinformsApplication.DocumentManager.ConfigDocumentType);
                xmlSerializer.Serialize(writer, this);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }
            }

            isModified = false;
            return true;
        }

        /// <summary>
        /// Returns true when nothing is modified, when the user answers No, or after a successful
        /// Yes save; false on Cancel or a failed or cancelled save.
        /// </summary>
        internal bool SaveModified()
        {
            if (!isModified)
                return true;

            string filename = string.Empty;

            if (string.IsNullOrEmpty(pathName))
            {
                filename = title;

                if (string.IsNullOrEmpty(filename))
                    filename = Strings.IdUntitled;
            }
            else
                filename = Path.GetFileNameWithoutExtension(pathName);

            string prompt = string.Format(Strings.IdAskToSave, filename);
            DialogResult result = WinformsApplication.SystemMessageBox.Show(prompt, Strings.IdSaveChanges, MessageBoxButtons.YesNoCancel);
            switch (result)
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    if (!DoFileSave())
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// The title always follows the file name, e.g. C:\cfg\site.xml gives site; the frame
        /// caption and recent list are updated from it.
        /// </summary>
        internal void SetPathName(string pathName, bool addToMRU)
        {
            this.pathName = pathName;
            this.title = Path.GetFileNameWithoutExtension(pathName);

            WinformsApplication.FrameWindow.UpdateFrameTitle(title);
            WinformsApplication.DocumentManager.AddToMenuRecentlyUsedList(pathName);
        }

        [XmlIgnore]
        public string Title
        {
            set { title = value; }
            get { return title; }
        }
    }
}
