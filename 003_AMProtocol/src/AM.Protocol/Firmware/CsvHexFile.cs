using System;
using System.Collections.Generic;
using System.IO;
using AM.Protocol.Usb;

namespace AM.Protocol.Firmware
{
    /// <summary>
    /// Class for working with CSV files with hex byte pairs (i.e., "0x12, 0x33, 0x43")
    /// </summary>
    public class CsvHexFile
    {
        private string _fileName;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CsvHexFile()
        {
            _fileName = String.Empty;
        }

        /// <summary>
        /// Constructor that takes in the file name.
        /// </summary>
        /// <param name="fileName">File name of the parameter file.</param>
        public CsvHexFile(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// CSV filename property
        /// </summary>
        public string FileName
        {
            set { _fileName = value; }
            get { return _fileName; }
        }

        /// <summary>
        /// Parse the file.
        /// </summary>
        /// <returns>Converted byte array</returns>
        public byte[] ParseFile()
        {
            // Returns null when the file is missing or cannot be opened. Lines without a prefix
            // add nothing, so a file with none gives an empty array.
            if (File.Exists(_fileName) == false) return null; //Make sure the file exists.

            StreamReader file = null;
            try
            {
                file = File.OpenText(_fileName);
            }
            catch
            {
                return null;
            }

            List<byte> paramData = new List<byte>();

            char[] currChars = new char[2];
            string currLine;
            int lowerIdx = 0;
            int hexIdx = 0;
            int upperIdx = 0;
            bool done;

            while (!file.EndOfStream)
            {
                currLine = file.ReadLine();
                done = false;

                //Parse the line for "0x"
                while (done == false)
                {
                    // Lowercase prefixes are searched first. On a line mixing "0x" and "0X", every
                    // lowercase byte is taken before any uppercase one, whatever their positions.
                    lowerIdx = currLine.IndexOf("0x", 0);

                    if (lowerIdx == -1)
                    {
                        upperIdx = currLine.IndexOf("0X", 0);

                        if (upperIdx == -1)
                        {
                            done = true;
                            break;
                        }
                        else
                        {
                            hexIdx = upperIdx;
                        }
                    }
                    else
                    {
                        hexIdx = lowerIdx;
                    }

                    //Grab the two characters
                    currChars[0] = currLine[hexIdx + 2];
                    // Exactly the two characters after the prefix form the byte, so a single-digit
                    // value such as 0x5 must be written as 0x05.
                    currChars[1] = currLine[hexIdx + 3];

                    //Attempt to convert the ascii pair to data byte.
                    paramData.Add(UsbDataStream.ConvertAsciiPairToBinary(currChars));

                    //Remove the part that we just looked at
                    currLine = currLine.Remove(hexIdx, 4);

                    //Try again.
                }
            }

            file.Close();

            return paramData.ToArray();
        }
    }
}
