/*
 * Shows the processing chain as a grid of buttons: eight mic/line inputs and four stereo inputs,
 * each with input, dynamics and EQ buttons, plus one line-output row and one amp-output row, each
 * with EQ, delay, dynamics and output buttons. Each button's state is read from the loaded AM
 * document: Active, Bypassed or Muted. A left click opens the editing dialog for that block. A
 * right click flips the matching flags in the document and hands every changed block to
 * TransmitDspBlock. It then posts a notice to ProcessingObserverService; after AttachObserver, the
 * control listens to DspBlockChanged and redraws the matching button from the document. Output
 * channels 1 and 2 share the line-output buttons, and channel 3 uses the amp-output buttons.
 */
using System;
using System.Windows.Forms;
using AM.Protocol.Dsp;
using AM.Protocol.Config;
using AM.Services;
using AMDocument = AM.Protocol.Config.AM;

namespace AM.Gui.Controls
{
    public partial class ProcessingControl : BaseDspControl
    {
        #region Construction / Disposal

        /// <summary>
        /// The designer sets every ProcessingButton to Active. They keep that state until
        /// OnInitialUpdate reads the real flags from the document.
        /// </summary>
        public ProcessingControl()
            : base()
		{
            this.InitializeComponent();
		}

        /// <summary>
        /// Frees the designer's component container, if one was created, before the base control
        /// runs its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components !=null)
                this.components.Dispose();
            
            base.Dispose(disposing);
        }

        #endregion

        #region Button Events

