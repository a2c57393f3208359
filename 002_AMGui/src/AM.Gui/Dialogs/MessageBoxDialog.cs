/*
 * Builds a modal message box whose buttons are chosen from a MessageBoxButtons value. The
 * constructor fills the localised title and message labels, creates one to three command buttons,
 * lays them out in a centred row, and makes the first one the Enter default. Every button shares
 * one click handler that copies that button's DialogResult onto the form and closes it, so the
 * caller reads the choice from ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.Gui.Controls;
using AM.Gui.Localisation;

namespace AM.Gui.Dialogs
{
    public partial class MessageBoxDialog : Form
    {
        private MessageBoxButtons buttons;

        /// <summary>
        /// Top of the button row in pixels, below the message label, which ends at y 79 (38 + 41)
        /// in the designer layout.
        /// </summary>
        const int BUTTON_TOP = 92;
        /// <summary>
        /// Horizontal pixels between neighbouring buttons, counted into the row width when
        /// centring.
        /// </summary>
        const int BUTTON_GAP = 6;

        public MessageBoxDialog()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// The parameterless constructor leaves button1 to button3 null, because the designer
        /// declares them but never creates them. This overload creates only the buttons the chosen
        /// set needs, adds them to Controls and only then positions them.
        /// </summary>
        public MessageBoxDialog(string message, string caption, MessageBoxButtons buttons)
            :this()
        {
            this.buttons = buttons;
            this.Text = caption;

            systemMessageLabel.Text = Strings.IdSystemMessage;
            messageLabel.Text = message;

            // A value outside these six cases adds no buttons and leaves button1 null.
            switch (this.buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    button1 = new CommandButton();
                    button1.CommandText = Strings.IdAbort;
                    button1.DialogResult = DialogResult.Abort;
                    button1.Click += new EventHandler(OnCommandClick);

                    button2 = new CommandButton();
                    button2.CommandText = Strings.IdRetry;
                    button2.DialogResult = DialogResult.Retry;
                    button2.Click += new EventHandler(OnCommandClick);

                    button3 = new CommandButton();
                    button3.CommandText = Strings.IdIgnore;
                    button3.DialogResult = DialogResult.Ignore;
                    button3.Click += new EventHandler(OnCommandClick);

                    Controls.AddRange(new CommandButton[] { button1, button2, button3 });

                    button1.Top = button2.Top = button3.Top = BUTTON_TOP;
                    // Centres a row of three against the form's outer Width, treating each button
                    // as button1's width: with Width 352 and 100-pixel buttons the row spans 312,
                    // so the lefts are 20, 126 and 232.
                    button1.Left = (Width - (button1.Width * 3 + BUTTON_GAP * 2)) / 2;
                    button2.Left = button1.Left + button1.Width + BUTTON_GAP;
                    button3.Left = button2.Left + button2.Width + BUTTON_GAP;

                    break;

                case MessageBoxButtons.OK:
                    button1 = new CommandButton();
                    button1.CommandText = Strings.IdOK;
                    button1.DialogResult = DialogResult.OK;
                    button1.Click += new EventHandler(OnCommandClick);

                    Controls.Add(button1);

                    button1.Top = BUTTON_TOP;
                    // A single button sits at half the leftover width, e.g. (352 - 100) / 2 = 126.
                    button1.Left = (Width - button1.Width) / 2;

                    break;

                case MessageBoxButtons.OKCancel:
                    button1 = new CommandButton();
                    button1.CommandText = Strings.IdOK;
                    button1.DialogResult = DialogResult.OK;
                    button1.Click += new EventHandler(OnCommandClick);

                    button2 = new CommandButton();
                    button2.CommandText = Strings.IdCancel;
                    button2.DialogResult = DialogResult.Cancel;
                    button2.Click += new EventHandler(OnCommandClick);

                    Controls.AddRange(new CommandButton[] { button1, button2 });

                    button1.Top = button2.Top = BUTTON_TOP;
                    // A two-button row spans two widths plus one gap, e.g. 206 with 100-pixel
                    // buttons, which gives lefts 73 and 179 when Width is 352.
                    button1.Left = (Width - (button1.Width * 2 + BUTTON_GAP)) / 2;
                    button2.Left = button1.Left + button1.Width + BUTTON_GAP;

                    break;

                case MessageBoxButtons.RetryCancel:
                    button1 = new CommandButton();
                    button1.CommandText = Strings.IdRetry;
                    button1.DialogResult = DialogResult.Retry;
                    button1.Click += new EventHandler(OnCommandClick);

                    button2 = new CommandButton();
                    button2.CommandText = Strings.IdCancel;
                    button2.DialogResult = DialogResult.Cancel;
                    button2.Click += new EventHandler(OnCommandClick);

                    Controls.AddRange(new CommandButton[] { button1, button2 });

                    button1.Top = button2.Top = BUTTON_TOP;
                    button1.Left = (Width - (button1.Width * 2 + BUTTON_GAP)) / 2;
                    button2.Left = button1.Left + button1.Width + BUTTON_GAP;

                    break;

                case MessageBoxButtons.YesNo:
                    button1 = new CommandButton();
                    button1.CommandText = Strings.IdYes;
                    button1.DialogResult = DialogResult.Yes;
                    button1.Click += new EventHandler(OnCommandClick);

                    button2 = new CommandButton();
                    button2.CommandText = Strings.IdNo;
                    button2.DialogResult = DialogResult.No;
                    button2.Click += new EventHandler(OnCommandClick);

                    Controls.AddRange(new CommandButton[] { button1, button2 });

                    button1.Top = button2.Top = BUTTON_TOP;
                    button1.Left = (Width - (button1.Width * 2 + BUTTON_GAP)) / 2;
                    button2.Left = button1.Left + button1.Width + BUTTON_GAP;

                    break;

                case MessageBoxButtons.YesNoCancel:
                    button1 = new CommandButton();
                    button1.CommandText = Strings.IdYes;
                    button1.DialogResult = DialogResult.Yes;
                    button1.Click += new EventHandler(OnCommandClick);

                    button2 = new CommandButton();
                    button2.CommandText = Strings.IdNo;
                    button2.DialogResult = DialogResult.No;
                    button2.Click += new EventHandler(OnCommandClick);

                    button3 = new CommandButton();
                    button3.CommandText = Strings.IdCancel;
                    button3.DialogResult = DialogResult.Cancel;
                    button3.Click += new EventHandler(OnCommandClick);

                    Controls.AddRange(new CommandButton[] { button1, button2, button3 });

                    button1.Top = button2.Top = button3.Top = BUTTON_TOP;
                    button1.Left = (Width - (button1.Width * 3 + BUTTON_GAP * 2)) / 2;
                    button2.Left = button1.Left + button1.Width + BUTTON_GAP;
                    button3.Left = button2.Left + button2.Width + BUTTON_GAP;

                    break;
            }
            // Enter presses the first button of the row (OK, Yes, Abort or Retry); for an
            // unmatched set button1 is null and no accept button is set.
            AcceptButton = button1;
        }

        /// <summary>
        /// Shared by every created button; the cast means it only works when wired to a
        /// CommandButton. The DialogResult set before Close is what ShowDialog returns to the
        /// caller.
        /// </summary>
        public void OnCommandClick(object sender, EventArgs e)
        {
            CommandButton btn = (CommandButton)sender;
            DialogResult = btn.DialogResult;
            Close();
        }
    }
}
