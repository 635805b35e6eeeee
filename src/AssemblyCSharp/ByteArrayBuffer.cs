/*
 * Splits a byte stream into packets, each framed by a 4-byte Int32 length in host byte order
 * followed by that many body bytes. pushByteArray appends incoming chunks to buffer. split returns
 * the bodies of all complete packets, or null when none is complete yet.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace AssemblyCSharp
{
	class ByteArrayBuffer
	{
		private byte[] buffer;
		private int length;
		private int afterLength;
		private List<byte[]> bag;
		private byte[] tempBag;

		public void pushByteArray (byte[] ba)
		{
			if (buffer == null) {
				readLength (ba, 0);
				buffer = ba;
			} else {
				byte[] mergeBa = new byte[buffer.Length + ba.Length];
				buffer.CopyTo (mergeBa, 0);
				ba.CopyTo (mergeBa, buffer.Length);
				buffer = mergeBa;
				readLength (buffer, afterLength);
			}
		}

		/// <summary>
		/// Reads a prefix only when none is pending (length is 0) and at least 4 bytes remain after
		/// position. It moves afterLength past the prefix and returns true once the whole body is
		/// buffered.
		/// </summary>
		private bool readLength (byte[] ba, int position)
		{
			if (ba.Length - position >= 4 && length == 0) {
				length = BitConverter.ToInt32 (ba, position);
				afterLength += 4;
				if (length < 0) {
					return false;
				}
				return ba.Length - afterLength >= length;
			} else {
				return false;
			}
		}

		public List<byte[]> split ()
		{
			try{
			if (length < 0) {
				clear ();
				return null;
			}
            if (buffer == null || length == 0 || (buffer != null && buffer.Length - afterLength < length)) {
				return null;
			}
			bag = new List<byte[]> ();
			while(true) {
				tempBag = new byte[length];
				Array.Copy (buffer, afterLength, tempBag, 0, length);
				afterLength += length;
				length = 0;
				bag.Add (tempBag);
				// Example: a 13-byte buffer holding prefix 3, three body bytes, prefix 2 and two
				// body bytes yields two bodies. afterLength ends at 13, so the buffer is reset.
				if (!readLength (buffer, afterLength) || buffer.Length - afterLength == 0) {
					if (buffer.Length - afterLength == 0) {
						buffer = null;
						afterLength = 0;
					}
					break;
				}
			}
			}catch(Exception){}
			return bag;
		}

		public void clear ()
		{
			buffer = null;
			length = 0;
			afterLength = 0;
		}
		
	}
	/*
		 * 分包
		 * 
		 * pushByteArray(byte[] ba);
		 * 
		 * var ba = split();
		 * 返回null或者List装着开好的包。
		 * */
}