        /// <summary>
        /// Runs base.OnInitialUpdate first. The state pass at the end reads base.Document, so the
        /// document must be in place by the time this method returns from the base call.
        /// </summary>
        public override void OnInitialUpdate()
        {
            base.OnInitialUpdate();

            //Attach buttons to event handlers

            //Mic/Line
            inputMicLine1.MouseClick +=delegate(Object sender, MouseEventArgs e)
            {
                // Each handler passes a 1-based channel number and whether the right button was
                // used. For most blocks a right click toggles the block in place and any other
                // button opens a dialog; input buttons ignore right clicks entirely.
                MicLineInputClick(1, MouseButtons.Right == e.Button);
            };
            inputMicLine2.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineInputClick(2, MouseButtons.Right == e.Button);
            };
            inputMicLine3.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineInputClick(3, MouseButtons.Right == e.Button);
            };
            inputMicLine4.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineInputClick(4, MouseButtons.Right == e.Button);
            };
            inputMicLine5.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineInputClick(5, MouseButtons.Right == e.Button);
            };
            inputMicLine6.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineInputClick(6, MouseButtons.Right == e.Button);
            };
            inputMicLine7.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineInputClick(7, MouseButtons.Right == e.Button);
            };
            inputMicLine8.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineInputClick(8, MouseButtons.Right == e.Button);
            };

            // Dynamics buttons use the same 1-to-8 numbering as the input row, so row n always
            // refers to MicLineChannels[n - 1].
            dynamicsMicLine1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(1, MouseButtons.Right == e.Button);
            };
            dynamicsMicLine2.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(2, MouseButtons.Right == e.Button);
            };
            dynamicsMicLine3.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(3, MouseButtons.Right == e.Button);
            };
            dynamicsMicLine4.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(4, MouseButtons.Right == e.Button);
            };
            dynamicsMicLine5.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(5, MouseButtons.Right == e.Button);
            };
            dynamicsMicLine6.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(6, MouseButtons.Right == e.Button);
            };
            dynamicsMicLine7.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(7, MouseButtons.Right == e.Button);
            };
            dynamicsMicLine8.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineDynamicsClick(8, MouseButtons.Right == e.Button);
            };

            eqMicLine1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(1, MouseButtons.Right == e.Button);
            };
            eqMicLine2.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(2, MouseButtons.Right == e.Button);
            };
            eqMicLine3.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(3, MouseButtons.Right == e.Button);
            };
            eqMicLine4.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(4, MouseButtons.Right == e.Button);
            };
            eqMicLine5.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(5, MouseButtons.Right == e.Button);
            };
            eqMicLine6.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(6, MouseButtons.Right == e.Button);
            };
            eqMicLine7.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(7, MouseButtons.Right == e.Button);
            };
            eqMicLine8.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                MicLineEqClick(8, MouseButtons.Right == e.Button);
            };

            #region Stereo
            // Stereo rows are numbered 1 to 4 and map to StereoChannels[n - 1] in the handlers
            // below.
            inputStereo1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoInputClick(1, MouseButtons.Right == e.Button);
            };
            inputStereo2.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoInputClick(2, MouseButtons.Right == e.Button);
            };
            inputStereo3.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoInputClick(3, MouseButtons.Right == e.Button);
            };
            inputStereo4.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoInputClick(4, MouseButtons.Right == e.Button);
            };

            dynamicsStereo1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoDynamicsClick(1, MouseButtons.Right == e.Button);
            };
            dynamicsStereo2.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoDynamicsClick(2, MouseButtons.Right == e.Button);
            };
            dynamicsStereo3.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoDynamicsClick(3, MouseButtons.Right == e.Button);
            };
            dynamicsStereo4.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoDynamicsClick(4, MouseButtons.Right == e.Button);
            };

            eqStereo1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoEqClick(1, MouseButtons.Right == e.Button);
            };
            eqStereo2.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoEqClick(2, MouseButtons.Right == e.Button);
            };
            eqStereo3.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoEqClick(3, MouseButtons.Right == e.Button);
            };
            eqStereo4.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                StereoEqClick(4, MouseButtons.Right == e.Button);
            };
	        #endregion

            #region Output Blocks

            // Line-output buttons pass channel 1 and amp-output buttons pass channel 3. The
            // handlers widen channel 1 to cover channels 1 and 2. The EQ handlers also pass their
            // own button, because its current state decides which way the bypass is set.
            eqLineOutput1.MouseClick +=delegate(Object sender, MouseEventArgs e)
            {
                OutputEqClick(1, MouseButtons.Right == e.Button, this.eqLineOutput1);
            };
            eqAmpOutput1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                OutputEqClick(3, MouseButtons.Right == e.Button, this.eqAmpOutput1);
            };

            delayLineOutput1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                OutputDelayClick(1, MouseButtons.Right == e.Button);
            };
            delayAmpOutput1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                OutputDelayClick(3, MouseButtons.Right == e.Button);
            };

            dynamicsLineOutput1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                OutputDynamicsClick(1, MouseButtons.Right == e.Button);
            };
            dynamicsAmpOutput1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                OutputDynamicsClick(3, MouseButtons.Right == e.Button);
            };

            outputLineOutput1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                OutputLevelClick(1, MouseButtons.Right == e.Button);
            };
            outputAmpOutput1.MouseClick += delegate(Object sender, MouseEventArgs e)
            {
                OutputLevelClick(3, MouseButtons.Right == e.Button);
            };
            #endregion

            GetButtonVisibleStates();
            // Reads every block's flags from the document so the buttons match the loaded
            // configuration rather than the designer default.
            GetButtonInitialStates();
        }


		#endregion

        #region Saving

        /// <summary>
        /// Nothing is stored by this control itself. Edits are written to the document and
        /// transmitted as they happen, so saving defers entirely to the base class.
        /// </summary>
        public override bool OnSave()
        {
            return base.OnSave();
        }

		#endregion

        #region Helpers

        private void GetButtonVisibleStates()
        {

        }
        #endregion

        #region Observer Methods

        /// <summary>
        /// Routes a change notice to the setter for that channel group. Unknown channel types are
        /// ignored, and each setter drops indexes outside its own range, so stray notices change
        /// nothing.
        /// </summary>
        private void OnDspBlockChangedNotice(ChannelTypes chanType, int chanIndex, DspBlockTypes blockType)
        {
            switch (chanType)
            {
                case ChannelTypes.MicLineInput:
                    this.SetMicLineBlockButton(chanIndex, blockType);
                    break;

                case ChannelTypes.StereoInput:
                    this.SetStereoBlockButton(chanIndex, blockType);
                    break;

                case ChannelTypes.Output:
                    this.SetOutputBlockButton(chanIndex, blockType);
                    break;

                default: return;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// DspBlockChanged is reached through the type name, so it is a static event. The service
        /// keeps a reference to this control until DetachObserver removes it, so every attach needs
        /// a matching detach.
        /// </summary>
        public void AttachObserver()
        {
            AM.Services.ProcessingObserverService.DspBlockChanged += new AM.Services.ProcessingObserverService.BlockChangedEventHandler(OnDspBlockChangedNotice);
        }

        public void DetachObserver()
        {
            // A fresh delegate can remove the one added by AttachObserver because delegate
            // equality compares target and method, not instance identity.
            AM.Services.ProcessingObserverService.DspBlockChanged -= new AM.Services.ProcessingObserverService.BlockChangedEventHandler(OnDspBlockChangedNotice);
        }

        #endregion

        #region Update Button States

        /// <summary>
        /// Refreshes each button through the same setters the observer uses. Stereo dynamics are
        /// keyed by StCompressor rather than Compressor. Outputs run for channels 1 to 3, so the
        /// line-output buttons finish with channel 2's state.
        /// </summary>
        private void GetButtonInitialStates()
        {
            for (int i = 0; i < 8; i++)
            {
                SetMicLineBlockButton(i + 1, DspBlockTypes.Filter);
                SetMicLineBlockButton(i + 1, DspBlockTypes.Compressor);
                SetMicLineBlockButton(i + 1, DspBlockTypes.Trim);
            }

            for (int i = 0; i < 4; i++)
            {
                SetStereoBlockButton(i + 1, DspBlockTypes.Filter);
                SetStereoBlockButton(i + 1, DspBlockTypes.StCompressor);
                SetStereoBlockButton(i + 1, DspBlockTypes.Trim);
            }


            for (int i = 0; i < 3; i++)
            {
                SetOutputBlockButton(i + 1, DspBlockTypes.Compressor);
                SetOutputBlockButton(i + 1, DspBlockTypes.Volume);
                SetOutputBlockButton(i + 1, DspBlockTypes.Delay);
                SetOutputBlockButton(i + 1, DspBlockTypes.Filter);
                SetOutputBlockButton(i + 1, DspBlockTypes.Crossover);
            }
        }

        private void SetMicLineBlockButton(int index, DspBlockTypes block)
        {
            // Only channels 1 to 8 have buttons. Any other index returns before the document is
            // touched, which also keeps the index - 1 lookups in range.
            if (index < 1 || index > 8) return;

            // The cast throws if Document is not an AM document; every setter and right-click
            // handler below depends on it.
            AMDocument doc = (AMDocument)base.Document;

            ProcessingButton.ProcessingState state = ProcessingButton.ProcessingState.Active;

            switch (block)
            {
                case DspBlockTypes.Filter:
                    // Only the first filter block decides the EQ button, even though a right click
                    // toggles every filter block on the channel.
                    if (doc.MicLineChannels[index - 1].FilterBlocks[0].Bypass)
                    {
                        state = ProcessingButton.ProcessingState.Bypassed;
                    }
                    else
                    {
                        state = ProcessingButton.ProcessingState.Active;
                    }

                    // Maps the 1-based channel to its button. The default case cannot be reached
                    // after the range guard above.
                    switch (index)
                    {
                        case 1: eqMicLine1.State = state; break;
                        case 2: eqMicLine2.State = state; break;
                        case 3: eqMicLine3.State = state; break;
                        case 4: eqMicLine4.State = state; break;
                        case 5: eqMicLine5.State = state; break;
                        case 6: eqMicLine6.State = state; break;
                        case 7: eqMicLine7.State = state; break;
                        case 8: eqMicLine8.State = state; break;
                        default: break;
                    }

                    break;

                case DspBlockTypes.Compressor:
                    // Compressor state is inverted relative to the filter check: an enabled
                    // compressor shows Active, and a disabled one shows Bypassed.
                    if (doc.MicLineChannels[index - 1].CompressorBlocks[0].CompressorEnabled)
                        state = ProcessingButton.ProcessingState.Active;
                    else
                        state = ProcessingButton.ProcessingState.Bypassed;

                    switch (index)
                    {
                        case 1: dynamicsMicLine1.State = state; break;
                        case 2: dynamicsMicLine2.State = state; break;
                        case 3: dynamicsMicLine3.State = state; break;
                        case 4: dynamicsMicLine4.State = state; break;
                        case 5: dynamicsMicLine5.State = state; break;
                        case 6: dynamicsMicLine6.State = state; break;
                        case 7: dynamicsMicLine7.State = state; break;
                        case 8: dynamicsMicLine8.State = state; break;
                        default: break;
                    }
                    break;

                case DspBlockTypes.Trim:
                    // The input button never reads the document; a Trim notice always leaves it
                    // Active.
                    state = ProcessingButton.ProcessingState.Active;

                    switch (index)
                    {
                        case 1: inputMicLine1.State = state; break;
                        case 2: inputMicLine2.State = state; break;
                        case 3: inputMicLine3.State = state; break;
                        case 4: inputMicLine4.State = state; break;
                        case 5: inputMicLine5.State = state; break;
                        case 6: inputMicLine6.State = state; break;
                        case 7: inputMicLine7.State = state; break;
                        case 8: inputMicLine8.State = state; break;
                        default: break;
                    }
                    break;

                default:
                    break;
            }
        }

        private void SetStereoBlockButton(int index, DspBlockTypes block)
        {
            // The stereo group has four channels, so indexes 1 to 4 pass and all others return.
            if (index < 1 || index > 4) return;

            AMDocument doc = (AMDocument)base.Document;

            ProcessingButton.ProcessingState state = ProcessingButton.ProcessingState.Active;

            switch (block)
            {
                case DspBlockTypes.Filter:
                    if (doc.StereoChannels[index - 1].FilterBlocks[0].Bypass)
                    {
                        state = ProcessingButton.ProcessingState.Bypassed;
                    }
                    else
                    {
                        state = ProcessingButton.ProcessingState.Active;
                    }

                    switch (index)
                    {
                        case 1: eqStereo1.State = state; break;
                        case 2: eqStereo2.State = state; break;
                        case 3: eqStereo3.State = state; break;
                        case 4: eqStereo4.State = state; break;
                        default: break;
                    }

                    break;

                case DspBlockTypes.StCompressor:
                    // Stereo dynamics read the first StCompressor block, matching the block type
                    // that StereoDynamicsClick toggles.
                    if (doc.StereoChannels[index - 1].StCompressorBlocks[0].CompressorEnabled)
                        state = ProcessingButton.ProcessingState.Active;
                    else
                        state = ProcessingButton.ProcessingState.Bypassed;

                    switch (index)
                    {
                        case 1: dynamicsStereo1.State = state; break;
                        case 2: dynamicsStereo2.State = state; break;
                        case 3: dynamicsStereo3.State = state; break;
                        case 4: dynamicsStereo4.State = state; break;
                        default: break;
                    }
                    break;

                case DspBlockTypes.Trim:
                    state = ProcessingButton.ProcessingState.Active;

                    switch (index)
                    {
                        case 1: inputStereo1.State = state; break;
                        case 2: inputStereo2.State = state; break;
                        case 3: inputStereo3.State = state; break;
                        case 4: inputStereo4.State = state; break;
                        default: break;
                    }
                    break;

                default:
                    break;
            }
        }

        private void SetOutputBlockButton(int index, DspBlockTypes block)
        {
            // Channels 1 to 3 pass, matching the three-pass loop in GetButtonInitialStates and the
            // channel numbers the output handlers notify.
            if (index < 1 || index > 3) return;

            AMDocument doc = (AMDocument)base.Document;

            ProcessingButton.ProcessingState state = ProcessingButton.ProcessingState.Active;

            switch (block)
            {
                case DspBlockTypes.Compressor:
                    if (doc.OutputChannels[index - 1].CompressorBlocks[0].CompressorEnabled)
                        state = ProcessingButton.ProcessingState.Active;
                    else
                        state = ProcessingButton.ProcessingState.Bypassed;

                    switch (index)
                    {
                        // Channels 1 and 2 write the same line button, so whichever channel was
                        // refreshed last sets what is shown.
                        case 1: case 2: dynamicsLineOutput1.State = state; break;
                        case 3: dynamicsAmpOutput1.State = state; break;
                        default: break;
                    }
                    break;

                case DspBlockTypes.Volume:
                    // Volume uses Muted instead of Bypassed, so the output button shows a third
                    // state that no input button uses.
                    if (doc.OutputChannels[index - 1].VolumeBlocks[0].Muted)
                        state = ProcessingButton.ProcessingState.Muted;
                    else
                        state = ProcessingButton.ProcessingState.Active;

                    switch (index)
                    {
                        case 1: case 2: outputLineOutput1.State = state; break;
                        case 3: outputAmpOutput1.State = state; break;
                        default: break;
                    }
                    break;

                case DspBlockTypes.Delay:
                    // The first delay block decides the button; Bypass true shows Bypassed.
                    if (doc.OutputChannels[index - 1].DelayBlocks[0].Bypass)
                        state = ProcessingButton.ProcessingState.Bypassed;
                    else
                        state = ProcessingButton.ProcessingState.Active;

                    switch (index)
                    {
                        case 1: case 2: delayLineOutput1.State = state; break;
                        case 3: delayAmpOutput1.State = state; break;
                        default: break;
                    }
                    break;

                case DspBlockTypes.Crossover: case DspBlockTypes.Filter:
                    // The EQ button shows Bypassed only if filter blocks 0 and 6 and both
                    // crossover blocks are all bypassed. For example, if all four are bypassed
                    // except crossover 1, the button stays Active. Filter and Crossover notices
                    // both lead here.
                    if (doc.OutputChannels[index - 1].FilterBlocks[0].Bypass &&
                        doc.OutputChannels[index - 1].FilterBlocks[6].Bypass &&
                        doc.OutputChannels[index - 1].CrossoverBlocks[0].Bypass &&
                        doc.OutputChannels[index - 1].CrossoverBlocks[1].Bypass)
                        state = ProcessingButton.ProcessingState.Bypassed;
                    else
                        state = ProcessingButton.ProcessingState.Active;

                    switch (index)
                    {
                        case 1: case 2: eqLineOutput1.State = state; break;
                        case 3: eqAmpOutput1.State = state; break;
                        default: break;
                    }
                    break;

                default: break;
            }
        }

        #endregion

        #region Button Event Handlers

        //Input button event handlers 
        private void MicLineInputClick(int cIndex, bool rightButton)
        {
            // Right clicks on input buttons do nothing; there is no quick toggle for the input
            // stage.
            if (rightButton) return;

            #region Input Dialog

            // ShowDialog blocks until the dialog closes. A modal form is not disposed on close, so
            // it is disposed explicitly here.
            Dialogs.MicLineInputDialog iDialog = new AM.Gui.Dialogs.MicLineInputDialog(cIndex);
            iDialog.ShowDialog();
            iDialog.Dispose();

            #endregion
        }

        //Dynamics Button Event Handler
        private void MicLineDynamicsClick(int cIndex, bool rightButton)
        {
            // A right click flips CompressorEnabled on every compressor block of the channel, each
            // on its own. Blocks [true, false] become [false, true], and the button follows block
            // 0.
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;

                foreach (CompressorBlock block in doc.MicLineChannels[cIndex - 1].CompressorBlocks)
                {
                    block.CompressorEnabled = !block.CompressorEnabled;

                    // SetBlockInformation is called with the channel before each block is
                    // transmitted, so every TransmitDspBlock call is made after the channel
                    // context has been set.
                    SetBlockInformation(ChannelTypes.MicLineInput, cIndex);
                    TransmitDspBlock(block);
                }

                // One notice is sent after all blocks change, so the button is redrawn once, from
                // the final document state.
                ProcessingObserverService.NotifyService(ChannelTypes.MicLineInput, cIndex,
                    DspBlockTypes.Compressor);

                return;
            }

            #region Dynamics Dialog

            // The dialog gets the same 1-based channel number as the button row.
            Dialogs.DynamicsMicLineDialog dDialog =
                new AM.Gui.Dialogs.DynamicsMicLineDialog(cIndex);
            dDialog.ShowDialog();
            dDialog.Dispose();

            #endregion  
        }

        //EQ Button Event Handler
        private void MicLineEqClick(int cIndex, bool rightButton)
        {
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;

                // Flips Bypass on every filter block independently. Each block is transmitted
                // right after it changes, and the button reflects FilterBlocks[0] afterwards.
                foreach (FilterBlock block in doc.MicLineChannels[cIndex - 1].FilterBlocks)
                {
                    block.Bypass = !block.Bypass;
                    SetBlockInformation(ChannelTypes.MicLineInput, cIndex);
                    TransmitDspBlock(block);
                }

                ProcessingObserverService.NotifyService(ChannelTypes.MicLineInput, cIndex,
                    DspBlockTypes.Filter);

                return;
            }

            #region EQ Dialog

            // Opens the mic/line EQ editor for this channel and disposes it after it closes.
            Dialogs.InputEqMicLineDialog eDialog = new AM.Gui.Dialogs.InputEqMicLineDialog(cIndex);
            eDialog.ShowDialog();
            eDialog.Dispose();

            #endregion
        }
        #endregion

        #region Button Event Handler - Stereo
        private void StereoInputClick(int cIndex, bool rightButton)
        {
            // As with mic/line inputs, the stereo input button ignores right clicks.
            if (rightButton) return;

            #region Dialog

            Dialogs.StereoInputDialog ssDialog = new AM.Gui.Dialogs.StereoInputDialog(cIndex);
            ssDialog.ShowDialog();
            ssDialog.Dispose();
            #endregion
        }

        private void StereoDynamicsClick(int cIndex, bool rightButton)
        {
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;
                // Stereo channels hold StCompressor blocks, so the loop, and the notice below, use
                // StCompressor to match SetStereoBlockButton.
                foreach (StCompressorBlock block in doc.StereoChannels[cIndex - 1].StCompressorBlocks)
                {
                    block.CompressorEnabled = !block.CompressorEnabled;

                    SetBlockInformation(ChannelTypes.StereoInput, cIndex);
                    this.TransmitDspBlock(block);
                }

                ProcessingObserverService.NotifyService(ChannelTypes.StereoInput, cIndex,
                    DspBlockTypes.StCompressor);

                return;
            }
            #region Dynamics Dialog

            // Opens the stereo dynamics editor for channel 1 to 4 and disposes it after it closes.
            Dialogs.DynamicsStereoInputDialog dsDialog = new 
                AM.Gui.Dialogs.DynamicsStereoInputDialog(cIndex);
            dsDialog.ShowDialog();
            dsDialog.Dispose();

            #endregion  
        }

        private void StereoEqClick(int cIndex, bool rightButton)
        {
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;
                // Same per-block Bypass toggle as the mic/line EQ, applied to
                // StereoChannels[cIndex - 1].
                foreach (FilterBlock block in doc.StereoChannels[cIndex - 1].FilterBlocks)
                {
                    block.Bypass = !block.Bypass;
                    SetBlockInformation(ChannelTypes.StereoInput, cIndex);
                    this.TransmitDspBlock(block);
                }

                ProcessingObserverService.NotifyService(ChannelTypes.StereoInput, cIndex,
                    DspBlockTypes.Filter);

                return;
            }
            #region EQ Dialog

            // Opens the stereo EQ editor for this channel and disposes it after it closes.
            Dialogs.InputEqStereoDialog seDialog = new
                AM.Gui.Dialogs.InputEqStereoDialog(cIndex);
            seDialog.ShowDialog();
            seDialog.Dispose();
            #endregion
        }
        #endregion
       
        #region Button Event Handler - Output
        private void OutputEqClick(int cIndex, bool rightButton, ProcessingButton sender)
        {
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;
                // Works out which output channels one click covers. cIndex 1 or 2 gives i = 0 and
                // n = 2, which covers channels 1 and 2. cIndex 3 gives i = 2 and n = 1, which
                // covers channel 3 only.
                int i = cIndex - 1; int n = 1;
                if (cIndex == 1 || cIndex == 2)
                {
                    i = 0; n = 2;
                }

                bool set;
                // The direction comes from the button, not from each block. An Active button sets
                // Bypass true on every filter and crossover block, and any other state sets it
                // false, so mixed blocks all end up the same.
                if (sender.State == ProcessingButton.ProcessingState.Active)
                    set = true;
                else
                    set = false;

                for (int j = 0; j < n; j++)
                {
                    foreach (FilterBlock block in doc.OutputChannels[i + j].FilterBlocks)
                    {
                        // Every filter block of the channel gets the same value. This includes
                        // blocks 1 to 5, which the button state does not read.
                        block.Bypass = set;
                        SetBlockInformation(ChannelTypes.Output, i + j + 1);
                        this.TransmitDspBlock(block);
                    }

                    foreach (CrossoverBlock block in doc.OutputChannels[i + j].CrossoverBlocks)
                    {
                        block.Bypass = set;
                        SetBlockInformation(ChannelTypes.Output, i + j + 1);
                        this.TransmitDspBlock(block);
                    }

                    // Both notices are sent. Each one recomputes the same four-block test in
                    // SetOutputBlockButton, so the second only repeats the first.
                    ProcessingObserverService.NotifyService(ChannelTypes.Output, i + j + 1,
                        DspBlockTypes.Filter);
                    ProcessingObserverService.NotifyService(ChannelTypes.Output, i + j + 1,
                        DspBlockTypes.Crossover);
                } 

                return;
            }
            #region EQ Dialog

            // cIndex is 1 for the line row and 3 for the amp row, so the dialog receives the first
            // channel of the pair.
            Dialogs.OutputEqDialog oeDialog = new AM.Gui.Dialogs.OutputEqDialog(cIndex);
            oeDialog.ShowDialog();
            oeDialog.Dispose();

            #endregion
        }

        private void OutputDelayClick(int cIndex, bool rightButton)
        {
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;
                // Uses the same pairing as the EQ handler: channel 1 also covers channel 2.
                int i = cIndex - 1; int n = 1;
                if (cIndex == 1 || cIndex == 2)
                {
                    i = 0; n = 2;
                }

                for (int j = 0; j < n; j++)
                {
                    foreach (DelayBlock block in doc.OutputChannels[i + j].DelayBlocks)
                    {
                        // Unlike output EQ, delay blocks toggle one by one. If channels 1 and 2
                        // start with different Bypass values, they stay different after the click.
                        block.Bypass = !block.Bypass;
                        SetBlockInformation(ChannelTypes.Output, i + j + 1);
                        this.TransmitDspBlock(block);
                    }

                    ProcessingObserverService.NotifyService(ChannelTypes.Output, i + j + 1,
                        DspBlockTypes.Delay);
                } 

                return;
            }
            #region Dialog

           // Opens the delay editor for output 1 or 3 and disposes it after it closes.
           Dialogs.DelayDialog dDialog = new AM.Gui.Dialogs.DelayDialog(cIndex);
            dDialog.ShowDialog();
            dDialog.Dispose();

            #endregion
        }

        private void OutputDynamicsClick(int cIndex, bool rightButton)
        {
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;
                // Same channel pairing: 1 covers channels 1 and 2, and 3 covers only channel 3.
                int i = cIndex - 1; int n = 1;
                if (cIndex == 1 || cIndex == 2)
                {
                    i = 0; n = 2;
                }

                for (int j = 0; j < n; j++)
                {
                    foreach (CompressorBlock block in doc.OutputChannels[i + j].CompressorBlocks)
                    {
                        // Each compressor block flips on its own. The shared line button then
                        // shows whichever of channels 1 and 2 was notified last, which is channel
                        // 2.
                        block.CompressorEnabled = !block.CompressorEnabled;
                        SetBlockInformation(ChannelTypes.Output, i + j + 1);
                        this.TransmitDspBlock(block);
                    }

                    ProcessingObserverService.NotifyService(ChannelTypes.Output, i + j + 1,
                        DspBlockTypes.Compressor);
                }

                return;
            }
            #region Dialog

            // Opens the output dynamics editor for the first channel of the row and disposes it
            // after it closes.
            Dialogs.DynamicsOutputDialog doDialog = new
                AM.Gui.Dialogs.DynamicsOutputDialog(cIndex);
            doDialog.ShowDialog();
            doDialog.Dispose();

            #endregion
        }

        private void OutputLevelClick(int cIndex, bool rightButton)
        {
            if (rightButton)
            {
                AMDocument doc = (AMDocument)base.Document;
                // Same channel pairing: 1 covers channels 1 and 2, and 3 covers only channel 3.
                int i = cIndex - 1; int n = 1;
                if (cIndex == 1 || cIndex == 2)
                {
                    i = 0; n = 2;
                }

                for (int j = 0; j < n; j++)
                {
                    foreach (VolumeBlock block in doc.OutputChannels[i + j].VolumeBlocks)
                    {
                        // Muted toggles per block, so a right click on the output button mutes or
                        // unmutes. Each channel gets its own Volume notice, which drives the Muted
                        // state of the button.
                        block.Muted = !block.Muted;
                        SetBlockInformation(ChannelTypes.Output, i + j + 1);
                        this.TransmitDspBlock(block);
                    }

                    ProcessingObserverService.NotifyService(ChannelTypes.Output, i + j + 1,
                        DspBlockTypes.Volume);
                }

                return;
            }
            #region Dialog

            // Opens the output level editor for output 1 or 3 and disposes it after it closes.
            Dialogs.OutputDialog oDialog = new AM.Gui.Dialogs.OutputDialog(cIndex);
            oDialog.ShowDialog();
            oDialog.Dispose();
            #endregion
        }
        #endregion
    }
}
