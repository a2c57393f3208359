/*
 * Config editing control that marks its bound document modified whenever its own text changes or a
 * validated child control fires Validated. The bound document defaults to the document manager's
 * current one.
 */
using System;
using System.ComponentModel;
using Alletor.Framework.Config;

namespace Alletor.Framework.Controls
{
    public partial class BaseConfigControl : BaseContentControl
    {
        protected BaseConfigDocument configDocument;

        public BaseConfigControl()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public BaseConfigDocument Document
        {
            get
            {
                // Fetched lazily on first read; the handlers below use the field, so they mark
                // nothing until a document is assigned or read here.
                if (configDocument == null)
                    configDocument = WinformsApplication.DocumentManager.ConfigDocument;

                return configDocument;
            }
            set
            {
                configDocument = value;
            }
        }

        public override void OnControlValidated(object sender, EventArgs e)
        {
            base.OnControlValidated(sender, e);
            if (configDocument != null)
                configDocument.IsModified = true;

        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (configDocument != null)
                configDocument.IsModified = true;
        }

        public override bool OnSave()
        {
            return base.OnSave();
        }

        public override bool OnSave(bool performValidation)
        {
 	        return base.OnSave(performValidation);
        }
    }
}
