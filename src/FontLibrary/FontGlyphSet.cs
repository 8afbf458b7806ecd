using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;

namespace FontLibrary
{
	public class FontGlyphSet
	{
		private const int ushortSize = 2;
		private const int uintSize = 4;
		private const uint GS_8BIT_INDICES = 1;
		private static readonly IntPtr HGDI_ERROR = new IntPtr(-1);

		[DllImport("gdi32.dll")]
		private static extern uint GetFontUnicodeRanges(IntPtr hdc, IntPtr lpgs);

		[DllImport("gdi32.dll")]
		private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		private uint flags;
		private uint codePointCount;
		private BitArray lookupTable;

		private FontRange[] ranges;
		private uint size;

		/// <summary>
		/// Reads the font's supported Unicode ranges through GDI. Throws if selecting the font or
		/// either GetFontUnicodeRanges call fails.
		/// </summary>
		public FontGlyphSet(Font font)
		{
			IntPtr handle = IntPtr.Zero;
			IntPtr fontHandle = HGDI_ERROR;
			IntPtr hdc = IntPtr.Zero;
			IntPtr hFont = IntPtr.Zero;
			Graphics g = null;

			try
			{
				// Create a temporary Graphics because it's (sigh) the easiest way of getting an hdc. 
				g = Graphics.FromHwnd(IntPtr.Zero);
				hdc = g.GetHdc();

				hFont = font.ToHfont();
				fontHandle = SelectObject(hdc, hFont);

				// If there's an error selecting the font there no point continuing.
				if (fontHandle == HGDI_ERROR)
				{
					throw new Exception("Unexpected failure of SelectObject.");
				}

				// Buffer size must be requested (hopefully this is cheap...)
				size = GetFontUnicodeRanges(hdc, IntPtr.Zero);

				if (size == 0)
				{
					throw new Exception("Unexpected failure of GetFontUnicodeRanges.");
				}

				// Allocate unmanaged memory for the result (let's hope it's not too large)
				handle = Marshal.AllocHGlobal((int)size);

				// And get the results into that memory:
				if (GetFontUnicodeRanges(hdc, handle) == 0)
				{
					throw new Exception("Unexpected failure of GetFontUnicodeRanges.");
				}

				// Start to decode.
				int offset = 4; // skip the nSize member (just the size of struct GLYPHSET)
				flags = (uint)Marshal.ReadInt32(handle, offset); offset += uintSize;

				codePointCount = (uint)Marshal.ReadInt32(handle, offset); offset += uintSize;
				uint rangeCount = (uint)Marshal.ReadInt32(handle, offset); offset += uintSize;

				ranges = new FontRange[rangeCount];

				uint i;
				for (i = 0; i < rangeCount; i++)
				{
					// Reading signed 16-bit values and casting back to ushort keeps code points
					// above 0x7FFF intact.
					ushort first = (ushort)Marshal.ReadInt16(handle, offset); offset += Marshal.SizeOf(typeof(ushort));
					ushort count = (ushort)Marshal.ReadInt16(handle, offset); offset += Marshal.SizeOf(typeof(ushort));

					ranges[i] = new FontRange(first, count);
				}
			}
			finally
			{
				// Free up resources
				if (handle != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(handle);
				}

				// Selecting the previous object back restores the device context before it is
				// released.
				if (fontHandle != HGDI_ERROR)
				{
					SelectObject(hdc, fontHandle);
				}

				// The font handle from ToHfont is ours to delete once it is no longer selected.
				if (hFont != IntPtr.Zero)
				{
					DeleteObject(hFont);
				}

				if (g != null)
				{
					// ReleaseHdc must come before Dispose, and it is skipped when GetHdc never
					// succeeded.
					if (hdc != IntPtr.Zero)
					{
						g.ReleaseHdc(hdc);
					}
					g.Dispose();
				}
			}
		}

		public uint CodePointCount
		{
			get { return codePointCount; }
		}

		public uint Flags
		{
			get { return flags; }
		}

		public bool Is8BitIndices
		{
			get { return ((flags & GS_8BIT_INDICES) != 0); }
		}

