/*
 * Document manager that keeps one config document for the whole application; the first open
 * creates it and later opens reuse it. Opening first asks to save pending changes and binds the
 * document to the frame's config control. It then either resets the document to a new, empty
 * config or loads a file into it and announces it through DocumentOpened.
 */
using System;
using Alletor.Framework.FrameWindow;

namespace Alletor.Framework.Config
{
    public class SingleDocumentManager : BaseDocumentManager
    {
        public SingleDocumentManager(BaseFrameWindow frameWindow, Type configDocumentType, string fileExtension, string fileExtensionType)
            : base(frameWindow, configDocumentType, fileExtension, fileExtensionType)
        {
        }

        public override void AddConfigDocument(BaseConfigDocument configDocument)
        {
            base.AddConfigDocument(configDocument);
        }

        private BaseConfigDocument CreateNewDocument()
        {
            // The document type needs a public parameterless constructor and must derive from
            // BaseConfigDocument, or creation or the cast throws.
            BaseConfigDocument configDocument = (BaseConfigDocument)Activator.CreateInstance(configDocumentType);
            AddConfigDocument(configDocument);
            return configDocument;
        }

        /// <summary>
        /// Guarenteed to work with a single document manager
        /// </summary>
        public override BaseConfigDocument OpenConfigDocument(string pathName)
        {
            BaseConfigDocument newDocument = null;
            bool createdNewDocument = false;
            bool previousChangedState = false;

            if (configDocument != null)
            {
                newDocument = configDocument;
                // Cancelling the save prompt, or a failed save, abandons the open.
                if (!newDocument.SaveModified())
                {
                    return null;
                }
            }
            else
            {
                newDocument = CreateNewDocument();
                createdNewDocument = true;
            }

            frameWindow.ChildConfigControl.Document = newDocument;

            // An empty path means a new config: default title, cleared contents and a refreshed
            // frame; DocumentOpened is not raised.
            if (string.IsNullOrEmpty(pathName))
            {
                SetDefaultTitle(newDocument);
                newDocument.OnNewDocument();
                frameWindow.InitialUpdateFrame(newDocument);
            }
            else
            {
                previousChangedState = newDocument.IsModified;
                // Cleared so a successful load starts unmodified; the earlier state is kept to
                // restore on failure.
                newDocument.IsModified = false;
                bool opened;
                try
                {
                    opened = newDocument.OnOpenDocument(pathName);
                }
                catch
                {
                    // the file could not be read: the document keeps its changes, and its prompt to save them
                    newDocument.IsModified = previousChangedState;
                    throw;
                }
                // A false result, possible only from overrides of OnOpenDocument, has three
                // outcomes. A just-created document is unbound. An unchanged document gets its old
                // flag back. Otherwise the document is reset to a new untitled config.
                if (!opened)
                {
                    if (createdNewDocument)
                        frameWindow.ChildConfigControl.Document = null;
                    else if (!newDocument.IsModified)
                        newDocument.IsModified = previousChangedState;
                    else
                    {
                        SetDefaultTitle(newDocument);
                        newDocument.OnNewDocument();
                    }
                    return null;
                }

                newDocument.SetPathName(pathName, true);
                frameWindow.InitialUpdateFrame(newDocument);
                // Reset last, after the frame update has run, so the loaded document is reported
                // unmodified.
                newDocument.IsModified = false;

                // Inform others that there is a new document
                base.OnDocumentOpened(this, newDocument);
            }

            return newDocument;
        }

        /// <summary>
        /// The frame's OnSave runs first and a false result stops the save; a document must be
        /// attached.
        /// </summary>
        public override bool OnFileSave()
        {
            if (frameWindow.OnSave())
                return configDocument.OnFileSave();

            return false;
        }

        public override bool OnFileSaveAs()
        {
            if (frameWindow.OnSave())
                return configDocument.OnFileSaveAs();

            return false;
        }

        public override void RemoveConfigDocument(BaseConfigDocument configDocument)
        {
            base.RemoveConfigDocument(configDocument);
        }
    }
}
