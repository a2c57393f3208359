/*
 * Edits the priority levels of eight mic-line channels, a bell tone and a chimes tone, plus a
 * priority-monitor signal threshold, against the AM configuration held in Document.
 * OnInitialUpdate fills each combo with five localised levels, sets defaults and only then
 * attaches the change handlers. Each handler writes one parameter into the configuration, marks
 * the document modified and sends that parameter's write packet over USB. OnUpdate copies
 * configuration values into the controls, and OnSave copies every control value back without
 * sending anything. Throughout, a combo's SelectedIndex equals the numeric value of its
 * PriorityLevel.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Alletor.Framework.Controls;
using AM.Protocol.Config;
using AM.Protocol.Parameters;
using AM.Protocol.Usb;
using AM.Gui.Localisation;

#endregion




namespace AM.Gui.Controls
{
	/// <summary>
	/// Summary description for PriorityControl.
	/// </summary>
	public class PriorityControl : BaseParamControl
	{
		/// <summary>
		/// Disposed in Dispose, which skips it while it is null.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Level selectors for channels 1 to 8. Each one's SelectedIndex is read and written as the
		/// numeric value of the matching ChannelNPriority.
		/// </summary>
		private ComboBoxControl comboMicLine1;
		private ComboBoxControl comboMicLine2;
		private ComboBoxControl comboMicLine3;
		private ComboBoxControl comboMicLine4;
		private ComboBoxControl comboMicLine5;
		private ComboBoxControl comboMicLine6;
		private ComboBoxControl comboMicLine7;
		private ComboBoxControl comboMicLine8;
		/// <summary>
		/// Level selectors for the chimes and bell tone priorities, using the same index-to-level
		/// mapping as the channel combos.
		/// </summary>
		private ComboBoxControl comboChimes;
		private ComboBoxControl comboBell;
		private System.Windows.Forms.Label labelMicLine1;
		private System.Windows.Forms.Label labelMicLine2;
		private System.Windows.Forms.Label labelMicLine3;
		private System.Windows.Forms.Label labelMicLine4;
		private System.Windows.Forms.Label labelMicLine5;
		private System.Windows.Forms.Label labelMicLine6;
		private System.Windows.Forms.Label labelMicLine7;
		private System.Windows.Forms.Label labelMicLine8;
		private System.Windows.Forms.Label labelBell;
		private System.Windows.Forms.Label labelChimes;
		private System.Windows.Forms.Label labelThreshold;
		private System.Windows.Forms.Label labeldB;
		/// <summary>
		/// Threshold knob. The designer gives it a range of -48 to 0, but OnInitialUpdate replaces
		/// the range and value with the ParamPriorityMonitorSigLevel constants.
		/// </summary>
		private	KnobSmallEditorControl		prioThreshold;

		/// <summary>
		/// Builds only the child controls. The combos stay empty and unwired until OnInitialUpdate
		/// runs.
		/// </summary>
		public PriorityControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override void OnInitialUpdate()
		{
			// The leading digit of each entry matches its array position, which is the level
			// number. Each Replace swaps only the English word for its localised string, so "3
			// (High)" becomes "3 (" plus Strings.IdHigh plus ")".
			String[] items = new String[5] { "0 (None)", "1 (Low)", "2 (Medium)", "3 (High)", "4 (Highest)" };
			items[0] = items[0].Replace( "None", AM.Gui.Localisation.Strings.IdNone );
			items[1] = items[1].Replace( "Low", AM.Gui.Localisation.Strings.IdLow );
			items[2] = items[2].Replace( "Medium", AM.Gui.Localisation.Strings.IdMedium );
			items[3] = items[3].Replace( "High", AM.Gui.Localisation.Strings.IdHigh );
			items[4] = items[4].Replace( "Highest", AM.Gui.Localisation.Strings.IdHighest );
			// The same five entries go into all ten combos, so an index means the same level in
			// every one of them.
			comboMicLine1.Items.AddRange(items);
			comboMicLine2.Items.AddRange(items);
			comboMicLine3.Items.AddRange(items);
			comboMicLine4.Items.AddRange(items);
			comboMicLine5.Items.AddRange(items);
			comboMicLine6.Items.AddRange(items);
			comboMicLine7.Items.AddRange(items);
			comboMicLine8.Items.AddRange(items);
			comboBell.Items.AddRange(items);
			comboChimes.Items.AddRange(items);

			// Defaults are set before any handler is attached. They therefore never mark the
			// document modified or transmit a packet.
			comboMicLine1.SelectedIndex = 0;
			comboMicLine2.SelectedIndex = 0;
			comboMicLine3.SelectedIndex = 0;
			comboMicLine4.SelectedIndex = 0;
			comboMicLine5.SelectedIndex = 0;
			comboMicLine6.SelectedIndex = 0;
			comboMicLine7.SelectedIndex = 0;
			comboMicLine8.SelectedIndex = 0;
			comboBell.SelectedIndex = 0;
			comboChimes.SelectedIndex = 0;

			// The knob's range and starting value come from the parameter class rather than the
			// designer values.
			prioThreshold.MinValue = ParamPriorityMonitorSigLevel.PRIORITY_MONITOR_SIGLEVEL_MIN;
			prioThreshold.MaxValue = ParamPriorityMonitorSigLevel.PRIORITY_MONITOR_SIGLEVEL_MAX;
			prioThreshold.Value = ParamPriorityMonitorSigLevel.PRIORITY_MONITOR_SIGLEVEL_DEFAULT;
			// Handlers are attached last, so only later user changes or OnUpdate assignments can
			// reach them. The eight channel combos share one handler, and the bell and chimes
			// combos each have their own.
			prioThreshold.ValueChanged += new System.EventHandler( OnPrioThresholdChanged );
			comboMicLine1.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			comboMicLine2.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			comboMicLine3.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			comboMicLine4.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			comboBell.IndexChanged += new System.EventHandler(this.OnBellPrioChanged);
			comboChimes.IndexChanged += new System.EventHandler(this.OnChimesPrioChanged);
			comboMicLine5.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			comboMicLine6.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			comboMicLine7.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			comboMicLine8.IndexChanged += new System.EventHandler(this.OnMicLinePrioChanged);
			base.OnInitialUpdate();
		}

		/// <summary>
		/// Stores the knob value in the configuration before asking for the write packet, so the
		/// packet is built after the new value is stored. It then flags the document and sends the
		/// packet.
		/// </summary>
		private void OnPrioThresholdChanged( object sender, EventArgs e )
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			// Update the parameter value
			config.Parameters.PriorityMonitorSigLevel.PriorityMonitorSignalLevel = prioThreshold.Value;

			// Update
			Document.IsModified = true;

			// Update AM
			this.TransmitUsbParameter( config.Parameters.PriorityMonitorSigLevel.GetParamWritePacket() );
		}

		/// <summary>
		/// Enum.Parse on the index text turns index 2 into "2" and then into the PriorityLevel
		/// whose value is 2. Parsing numeric text does not require a named member, so the stored
		/// level is exactly the index.
		/// </summary>
		private void OnChimesPrioChanged(object sender, System.EventArgs e)
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			// Update the parameter value
			config.Parameters.ChimesTonePriority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboChimes.SelectedIndex.ToString());

			// Update
			Document.IsModified = true;

			// Update AM
			this.TransmitUsbParameter( config.Parameters.ChimesTonePriority.GetParamWritePacket() );
		}

		/// <summary>
		/// Same sequence as the chimes handler, applied to BellTonePriority: store the level, flag
		/// the document, send the packet.
		/// </summary>
		private void OnBellPrioChanged(object sender, System.EventArgs e)
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;

			// Update the parameter value
			config.Parameters.BellTonePriority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboBell.SelectedIndex.ToString());
									
			// Update
			Document.IsModified = true;

			// Update AM
			this.TransmitUsbParameter( config.Parameters.BellTonePriority.GetParamWritePacket() );
		}

		/// <summary>
		/// Shared handler for the eight channel combos. It picks the channel by comparing the
		/// sender reference against each combo field.
		/// </summary>
		private void OnMicLinePrioChanged(object sender, System.EventArgs e)
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;
			// Stays null when the sender is none of the eight combos. In that case the document is
			// not flagged and nothing is sent.
			BaseUsbPacket packet = null;

			// Each branch stores the parsed level in its own ChannelNPriority and then builds that
			// parameter's write packet from the updated value.
			if (sender == comboMicLine1)
			{
				config.Parameters.Channel1Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine1.SelectedIndex.ToString());
				packet = config.Parameters.Channel1Priority.GetParamWritePacket();
			}
			else if (sender == comboMicLine2)
			{
				config.Parameters.Channel2Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine2.SelectedIndex.ToString());
				packet = config.Parameters.Channel2Priority.GetParamWritePacket();
			}
			else if (sender == comboMicLine3)
			{
				config.Parameters.Channel3Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine3.SelectedIndex.ToString());
				packet = config.Parameters.Channel3Priority.GetParamWritePacket();
			}
			else if (sender == comboMicLine4)
			{
				config.Parameters.Channel4Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine4.SelectedIndex.ToString());
				packet = config.Parameters.Channel4Priority.GetParamWritePacket();
			}
			else if (sender == comboMicLine5)
			{
				config.Parameters.Channel5Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine5.SelectedIndex.ToString());
				packet = config.Parameters.Channel5Priority.GetParamWritePacket();
			}
			else if (sender == comboMicLine6)
			{
				config.Parameters.Channel6Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine6.SelectedIndex.ToString());
				packet = config.Parameters.Channel6Priority.GetParamWritePacket();
			}
			else if (sender == comboMicLine7)
			{
				config.Parameters.Channel7Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine7.SelectedIndex.ToString());
				packet = config.Parameters.Channel7Priority.GetParamWritePacket();
			}
			else if (sender == comboMicLine8)
			{
				config.Parameters.Channel8Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine8.SelectedIndex.ToString());
				packet = config.Parameters.Channel8Priority.GetParamWritePacket();
			}

			// The document is only flagged and the packet only sent when some branch matched.
			if (packet != null)
			{
				// Update
				Document.IsModified = true;
				this.TransmitUsbParameter( packet );
			}
		}

		/// <summary>
		/// Pushes configuration values into the controls. Casting a level to int gives the combo
		/// index, so a level of value 4 selects "4 (Highest)". This depends on the five entries
		/// added in OnInitialUpdate.
		/// </summary>
		public override void OnUpdate()
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;
            // Sets the knob from the stored signal level. The knob's range was set earlier in
            // OnInitialUpdate.
            prioThreshold.Value = config.Parameters.PriorityMonitorSigLevel.PriorityMonitorSignalLevel;
			comboMicLine1.SelectedIndex = (int)config.Parameters.Channel1Priority.ChannelPriority;
			comboMicLine2.SelectedIndex = (int)config.Parameters.Channel2Priority.ChannelPriority;
			comboMicLine3.SelectedIndex = (int)config.Parameters.Channel3Priority.ChannelPriority;
			comboMicLine4.SelectedIndex = (int)config.Parameters.Channel4Priority.ChannelPriority;
			comboMicLine5.SelectedIndex = (int)config.Parameters.Channel5Priority.ChannelPriority;
			comboMicLine6.SelectedIndex = (int)config.Parameters.Channel6Priority.ChannelPriority;
			comboMicLine7.SelectedIndex = (int)config.Parameters.Channel7Priority.ChannelPriority;
			comboMicLine8.SelectedIndex = (int)config.Parameters.Channel8Priority.ChannelPriority;
			comboBell.SelectedIndex     = (int)config.Parameters.BellTonePriority.ChannelPriority;
			comboChimes.SelectedIndex   = (int)config.Parameters.ChimesTonePriority.ChannelPriority;
			// Base update runs after all ten selections and the knob have been set.
			base.OnUpdate();
		}

		/// <summary>
		/// Copies every control value into the configuration using the same Enum.Parse mapping as
		/// the handlers. Unlike the handlers, it neither flags the document nor transmits anything.
		/// It always reports success.
		/// </summary>
		public override bool OnSave()
		{
			AM.Protocol.Config.AM config = (AM.Protocol.Config.AM)Document;
            config.Parameters.PriorityMonitorSigLevel.PriorityMonitorSignalLevel = prioThreshold.Value;
			config.Parameters.Channel1Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine1.SelectedIndex.ToString());
			config.Parameters.Channel2Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine2.SelectedIndex.ToString());
			config.Parameters.Channel3Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine3.SelectedIndex.ToString());
			config.Parameters.Channel4Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine4.SelectedIndex.ToString());
			config.Parameters.Channel5Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine5.SelectedIndex.ToString());
			config.Parameters.Channel6Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine6.SelectedIndex.ToString());
			config.Parameters.Channel7Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine7.SelectedIndex.ToString());
			config.Parameters.Channel8Priority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboMicLine8.SelectedIndex.ToString());
			config.Parameters.BellTonePriority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboBell.SelectedIndex.ToString());
			config.Parameters.ChimesTonePriority.ChannelPriority = (ParamChannelPriority.PriorityLevel)Enum.Parse(typeof(ParamChannelPriority.PriorityLevel), comboChimes.SelectedIndex.ToString());
			return true;
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is only released on an explicit dispose, not during
			// finalisation.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Base cleanup runs whether or not disposing is true.
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriorityControl));
			this.labelMicLine1 = new System.Windows.Forms.Label();
			this.labelMicLine2 = new System.Windows.Forms.Label();
			this.labelMicLine3 = new System.Windows.Forms.Label();
			this.labelMicLine4 = new System.Windows.Forms.Label();
			this.labelMicLine5 = new System.Windows.Forms.Label();
			this.labelMicLine6 = new System.Windows.Forms.Label();
			this.labelMicLine7 = new System.Windows.Forms.Label();
			this.labelMicLine8 = new System.Windows.Forms.Label();
			this.labelBell = new System.Windows.Forms.Label();
			this.labelChimes = new System.Windows.Forms.Label();
			this.comboChimes = new AM.Gui.Controls.ComboBoxControl();
			this.comboBell = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine8 = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine7 = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine6 = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine5 = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine4 = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine3 = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine2 = new AM.Gui.Controls.ComboBoxControl();
			this.comboMicLine1 = new AM.Gui.Controls.ComboBoxControl();
            this.labelThreshold = new System.Windows.Forms.Label();
            this.labeldB = new System.Windows.Forms.Label();
            this.prioThreshold = new AM.Gui.Controls.KnobSmallEditorControl();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMicLine1
            // 
            this.labelMicLine1.AutoSize = true;
            this.labelMicLine1.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine1.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine1, "");
            this.labelMicLine1.Location = new System.Drawing.Point(69, 132);
            this.labelMicLine1.Name = "labelMicLine1";
            this.labelMicLine1.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine1.TabIndex = 3;
            this.labelMicLine1.Text = "IdMicLine1";
            // 
            // labelMicLine2
            // 
            this.labelMicLine2.AutoSize = true;
            this.labelMicLine2.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine2.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine2, "");
            this.labelMicLine2.Location = new System.Drawing.Point(69, 159);
            this.labelMicLine2.Name = "labelMicLine2";
            this.labelMicLine2.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine2.TabIndex = 5;
            this.labelMicLine2.Text = "IdMicLine2";
            // 
            // labelMicLine3
            // 
            this.labelMicLine3.AutoSize = true;
            this.labelMicLine3.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine3.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine3, "");
            this.labelMicLine3.Location = new System.Drawing.Point(69, 186);
            this.labelMicLine3.Name = "labelMicLine3";
            this.labelMicLine3.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine3.TabIndex = 7;
            this.labelMicLine3.Text = "IdMicLine3";
            // 
            // labelMicLine4
            // 
            this.labelMicLine4.AutoSize = true;
            this.labelMicLine4.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine4.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine4, "");
            this.labelMicLine4.Location = new System.Drawing.Point(69, 213);
            this.labelMicLine4.Name = "labelMicLine4";
            this.labelMicLine4.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine4.TabIndex = 9;
            this.labelMicLine4.Text = "IdMicLine4";
            // 
            // labelMicLine5
            // 
            this.labelMicLine5.AutoSize = true;
            this.labelMicLine5.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine5.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine5, "");
            this.labelMicLine5.Location = new System.Drawing.Point(69, 240);
            this.labelMicLine5.Name = "labelMicLine5";
            this.labelMicLine5.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine5.TabIndex = 11;
            this.labelMicLine5.Text = "IdMicLine5";
            // 
            // labelMicLine6
            // 
            this.labelMicLine6.AutoSize = true;
            this.labelMicLine6.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine6.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine6, "");
            this.labelMicLine6.Location = new System.Drawing.Point(69, 267);
            this.labelMicLine6.Name = "labelMicLine6";
            this.labelMicLine6.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine6.TabIndex = 13;
            this.labelMicLine6.Text = "IdMicLine6";
            // 
            // labelMicLine7
            // 
            this.labelMicLine7.AutoSize = true;
            this.labelMicLine7.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine7.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine7, "");
            this.labelMicLine7.Location = new System.Drawing.Point(69, 294);
            this.labelMicLine7.Name = "labelMicLine7";
            this.labelMicLine7.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine7.TabIndex = 15;
            this.labelMicLine7.Text = "IdMicLine7";
            // 
            // labelMicLine8
            // 
            this.labelMicLine8.AutoSize = true;
            this.labelMicLine8.BackColor = System.Drawing.Color.Transparent;
            this.labelMicLine8.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelMicLine8, "");
            this.labelMicLine8.Location = new System.Drawing.Point(69, 321);
            this.labelMicLine8.Name = "labelMicLine8";
            this.labelMicLine8.Size = new System.Drawing.Size(59, 13);
            this.labelMicLine8.TabIndex = 17;
            this.labelMicLine8.Text = "IdMicLine8";
            // 
            // labelBell
            // 
            this.labelBell.AutoSize = true;
            this.labelBell.BackColor = System.Drawing.Color.Transparent;
            this.labelBell.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelBell, "");
            this.labelBell.Location = new System.Drawing.Point(69, 401);
            this.labelBell.Name = "labelBell";
            this.labelBell.Size = new System.Drawing.Size(33, 13);
            this.labelBell.TabIndex = 19;
            this.labelBell.Text = "IdBell";
            // 
            // labelChimes
            // 
            this.labelChimes.AutoSize = true;
            this.labelChimes.BackColor = System.Drawing.Color.Transparent;
            this.labelChimes.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelChimes, "");
            this.labelChimes.Location = new System.Drawing.Point(69, 428);
            this.labelChimes.Name = "labelChimes";
            this.labelChimes.Size = new System.Drawing.Size(50, 13);
            this.labelChimes.TabIndex = 21;
            this.labelChimes.Text = "IdChimes";
            // 
            // comboChimes
            // 
            this.comboChimes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboChimes.BackgroundImage")));
            this.comboChimes.Location = new System.Drawing.Point(141, 422);
            this.comboChimes.Name = "comboChimes";
            this.comboChimes.Size = new System.Drawing.Size(173, 25);
            this.comboChimes.TabIndex = 22;
            this.comboChimes.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboBell
            // 
            this.comboBell.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBell.BackgroundImage")));
            this.comboBell.Location = new System.Drawing.Point(141, 395);
            this.comboBell.Name = "comboBell";
            this.comboBell.Size = new System.Drawing.Size(173, 25);
            this.comboBell.TabIndex = 20;
            this.comboBell.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine8
            // 
            this.comboMicLine8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine8.BackgroundImage")));
            this.comboMicLine8.Location = new System.Drawing.Point(141, 315);
            this.comboMicLine8.Name = "comboMicLine8";
            this.comboMicLine8.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine8.TabIndex = 18;
            this.comboMicLine8.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine7
            // 
            this.comboMicLine7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine7.BackgroundImage")));
            this.comboMicLine7.Location = new System.Drawing.Point(141, 288);
            this.comboMicLine7.Name = "comboMicLine7";
            this.comboMicLine7.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine7.TabIndex = 16;
            this.comboMicLine7.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine6
            // 
            this.comboMicLine6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine6.BackgroundImage")));
            this.comboMicLine6.Location = new System.Drawing.Point(141, 261);
            this.comboMicLine6.Name = "comboMicLine6";
            this.comboMicLine6.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine6.TabIndex = 14;
            this.comboMicLine6.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine5
            // 
            this.comboMicLine5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine5.BackgroundImage")));
            this.comboMicLine5.Location = new System.Drawing.Point(141, 234);
            this.comboMicLine5.Name = "comboMicLine5";
            this.comboMicLine5.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine5.TabIndex = 12;
            this.comboMicLine5.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine4
            // 
            this.comboMicLine4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine4.BackgroundImage")));
            this.comboMicLine4.Location = new System.Drawing.Point(141, 207);
            this.comboMicLine4.Name = "comboMicLine4";
            this.comboMicLine4.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine4.TabIndex = 10;
            this.comboMicLine4.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine3
            // 
            this.comboMicLine3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine3.BackgroundImage")));
            this.comboMicLine3.Location = new System.Drawing.Point(141, 180);
            this.comboMicLine3.Name = "comboMicLine3";
            this.comboMicLine3.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine3.TabIndex = 8;
            this.comboMicLine3.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine2
            // 
            this.comboMicLine2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine2.BackgroundImage")));
            this.comboMicLine2.Location = new System.Drawing.Point(141, 153);
            this.comboMicLine2.Name = "comboMicLine2";
            this.comboMicLine2.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine2.TabIndex = 6;
            this.comboMicLine2.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // comboMicLine1
            // 
            this.comboMicLine1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboMicLine1.BackgroundImage")));
            this.comboMicLine1.Location = new System.Drawing.Point(141, 126);
            this.comboMicLine1.Name = "comboMicLine1";
            this.comboMicLine1.Size = new System.Drawing.Size(173, 25);
            this.comboMicLine1.TabIndex = 4;
            this.comboMicLine1.ValidationRule = Alletor.Framework.Controls.EditValidationRule.None;
            // 
            // labelThreshold
            // 
            this.labelThreshold.AutoSize = true;
            this.labelThreshold.BackColor = System.Drawing.Color.Transparent;
            this.labelThreshold.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labelThreshold, "");
            this.labelThreshold.Location = new System.Drawing.Point(202, 40);
            this.labelThreshold.Name = "labelThreshold";
            this.labelThreshold.Size = new System.Drawing.Size(94, 13);
            this.labelThreshold.TabIndex = 23;
            this.labelThreshold.Text = "IdPriorityThreshold";
            // 
            // labeldB
            // 
            this.labeldB.AutoSize = true;
            this.labeldB.BackColor = System.Drawing.Color.Transparent;
            this.labeldB.ForeColor = System.Drawing.Color.DarkGray;
            this.staticControlExtender.SetLocalisationId(this.labeldB, "");
            this.labeldB.Location = new System.Drawing.Point(202, 80);
            this.labeldB.Name = "labeldB";
            this.labeldB.Size = new System.Drawing.Size(29, 13);
            this.labeldB.TabIndex = 24;
            this.labeldB.Text = "IddB";
            // 
            // prioThreshold
            // 
            this.prioThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(46)))), ((int)(((byte)(46)))));
            this.prioThreshold.IsLogScale = false;
            this.prioThreshold.KnobRounding = 1;
            this.prioThreshold.Location = new System.Drawing.Point(140, 20);
            this.prioThreshold.MaxValue = 0;
            this.prioThreshold.MinValue = -48;
            this.prioThreshold.Name = "prioThreshold";
            this.prioThreshold.Size = new System.Drawing.Size(73, 81);
            this.prioThreshold.TabIndex = 25;
            this.prioThreshold.Value = 0;
            // 
            // PriorityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundImage = global::AM.Gui.Properties.Resources.Priority;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.labelThreshold);
            this.Controls.Add(this.labeldB);
            this.Controls.Add(this.prioThreshold);
            this.Controls.Add(this.labelChimes);
            this.Controls.Add(this.labelBell);
            this.Controls.Add(this.labelMicLine8);
            this.Controls.Add(this.labelMicLine7);
            this.Controls.Add(this.labelMicLine6);
            this.Controls.Add(this.labelMicLine5);
            this.Controls.Add(this.labelMicLine4);
            this.Controls.Add(this.labelMicLine3);
            this.Controls.Add(this.labelMicLine2);
            this.Controls.Add(this.labelMicLine1);
            this.Controls.Add(this.comboChimes);
            this.Controls.Add(this.comboBell);
            this.Controls.Add(this.comboMicLine8);
            this.Controls.Add(this.comboMicLine7);
            this.Controls.Add(this.comboMicLine6);
            this.Controls.Add(this.comboMicLine5);
            this.Controls.Add(this.comboMicLine4);
            this.Controls.Add(this.comboMicLine3);
            this.Controls.Add(this.comboMicLine2);
            this.Controls.Add(this.comboMicLine1);
            this.Name = "PriorityControl";
            this.Size = new System.Drawing.Size(365, 481);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
