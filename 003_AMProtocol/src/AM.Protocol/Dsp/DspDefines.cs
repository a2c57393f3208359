/*
 * Lists the channel kinds and DSP block kinds, and holds the system sample rate constant of 48000.
 */
namespace AM.Protocol.Dsp {
    public enum ChannelTypes {
        Unknown,
        MicLineInput,
        StereoInput,
        Output
    }

    public enum DspBlockTypes {
        Unknown,
        Compressor,
        StCompressor,
        Filter,
        Crossover,
        Delay,
        Volume,
        PanVolume,
        Trim,
        Inverter
    }

    public static class DspDefines {
        public const double SystemSampleRate = 48000;
    }
}
