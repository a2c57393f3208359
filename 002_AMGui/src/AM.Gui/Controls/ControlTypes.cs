/*
 * Declares shared dialog-result choices, microphone/line and stereo input selectors, and two
 * delegate signatures. The input enums end with Unknown after their numbered members, and the
 * delegates carry a device status or value-change arguments.
 */
using System.Windows.Forms;

namespace AM.Gui.Controls {
    public enum SendConfigOrOfflineResult { SendConfig, GoOffline, Cancel }
    public enum SendOrRetrieveConfigResult { SendConfig, RetrieveConfig, Cancel };
    public enum MicLineInput { MicLine1, MicLine2, MicLine3, MicLine4, MicLine5, MicLine6, MicLine7, MicLine8, Unknown };
    public enum StereoInput { StereoInput1, StereoInput2, StereoInput3, StereoInput4, Unknown };

    public delegate void OnDeviceStatusChangedDelegate(AM.Services.DeviceStatus status);
    public delegate void ValueChangedHandler(object sender, ValueChangedEventArgs e);
}