		public bool IsFastContains
		{
			get { return (lookupTable != null); }
			// Setting true builds a 65536-bit table, 8 KB, so that Contains becomes a single
			// lookup; setting false drops the table again.
			set
			{
				if ((lookupTable != null) == value)
					return;

				if (value == false)
				{
					lookupTable = null;
					return;
				}

				if (ranges == null)
				{
					return;
				}
				lookupTable = new BitArray(65536); // One bit per code point.

				foreach (FontRange range in ranges)
				{
					// End can be 0x10000, so the loop uses int with an exclusive bound.
					int end = (int)range.End;
					// Go from First to End-1.
					// Don't use Last as it will choke on ranges which end in 0xFFFF.
					for (int i = range.First; i < end; i++)
					{
						lookupTable[i] = true;
					}
				}
			}
		}

		public uint RangeCount
		{
			get { return (ranges == null ? 0 :((uint)ranges.Length)); }
		}

		public FontRange[] Ranges
		{
			get { return ranges; }
		}

		public uint Size
		{
			get { return size; }
		}

		/// <summary>
		/// Without the table this is a linear scan over every range, so it costs O(RangeCount) per
		/// character.
		/// </summary>
		public bool Contains(char charValue)
		{
			if (lookupTable != null) // For speed if the user's scenario allows it.
			{
				return lookupTable[(int)charValue];
			}

			if (ranges != null)
			{
				ushort value = charValue;
				foreach (FontRange range in ranges)
				{
					if (range.Contains(value))
					{
						// That was easy
						return true;
					}
				}
			}

			return false;
		}

		// Instance methods to simplify some common scenarios
		#region Simple Scenario support
		// Simple scenario: string in -> string out with absent glyphs removed
		public string RemoveAbsent(string inText)
		{
			// Throws when inText is null. The output can only shrink, so its length is the upper
			// bound.
			int length = inText.Length;
			// Create an output string of maximum size to avoid unnecessary allocations
			char[] chars = new char[length];
			int j = 0;
			for (int i = 0; i < length; i++)
			{
				char c = inText[i];
				if (this.Contains(c))
				{
					chars[j++] = c;
				}
			}

			return new string(chars, 0, j);
		}

		// Efficient scenario: char[][inStart, inLength] -> char[][outStart, outLength]
		// Returns new end of string
		// No validation as this is expected to be called from native code.
		public int RemoveAbsent(char[] inText, int inStart, int inLength, char[] outText, int outStart)
		{
			int outIndex = outStart;
			for (int i = 0; i < inLength; i++)
			{
				char c = inText[inStart + i];
				if (this.Contains(c))
				{
					outText[outIndex++] = c;
				}
			}

			return outIndex - outStart; // The length of the resulting string
		}

		public string ReplaceAbsent(string inText, char replacement)
		{
			int length = inText.Length;
			// Create an output string of maximum size to avoid unnecessary allocations
			char[] chars = new char[length];
			int j = 0;
			for (int i = 0; i < length; i++)
			{
				char c = inText[i];
				// Low surrogates are dropped here, so a surrogate pair keeps only its high half,
				// or its replacement.
				if (c >= '\xDC00' && c <= '\xDFFF')
				{
					continue; // Suggested by MSDN
				}
				if (!this.Contains(c))
				{
					c = replacement;
				}
				chars[j++] = c;
			}

			return new string(chars, 0, j);
		}

		// Efficient scenario: char[][inStart, inLength] -> char[][outStart, outLength]
		// Returns new end of string
		// No validation as this is expected to be called from native code.
		public int ReplaceAbsent(char[] inText, int inStart, int inLength, char[] outText, int outStart, char replacement)
		{
			int outIndex = outStart;
			for (int i = 0; i < inLength; i++)
			{
				char c = inText[inStart + i];
				if (c >= '\xDC00' && c <= '\xDFFF')
				{
					continue; // Suggested by MSDN
				}
				if (!this.Contains(c))
				{
					c = replacement;
				}
				outText[outIndex++] = c;
			}

			return outIndex - outStart; // The length of the resulting string
		}
		#endregion
	}
}
