// Stand-in for the USB HID device of the A2036 (vendor 0xC1CA, product 0x0021): no real device is reached.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UsbLibrary
{
	/// <summary>
	/// The one simulated device: keeps the parameters and DSP blocks written to it and computes the reply to each
	/// request packet from them. Packets are ASCII: '{', 3-letter command, 4 hex digits of transaction id, the data
	/// bytes as 2 hex digits each, a 2-hex-digit checksum (sum of all bytes before it) and '}'.
	/// </summary>
	internal static class SimulatedDevice
	{
		#region constants
		private const double NOMINAL_SIGNAL_DB = -20.0;		// level of the signal on each input at 0 dB volume
		private const int VOLUME_0DB = 201;					// virtual volume value of 0 dB, in 0.5 dB steps
		private const int PAR_VALUE_LENGTH = 66;
		private const int FIRST_VIRTUAL_PARAM = 22;			// 22..29 volumes of channels 1..8, 30 BGM, 31/32 bass/treble, 33 master
		private const int FIRST_FLAGS_PARAM = 34;			// 34..41 flags of channels 1..8, 42 BGM, 43/44 bass/treble, 45 master
		#endregion

		#region members
		private static readonly Dictionary<int, byte[]> parameters = new Dictionary<int, byte[]>();
		private static readonly Dictionary<int, byte[]> blocks = new Dictionary<int, byte[]>();
		private static readonly Dictionary<int, List<byte>> segments = new Dictionary<int, List<byte>>();
		private static int firmwareChunks;

		// words that a DBR returns, by block type (1 compressor .. 9 inverter): the last ones before the block's CRC
		private static readonly int[] readBackWords = { 0, 8, 8, 5, 4, 4, 2, 5, 1, 1 };
		#endregion

		#region methods

		/// <summary>
		/// The reply to one request packet ('{' to '}').
		/// </summary>
		public static byte[] Answer(byte[] packet)
		{
			string command = Encoding.ASCII.GetString(packet, 1, 3);
			string transactionId = Encoding.ASCII.GetString(packet, 4, 4);
			byte[] data = new byte[(packet.Length - 11) / 2];

			for (int i = 0; i < data.Length; i++)
				data[i] = Convert.ToByte(Encoding.ASCII.GetString(packet, 8 + 2 * i, 2), 16);

			lock (parameters)
			{
				switch (command)
				{
					case "PAW":	// id, nv flag, value
						parameters[data[0]] = data.Skip(2).ToArray();
						return Frame("ACK", transactionId, new byte[0]);

					case "PAR":	// id
						return Frame("PAR", transactionId, new byte[] { data[0] }.Concat(Parameter(data[0])).Concat(new byte[PAR_VALUE_LENGTH]).Take(PAR_VALUE_LENGTH + 1));

					case "DBW":	// segment, channel type, channel index, block type, block index, nv flag, length, data
						{
							int key = BlockKey(data, 1);
							if (data[0] == 0x00 || data[0] == 0xFF)
								segments[key] = new List<byte>();

							segments[key].AddRange(data.Skip(7).Take(data[6]));

							if (data[0] == 0x00 || data[0] == 0x01)
								blocks[key] = segments[key].ToArray();

							return Frame("ACK", transactionId, new byte[0]);
						}

					case "DBR":	// channel type, channel index, block type, block index
						{
							byte[] block;
							int length = 4 * (data[2] < readBackWords.Length ? readBackWords[data[2]] : 0);

							if (!blocks.TryGetValue(BlockKey(data, 0), out block) || block.Length <= length)
								break;

							return Frame("DBR", transactionId, data.Take(4).Concat(block.Skip(block.Length - 1 - length).Take(length)));
						}

					case "VPR":	// virtual parameters 22..45, active BGM, VCA input enable, front panel enable, thermal, fault
						{
							List<byte> reply = new List<byte>();
							for (int id = FIRST_VIRTUAL_PARAM; id <= 45; id++)
								reply.Add(Parameter(id)[0]);

							reply.AddRange(new byte[] { Parameter(1)[0], Parameter(3)[0], Parameter(2)[0], 0, 0 });
							return Frame("VPR", transactionId, reply);
						}

					case "MOI":	// per channel 1..8 the input level and the priority level, then the stereo (BGM) input
						{
							List<byte> reply = new List<byte>();
							for (int channel = 0; channel < 8; channel++)
							{
								double level = Level(FIRST_VIRTUAL_PARAM + channel, FIRST_FLAGS_PARAM + channel);
								AddLevel(reply, level / 10.0, 0x3FFFF);
								AddLevel(reply, level / 20.0, 0x7FFFF);
							}

							AddLevel(reply, Level(30, 42) / 10.0, 0x3FFFF);
							return Frame("MOI", transactionId, reply);
						}

					case "MOO":	// left, right and amplifier: output level, compressor input level, gain reduction (none)
						{
							List<byte> reply = new List<byte>();
							double level = Level(33, 45);
							for (int output = 0; output < 3; output++)
							{
								AddLevel(reply, level / 20.0, 0x7FFFF);
								AddLevel(reply, level / 10.0, 0x3FFFF);
								AddLevel(reply, double.NegativeInfinity, 0x3FFFF);
							}

							return Frame("MOO", transactionId, reply);
						}

					case "NFD":	// firmware chunks: address, length, data
					case "NFM":
						firmwareChunks++;
						return Frame("ACK", transactionId, new byte[0]);
				}
			}

			return Frame("NAK", transactionId, new byte[0]);
		}
		#endregion

		#region helper methods

		private static byte[] Parameter(int id)
		{
			byte[] value;
			return parameters.TryGetValue(id, out value) && value.Length > 0 ? value : new byte[1];
		}

		private static int BlockKey(byte[] data, int index)
		{
			return (data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3];
		}

		/// <summary>
		/// The nominal signal shifted by a virtual volume (in dB); silent when its flags mute it.
		/// </summary>
		private static double Level(int volumeId, int flagsId)
		{
			if (Parameter(flagsId)[0] != 0)
				return double.NegativeInfinity;

			return NOMINAL_SIGNAL_DB + (Parameter(volumeId)[0] - VOLUME_0DB) / 2.0;
		}

		/// <summary>
		/// Adds fullScale * 10^exponent as a 24-bit big-endian reading (0 for silence).
		/// </summary>
		private static void AddLevel(List<byte> reply, double exponent, int fullScale)
		{
			int value = (int)Math.Min(0xFFFFFF, Math.Round(fullScale * Math.Pow(10.0, exponent)));
			reply.Add((byte)(value >> 16));
			reply.Add((byte)(value >> 8));
			reply.Add((byte)value);
		}

		private static byte[] Frame(string command, string transactionId, IEnumerable<byte> data)
		{
			StringBuilder packet = new StringBuilder("{" + command + transactionId);
			foreach (byte b in data)
				packet.Append(b.ToString("X2"));

			int checksum = 0;
			for (int i = 0; i < packet.Length; i++)
				checksum += packet[i];

			packet.Append((checksum & 0xFF).ToString("X2")).Append('}');
			return Encoding.ASCII.GetBytes(packet.ToString());
		}
		#endregion
	}
}
