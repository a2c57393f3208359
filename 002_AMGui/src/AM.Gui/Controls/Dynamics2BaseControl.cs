using System;
using System.Drawing;
using System.Windows.Forms;

using AM.Protocol.Dsp;

namespace AM.Gui.Controls
{
   /// <summary>
   /// The compact (compressor only, 659x280) dynamics panel of the mic/line, stereo and output dynamics dialogs:
   /// DynamicsBaseControl without its noise gate, its compressor section moved up.
   /// </summary>
   public class Dynamics2BaseControl : DynamicsBaseControl
   {
      #region Constants

      /// <summary>
      /// Controls of DynamicsBaseControl above this line belong to the noise gate (except the bypass button)
      /// and are hidden; those below belong to the compressor and move up by COMPRESSOR_SHIFT.
      /// </summary>
      private const int NOISE_GATE_BOTTOM = 200;
      /// <summary>
      /// This equals NOISE_GATE_BOTTOM, so the highest compressor control lands at the top. For
      /// example, a control at Top 230 moves to 30.
      /// </summary>
      private const int COMPRESSOR_SHIFT = 200;

      #endregion

      #region Constructors

      public Dynamics2BaseControl()
      {
         SuspendLayout();
         foreach (Control control in Controls)
         {
            // Controls at or below the line move up. Every control above it is hidden except the
            // bypass button, which stays where it is.
            if (control.Top >= NOISE_GATE_BOTTOM)
               control.Top -= COMPRESSOR_SHIFT;
            else if (control != bypassButton)
               control.Visible = false;
         }
         BackgroundImage = global::AM.Gui.Properties.Resources.Dynamics2;
         Size = new Size(659, 280);
         ResumeLayout(false);
      }

      #endregion

      #region Methods

      /// <summary>
      /// The gain reduction the compressor applies to an input at inputDb, on the 0..40 scale of MetreControl
      /// (one segment per dB); 0 when the compressor is bypassed.
      /// </summary>
      public double GetGainReductionMeterLevel(double inputDb, CompressorBlock block)
      {
         if (!block.CompressorEnabled) return 0;

         double reduction = GetGainReductionFromInputLevel(inputDb, block);
         // A NaN or non-positive reduction shows as an empty meter. Larger reductions are capped
         // at MetreControl.SEGMENTS.
         if (double.IsNaN(reduction) || reduction <= 0) return 0;

         return Math.Min(reduction, MetreControl.SEGMENTS);
      }

      #endregion
   }
}
