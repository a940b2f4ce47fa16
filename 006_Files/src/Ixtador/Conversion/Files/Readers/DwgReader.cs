using System;
using System.IO;

using Ixtador.Conversion.Files.Misc;

namespace Ixtador.Conversion.Files.Readers
{
	/// <summary>
	/// Dwg File Reader.
	/// </summary>
	[FileConversionComponent(ConversionType.Read, typeof(DwgReader), "DWG")]
	public class DwgReader : FileReader, IDisposable
	{
		#region Members

		private const int BYTES_PER_SHORT = 2;

		private BinaryReader reader_;
		private bool disposed_;

		#endregion

		#region FileReader Implementation

		/// <summary>
		/// See base class for description.
		/// </summary>
		/// <param name="stream"></param>
		/// <returns></returns>
		protected override bool ReadFile(Stream stream)
		{
			bool result = false;
			try
			{
				reader_ = new BinaryReader(stream);

				result = ReadStream();

				// The caller's stream is closed here on success, although ReadStream has already
				// closed it through the BinaryReader.
				stream.Close();
			}
			catch (IOException)
			{
				throw;
			}

			return result;
		}

		/// <summary>
		/// See base class for description.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		protected override bool ReadFile(string filePath)
		{
			bool result = false;

			if (File.Exists(filePath))
			{
				try
				{
					// The using block closes the file even if ReadStream throws.
					using (Stream stream = new FileStream(filePath, FileMode.Open))
					{
						// Instantiate a new binary reader
						reader_ = new BinaryReader(stream);
						result = ReadStream();
					}
				}
				catch (IOException)
				{
					throw;
				}
			}
			else
			{
				throw new FileReadingException(StringLiterals.FileDoesntExist);
			}
			return result;
		}

		/// <summary>
		/// See base class for description.
		/// </summary>
		protected override void OnAfterPreprocessedData()
		{
			base.OnAfterPreprocessedData();
		}

		/// <summary>
		/// See base class for description.
		/// </summary>
		protected override void OnAfterPostProcessedData()
		{
			base.OnAfterPostProcessedData();
		}

		#endregion

		#region Private Calls

		/// <summary>
		/// Read the stream.
		/// </summary>
		/// <returns>Returns if reading the strem was completed.</returns>
		private bool ReadStream()
		{
			bool result = true;
			// A missing document is reported with the same file-not-found message as a missing
			// file.
			if (DocumentOfShapes != null)
			{
				try
				{
					ReadBinaryStream();
				}
				catch (FileReadingException)
				{
					throw;
				}
			}
			else
			{
                throw new FileReadingException(StringLiterals.FileDoesntExist);
			}

			// Closing the BinaryReader also closes the stream under it.
			if (reader_ != null)
			{
				reader_.Close();
			}
			return result;
		}

		/// <summary>
		/// Read Binary Stream.
		/// </summary>
		private void ReadBinaryStream()
		{
			ReadSignature();
		}

		/// <summary>
		/// Read Signature.
		/// </summary>
		private void ReadSignature()
		{
			// Read the version of the file
			byte[] readByte = new byte[6];
			// Each byte maps directly to a char, so only single-byte characters keep their value.
			char[] signature = new char[6];
			//Converting from bytes to chars
			reader_.BaseStream.Read(readByte, 0, 6);

			for (int i = 0; i < 6; i++)
			{
				signature[i] = (char)readByte[i];
			}
		}

		/// <summary>
		/// Converts a numeric value in bytes to an int.
		/// </summary>
		/// <param name="buff">Buffer of bytes.</param>
		/// <param name="start">Start index.</param>
		/// <param name="numberOfBytes">Number of bytes to be used.</param>
		/// <returns>The value obtained after the transformation.</returns>
		protected static int ConvertByteValueToInt(byte[] buff, int start, int numberOfBytes)
		{
			// Bytes are little-endian: the last byte is the most significant. E.g. {0x34, 0x12}
			// gives 0x1234.
			int values = (int)(buff[start + numberOfBytes - 1]);

			for (int i = start + numberOfBytes - 2; i >= start; i--)
			{
				values <<= 8;
				values |= (int)buff[i];
			}

			// A two-byte value is sign-extended, so {0xFF, 0xFF} gives -1 rather than 65535.
			if (numberOfBytes == BYTES_PER_SHORT)
			{
				values = (short)values;
			}

			return values;
		}

		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// See IDisposable for description.
		/// </summary>
		public void Dispose()
		{
			// Dispose of the managed and unmanaged resources
			Dispose(true);
			// Dispose() call is completed. Suppress finalization on this object(to avoid calling finalize)
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Prepare this object to be GC.
		/// </summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing)
		{
			if (!disposed_)
			{
				if (disposing)
				{
					if (reader_ != null)
					{
						((IDisposable)reader_).Dispose();
					}
					if (reader_ != null)
					{
						((IDisposable)reader_).Dispose();
					}
				}
			}
			disposed_ = true;
		}

		#endregion
	}
}
