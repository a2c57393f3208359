using System;
using System.Collections.Generic;
using System.IO;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// Class for working with simple binary files.
    /// </summary>
    public class BinFile
    {
        private string _fileName;

        /// <summary>
        /// Constructor
        /// </summary>
        public BinFile()
        {
            _fileName = String.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileName">Binary file name</param>
        public BinFile(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Binary file name property
        /// </summary>
        public string FileName
        {
            set { _fileName = value; }
            get { return _fileName; }
        }

        /// <summary>
        /// Parse the data from the binary file and create a list of bytes.
        /// </summary>
        /// <returns>List of bytes from the binary file.</returns>
        public byte[] ParseFile()
        {
            // Returns null when the file is missing or cannot be opened. An existing empty file
            // gives an empty array.
            if (File.Exists(_fileName) == false) return null; //Make sure the file exists.

            BinaryReader reader = null;
            FileStream file;

            try
            {
                file = File.OpenRead(_fileName);
                reader = new BinaryReader(file);
            }
            catch
            {
                return null;
            }

            List<byte> data = new List<byte>();

            //Read till end of file
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                data.Add(reader.ReadByte());
            }

            // Closing the reader also closes the underlying FileStream.
            reader.Close();

            return data.ToArray();
        }
    }
}
