/*
 * Edits one gain level in dB through a slider and a numeric edit box that are kept in step, plus a
 * mute button and a level meter. Every value path snaps to half-dB steps through
 * CalculateHalfDbIncrement, and the designer limits both slider and edit box to -96..12. User
 * changes from the slider or the edit box raise ValueChanged, and a mute click raises
 * MuteValueChanged. Setting Value, ValueAsParameterVolume or Muted from code only updates the
 * display and raises nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AM.Protocol.Parameters;

namespace AM.Gui.Controls
{
  public class MicLineControl : System.Windows.Forms.UserControl
  {
    public event System.EventHandler ValueChanged;
    public event System.EventHandler MuteValueChanged;
    /// <summary>
    /// One shared EventArgs instance, reused for every slider-driven ValueChanged.
    /// </summary>
    private System.EventArgs eventArgs = new EventArgs();
    
    public MicLineControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Initialise the slider/editbox
      this.Value = editValue.MinValue;

      // Hook any control events we are interested in
      editValue.Validated += new System.EventHandler(OnEditValueValidated);
      this.muteButton.Click += new System.EventHandler(OnMuteValueChanged);
      // The slider handler is hooked after the initial Value is set, so start-up does not raise
      // ValueChanged.
      slider.ValueChanged += new ValueChangedHandler(OnSliderValueChanged);
    }

    /// <summary>
    /// Hides the base Enabled so that disabling the control also turns off slider thumb tracking.
    /// </summary>
    new public bool Enabled
    {
      get { return base.Enabled; }
      set 
      { 
        slider.ThumbTrackEnabled = value; 
        base.Enabled = value; 
      }
    }

    public MetreControl Metre 
    {
      get { return this.metre; }
    }

    public bool Muted
    {
      get { return this.muteButton.Activated;}
      set 
      { 
        // Writing the same mute state is skipped; neither path raises MuteValueChanged.
        if (this.muteButton.Activated == value) return;
        this.muteButton.Activated = value;
      }
    }
    
    /// <summary>
    /// Runs after the edit box validates. It clamps the value to MinValue..MaxValue, snaps it to
    /// half dB, shows it with two decimals, selects the text, moves the slider and then notifies
    /// listeners.
    /// </summary>
    private void OnEditValueValidated(object sender, System.EventArgs e)
    {
      // Make sure the value is within range
      if (editValue.NumericValue > editValue.MaxValue)
        editValue.NumericValue = editValue.MaxValue;
      else if (editValue.NumericValue < editValue.MinValue)
        editValue.NumericValue = editValue.MinValue;
      // For example, a typed 3.3 becomes 3.5 here.
      double value = CalculateHalfDbIncrement(editValue.NumericValue);

      // Writes back only when rounding changed the number.
      if (editValue.NumericValue != value)
        editValue.NumericValue = value;

      // Format the editbox value to 2 dp
      editValue.Text = value.ToString("N2");
      editValue.SelectAll();

      // Sync the slider
      slider.Value = editValue.NumericValue;
             
      // Notify anyone interested
      OnValueChanged(e);
    }

    private void OnMuteValueChanged(Object sender, System.EventArgs e)
    {
      OnMuteValueChanged(e);
    }

    public void OnMuteValueChanged(System.EventArgs e)
    {
      if (this.MuteValueChanged != null) MuteValueChanged(this, e);
    }
    
    public void OnValueChanged ( System.EventArgs e ) 
    {
      if ( ValueChanged != null ) ValueChanged ( this, e );
    }

    private void OnSliderValueChanged(object sender, ValueChangedEventArgs e)
    {
      // The edit box receives the rounded value, but the slider keeps its own raw value, which the
      // Value getter returns.
      editValue.NumericValue = CalculateHalfDbIncrement(slider.Value);
      this.OnValueChanged(eventArgs);
    }

    /// <summary>
    /// Gets/sets the Value, this public property wraps the contained slider control.
    /// </summary>
    [BrowsableAttribute(false),DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public double Value
    {
      // Returns the slider's position, which may not be on a half-dB step if the slider moved
      // itself.
      get {return this.slider.Value;}
      set
      {
        // Compares the rounded value with the edit box, not the slider, to decide whether there is
        // anything to do.
        double newValue = CalculateHalfDbIncrement(value);
        // Check if we have anything to do
        if (editValue.NumericValue == newValue) return;

        // Set the cached members to the new values
        editValue.NumericValue = newValue;
        
        // Set the value of the slider control (no need to notify the world, thats our job).
        slider.Value = newValue;
      }
    }

    /// <summary>
    /// Gets/sets the value as a parameter volume, this public property wraps the contained slider control.
    /// </summary>
    public byte ValueAsParameterVolume
    {
      // Converts the edit box's dB value through VirtualVolumeConverter to the byte used as the
      // parameter volume.
      get {return VirtualVolumeConverter.GetVirtualVolumeFromDb(editValue.NumericValue);}
      set
      {
        // This path does not snap to half dB; the converted value goes into the edit box and the
        // slider as it is.
        editValue.NumericValue = VirtualVolumeConverter.GetVirtualVolume((int)value);
        // Set the value of the slider control (no need to notify the world, thats our job).
        slider.Value = editValue.NumericValue;
      }
    }

    private double CalculateHalfDbIncrement(double value)
    {
      // Doubles the value, rounds to the nearest whole number and halves it: 3.2 gives 6.4, then
      // 6, then 3.0. Math.Round sends ties to the even number, so 0.25 gives 0 and 0.75 gives 1.0.
      return Math.Round(value*2)/2;
    }

    public bool EditorHasFocus
    {
      get { return editValue.Focused;}
    }

    #region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Alletor.Framework.Controls.NumericEditControl editValue;
    private AM.Gui.Controls.LedButton muteButton;
    private AM.Gui.Controls.Sliderx18Control slider;
    private AM.Gui.Controls.MetreControl metre;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // When disposing, releases the designer's component container before the base control cleans
      // up.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MicLineControl));
      this.editValue = new Alletor.Framework.Controls.NumericEditControl();
      this.metre = new AM.Gui.Controls.MetreControl();
      this.slider = new AM.Gui.Controls.Sliderx18Control();
      this.muteButton = new AM.Gui.Controls.LedButton();
      this.SuspendLayout();
      // 
      // editValue
      // 
      this.editValue.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(23)), ((System.Byte)(23)), ((System.Byte)(23)));
      this.editValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.editValue.DecimalPlaces = 2;
      this.editValue.DependentField = "";
      this.editValue.Editable = true;
      this.editValue.FieldName = "Db";
      this.editValue.ForeColor = System.Drawing.Color.DarkGray;
      this.editValue.Location = new System.Drawing.Point(7, 223);
      this.editValue.MaxValue = 12;
      this.editValue.MinValue = -96;
      this.editValue.Name = "editValue";
      this.editValue.Required = true;
      this.editValue.Size = new System.Drawing.Size(55, 20);
      this.editValue.TabIndex = 2;
      this.editValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.editValue.ValidationRule = Alletor.Framework.Controls.NumericValidationRule.BetweenMinAndMax;
      // 
      // metre
      // 
      this.metre.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("metre.BackgroundImage")));
      this.metre.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.metre.DrawPeak = false;
      this.metre.Inverted = false;
      this.metre.Location = new System.Drawing.Point(7, 7);
      this.metre.Name = "metre";
      this.metre.Size = new System.Drawing.Size(25, 214);
      this.metre.TabIndex = 0;
      this.metre.TabStop = false;
      this.metre.Value = 0;
      // 
      // slider
      // 
      this.slider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("slider.BackgroundImage")));
      this.slider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.slider.Location = new System.Drawing.Point(33, 5);
      this.slider.MaximumValue = 12;
      this.slider.MinimumValue = -96;
      this.slider.Name = "slider";
      this.slider.Size = new System.Drawing.Size(41, 214);
      this.slider.TabIndex = 1;
      this.slider.TabStop = false;
      this.slider.ThumbTrackEnabled = true;
      // 
      // muteButton
      // 
      this.muteButton.Activated = false;
      this.muteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("muteButton.BackgroundImage")));
      this.muteButton.Colour = AM.Gui.Controls.LedButton.LedColour.Red;
      this.muteButton.CommandText = "IdMute";
      this.muteButton.Location = new System.Drawing.Point(-1, 250);
      this.muteButton.Name = "muteButton";
      this.muteButton.Size = new System.Drawing.Size(69, 36);
      this.muteButton.TabIndex = 3;
      this.muteButton.TabStop = false;
      // 
      // MicLineControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.BackgroundImage = AM.Gui.Properties.Resources.ControlBackground;
      this.Controls.Add(this.metre);
      this.Controls.Add(this.slider);
      this.Controls.Add(this.muteButton);
      this.Controls.Add(this.editValue);
      this.Name = "MicLineControl";
      this.Size = new System.Drawing.Size(84, 288);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
