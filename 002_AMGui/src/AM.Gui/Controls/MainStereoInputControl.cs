/*
 * Shows four stereo input buttons and an off button as a one-of-five selector for a BGM channel.
 * The BgmChannel property is the single source of the lit state: it clears every button and then
 * lights the one that matches. Each button click sets BgmChannel and then raises ValueChanged,
 * with _isBusy held true around both steps. Setting BgmChannel from code changes the lights but
 * raises no event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Protocol.Parameters;

namespace AM.Gui.Controls
{
  public class MainStereoInputControl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Backing value for BgmChannel; it keeps the enum's default until BgmChannel is first set with
    /// a different value.
    /// </summary>
    private AM.Protocol.Parameters.ParamActiveBgm.BgmChannel bgmChannel;
    /// <summary>
    /// True only while a click handler is setting BgmChannel and raising ValueChanged, so code
    /// reacting to the event can tell the change came from a button.
    /// </summary>
    public bool _isBusy;
  
    public event System.EventHandler ValueChanged;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private AM.Gui.Controls.LedButton stereoInputButton1;
    private AM.Gui.Controls.LedButton stereoInputButton2;
    private AM.Gui.Controls.LedButton stereoInputButton3;
    private AM.Gui.Controls.LedButton stereoInputButton4;
    private AM.Gui.Controls.LedButton stereoOffButton;

    public MainStereoInputControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      this.stereoInputButton1.Click +=new System.EventHandler(this.OnStereoInputButton1Click);
      this.stereoInputButton2.Click +=new System.EventHandler(this.OnStereoInputButton2Click);
      this.stereoInputButton3.Click +=new System.EventHandler(this.OnStereoInputButton3Click);
      this.stereoInputButton4.Click +=new System.EventHandler(this.OnStereoInputButton4Click);
      this.stereoOffButton.Click +=new System.EventHandler(this.OnStereoInputButtonOffClick);
      // Lights the off button at start-up directly, without going through BgmChannel, so the
      // backing field is not changed here.
      this.stereoOffButton.Activated = true;
    }

    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible), Browsable(true)]
    public AM.Protocol.Parameters.ParamActiveBgm.BgmChannel BgmChannel
    {
      get {return this.bgmChannel;}
      set
      {
        // Setting the same channel again is a no-op, so the buttons are not cleared and relit.
        if (bgmChannel == value) return;
        bgmChannel = value;
        // All five buttons are cleared first so that at most one ends up lit; a channel value
        // outside the five handled below leaves every button dark.
        this.stereoInputButton1.Activated = false;
        this.stereoInputButton2.Activated = false;
        this.stereoInputButton3.Activated = false;
        this.stereoInputButton4.Activated = false;
        this.stereoOffButton.Activated = false;
        if (bgmChannel == ParamActiveBgm.BgmChannel.BGM_1)
        {
          this.stereoInputButton1.Activated = true;
        }            
        else if (bgmChannel == ParamActiveBgm.BgmChannel.BGM_2)
        {
          this.stereoInputButton2.Activated = true;
        }           
        else if (bgmChannel == ParamActiveBgm.BgmChannel.BGM_3)
        {
          this.stereoInputButton3.Activated = true;
        }          
        else if(bgmChannel == ParamActiveBgm.BgmChannel.BGM_4)
        {
          this.stereoInputButton4.Activated = true;
        }
        else if(bgmChannel == ParamActiveBgm.BgmChannel.BGM_OFF)
        {
          this.stereoOffButton.Activated = true;
        }
      }                
    }

    /// <summary>
    /// Raises ValueChanged even when the clicked channel was already selected, because the setter's
    /// early return does not stop OnValueChanged.
    /// </summary>
    private void OnStereoInputButton1Click(object sender, System.EventArgs e)
    {
       _isBusy = true;
       this.BgmChannel = ParamActiveBgm.BgmChannel.BGM_1;
       this.OnValueChanged(e);
       _isBusy = false;
    }
   
    private void OnStereoInputButton2Click(object sender, System.EventArgs e)
    {
      _isBusy = true;
      this.BgmChannel = ParamActiveBgm.BgmChannel.BGM_2;
      this.OnValueChanged(e);
      _isBusy = false;
    }

    private void OnStereoInputButton3Click(object sender, System.EventArgs e)
    {
      _isBusy = true;
      this.BgmChannel = ParamActiveBgm.BgmChannel.BGM_3;
      this.OnValueChanged(e);
      _isBusy = false;
    }

    private void OnStereoInputButton4Click(object sender, System.EventArgs e)
    {
      _isBusy = true;
      this.BgmChannel = ParamActiveBgm.BgmChannel.BGM_4;
      this.OnValueChanged(e);
      _isBusy = false;
    }

    private void OnStereoInputButtonOffClick(object sender, System.EventArgs e)
    {
      _isBusy = true;
      this.BgmChannel = ParamActiveBgm.BgmChannel.BGM_OFF;
      this.OnValueChanged(e);
      _isBusy = false;
    }

    /// <summary>
    /// Raises ValueChanged only if a handler is attached; clicks call this, while setting
    /// BgmChannel does not.
    /// </summary>
    public void OnValueChanged(System.EventArgs e)
    {
      if (this.ValueChanged != null) ValueChanged(this, e);
    }

    /// <summary>
    /// When disposing, releases the designer's component container before the base control cleans
    /// up.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// This method is required for Windows.Forms Designer support.
    /// Do not change the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainStereoInputControl));
      this.stereoOffButton = new AM.Gui.Controls.LedButton();
      this.stereoInputButton4 = new AM.Gui.Controls.LedButton();
      this.stereoInputButton3 = new AM.Gui.Controls.LedButton();
      this.stereoInputButton2 = new AM.Gui.Controls.LedButton();
      this.stereoInputButton1 = new AM.Gui.Controls.LedButton();
      this.SuspendLayout();
      // 
      // stereoOffButton
      // 
      this.stereoOffButton.Activated = false;
      this.stereoOffButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stereoOffButton.BackgroundImage")));
      this.stereoOffButton.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
      this.stereoOffButton.CommandText = "IdOff";
      this.stereoOffButton.Location = new System.Drawing.Point(3, 172);
      this.stereoOffButton.MutexOn = true;
      this.stereoOffButton.Name = "stereoOffButton";
      this.stereoOffButton.Size = new System.Drawing.Size(87, 36);
      this.stereoOffButton.TabIndex = 4;
      this.stereoOffButton.TabStop = false;
      // 
      // stereoInputButton4
      // 
      this.stereoInputButton4.Activated = false;
      this.stereoInputButton4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stereoInputButton4.BackgroundImage")));
      this.stereoInputButton4.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
      this.stereoInputButton4.CommandText = "IdStereo4";
      this.stereoInputButton4.Location = new System.Drawing.Point(4, 130);
      this.stereoInputButton4.MutexOn = true;
      this.stereoInputButton4.Name = "stereoInputButton4";
      this.stereoInputButton4.Size = new System.Drawing.Size(87, 36);
      this.stereoInputButton4.TabIndex = 3;
      this.stereoInputButton4.TabStop = false;
      // 
      // stereoInputButton3
      // 
      this.stereoInputButton3.Activated = false;
      this.stereoInputButton3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stereoInputButton3.BackgroundImage")));
      this.stereoInputButton3.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
      this.stereoInputButton3.CommandText = "IdStereo3";
      this.stereoInputButton3.Location = new System.Drawing.Point(4, 88);
      this.stereoInputButton3.MutexOn = true;
      this.stereoInputButton3.Name = "stereoInputButton3";
      this.stereoInputButton3.Size = new System.Drawing.Size(87, 36);
      this.stereoInputButton3.TabIndex = 2;
      this.stereoInputButton3.TabStop = false;
      // 
      // stereoInputButton2
      // 
      this.stereoInputButton2.Activated = false;
      this.stereoInputButton2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stereoInputButton2.BackgroundImage")));
      this.stereoInputButton2.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
      this.stereoInputButton2.CommandText = "IdStereo2";
      this.stereoInputButton2.Location = new System.Drawing.Point(3, 46);
      this.stereoInputButton2.MutexOn = true;
      this.stereoInputButton2.Name = "stereoInputButton2";
      this.stereoInputButton2.Size = new System.Drawing.Size(88, 36);
      this.stereoInputButton2.TabIndex = 1;
      this.stereoInputButton2.TabStop = false;
      // 
      // stereoInputButton1
      // 
      this.stereoInputButton1.Activated = false;
      this.stereoInputButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stereoInputButton1.BackgroundImage")));
      this.stereoInputButton1.Colour = AM.Gui.Controls.LedButton.LedColour.Blue;
      this.stereoInputButton1.CommandText = "IdStereo1";
      this.stereoInputButton1.Location = new System.Drawing.Point(4, 4);
      this.stereoInputButton1.MutexOn = true;
      this.stereoInputButton1.Name = "stereoInputButton1";
      this.stereoInputButton1.Size = new System.Drawing.Size(87, 36);
      this.stereoInputButton1.TabIndex = 0;
      this.stereoInputButton1.TabStop = false;
      // 
      // MainStereoInputControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = AM.Gui.Properties.Resources.ControlBackground;
      this.Controls.Add(this.stereoOffButton);
      this.Controls.Add(this.stereoInputButton4);
      this.Controls.Add(this.stereoInputButton3);
      this.Controls.Add(this.stereoInputButton2);
      this.Controls.Add(this.stereoInputButton1);
      this.Name = "MainStereoInputControl";
      this.Size = new System.Drawing.Size(94, 212);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
