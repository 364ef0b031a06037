/*
 * Static helpers for byte arrays that fill, copy, duplicate, concatenate and compare. Shorter
 * overloads forward to the fullest one, using start 0 or the full length. No loop checks bounds,
 * so a bad range throws IndexOutOfRangeException, except in the comparison, which reports it as
 * unequal.
 */
namespace P3Tools.Misc
{
	/// <summary>
	/// Summary description for ArrayFuncs.
	/// </summary>
	public class ArrayFuncs
	{
		/// <summary>
		/// Private constructor; all members are static, so no instance is needed.
		/// </summary>
		private ArrayFuncs()
		{
		}

		public static void FillArrayWithByte(ref byte[] p_ArrayToFill, byte p_FillByte)
		{
			FillArrayWithByte(ref p_ArrayToFill, 0, p_ArrayToFill.Length, p_FillByte);
		}

		public static void FillArrayWithByte(ref byte[] p_ArrayToFill, int p_Length, byte p_FillByte)
		{
			FillArrayWithByte(ref p_ArrayToFill, 0, p_Length, p_FillByte);
		}

		/// <summary>
		/// Writes p_Length bytes starting at p_StartIdx: start 2 and length 3 fill indexes 2, 3 and
		/// 4.
		/// </summary>
		public static void FillArrayWithByte(ref byte[] p_ArrayToFill, int p_StartIdx, int p_Length, byte p_FillByte)
		{
			for (int idx = 0; idx < p_Length; idx++)
			{
				p_ArrayToFill[idx + p_StartIdx] = p_FillByte;
			}
		}

		public static void CopyArrayBytes(byte[] p_Src, ref byte[] p_Dest)
		{
			for (int idx = 0; idx < p_Src.Length; idx++)
			{
				p_Dest[idx] = p_Src[idx];
			}
		}

		/// <summary>
		/// One offset serves both arrays: start 4 and length 2 copy p_Src[4] and p_Src[5] into
		/// p_Dest[4] and p_Dest[5].
		/// </summary>
		public static void CopyArrayBytes(byte[] p_Src, ref byte[] p_Dest, int p_StartIdx, int p_Length)
		{
			for (int idx = 0; idx < p_Length; idx++)
			{
				p_Dest[idx + p_StartIdx] = p_Src[idx + p_StartIdx];
			}
		}

		public static void CopyArrayBytes(byte[] p_Src, int p_SrcStartIdx, ref byte[] p_Dest, int p_DestStartIdx, int p_Length)
		{
			for (int idx = 0; idx < p_Length; idx++)
			{
				p_Dest[idx + p_DestStartIdx] = p_Src[idx + p_SrcStartIdx];
			}
		}

		public static byte[] DuplicateArrayBytes(byte[] p_Src)
		{
			return (DuplicateArrayBytes(p_Src, 0, p_Src.Length));
		}

		public static byte[] DuplicateArrayBytes(byte[] p_Src, int p_Length)
		{
			return (DuplicateArrayBytes(p_Src, 0, p_Length));
		}

		public static byte[] DuplicateArrayBytes(byte[] p_Src, int p_SrcStartIdx, int p_Length)
		{
			byte[] dest = new byte[p_Length];

			for (int idx = 0; idx < p_Length; idx++)
			{
				dest[idx] = p_Src[idx + p_SrcStartIdx];
			}
			return (dest);
		}
		
		/// <summary>
		/// Returns the params array itself, so passing an existing byte[] hands back that same
		/// instance rather than a copy.
		/// </summary>
		public static byte[] BuildByteArray(params byte[] p_Bytes)
		{
			return(p_Bytes);
		}

		/// <summary>
		/// Sums the lengths to size the output, then copies in argument order: {1,2} and {3} give
		/// {1,2,3}, and no arguments give an empty array.
		/// </summary>
		public static byte[] ConcatByteArrays(params byte[][] p_Arrays)
		{
			int size = 0;

			foreach (byte[] arr in p_Arrays)
			{
				size += arr.Length;
			}

			byte[] arrOut = new byte[size];
			int i = 0;

			foreach (byte[] arr in p_Arrays)
			{
				foreach (byte b in arr)
				{
					arrOut[i++] = b;
				}
			}
			return(arrOut);
		}

		public static bool ArrayBytesAreEqual(byte[] p_Src, byte[] p_Dest)
		{
			// Arrays of different lengths are not equal.
			return(p_Src.Length == p_Dest.Length && ArrayBytesAreEqual(p_Src, p_Dest, 0, p_Dest.Length));
		}

		public static bool ArrayBytesAreEqual(byte[] p_Src, byte[] p_Dest, int p_StartIdx, int p_Length)
		{
			return (ArrayBytesAreEqual(p_Src, p_StartIdx, p_Dest, p_StartIdx, p_Length));
		}

		/// <summary>
		/// Stops at the first differing byte. A zero or negative p_Length compares nothing and
		/// returns true, and an out-of-range index is caught and returned as false.
		/// </summary>
		public static bool ArrayBytesAreEqual(byte[] p_Src, int p_SrcStartIdx, byte[] p_Dest, int p_DestStartIdx, int p_Length)
		{
			bool bytesAreEqual = true;

			try
			{
				for (int idx = 0; idx < p_Length; idx++)
				{
					if(p_Dest[idx + p_DestStartIdx] != p_Src[idx + p_SrcStartIdx])
					{
						bytesAreEqual = false;
						break;
					}
				}
			}
			catch
			{
				bytesAreEqual = false;
			}
			return(bytesAreEqual);
		}
	}
}
