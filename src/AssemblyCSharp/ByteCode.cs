/*
 * Holds a message as an 8-byte head and a body. The head carries two Int32 values read in host
 * byte order: a type id at offset 0 and an error code at offset 4.
 */
using System;

namespace AssemblyCSharp
{
	public class ByteCode
	{
		private byte[] _head;
		private byte[] _body;

		public ByteCode (int body_length)
		{
			_head = new byte[8];
			_body = new byte[body_length];
		}

		public int getTypeId ()
		{
			byte[] _bytes = getHead ();              
			return BitConverter.ToInt32 (_bytes, 0); 
		}

		public int getErrorCode ()
		{
			byte[] _bytes = getHead ();              
			return BitConverter.ToInt32 (_bytes, 4); 
		}

		public byte[] getHead ()
		{
			return _head;
		}

		public void setHead (byte[] value)
		{
			_head = value;
		}

		public byte[] getBody ()
		{
			return _body;
		}

		public void setBody (byte[] value)
		{
			_body = value;
		}

		/// <summary>
		/// Counts both arrays, so with the default head the result is 8 plus the body length.
		/// </summary>
		public int getLength ()
		{
			return _head.Length + _body.Length;
		}
		
	}
}
