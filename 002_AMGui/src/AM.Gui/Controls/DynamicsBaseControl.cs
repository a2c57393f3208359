/*
 * Lays out the dynamics panel and turns an input level into compressor gain reduction.
 */
using System.Windows.Forms;

using AM.Protocol.Dsp;

namespace AM.Gui.Controls
{
   public partial class DynamicsBaseControl : UserControl
   {
      #region Constructors

      public DynamicsBaseControl()
      {
         InitializeComponent();
      }

      #endregion

      #region Methods

      protected double GetGainReductionFromInputLevel(double input, CompressorBlock block)
      {
         // Threshold -20, ratio 4, input -8: excess 12, output -20 + 3 = -17, reduction 9.
         if (input < block.Threshold) return 0;

         double excess = input - block.Threshold;
         return input - (block.Threshold + excess / block.Ratio);
      }

      #endregion
   }
}
