/*
 * Holds a half-open run of code points, from First up to but not including End.
 */
namespace FontLibrary
{
	public class FontRange
	{
		private ushort first;
		private uint end;

		public FontRange(ushort first, ushort count)
		{
			this.first = first;
			// End is kept as uint so that 0xFFFF plus a count of 1 gives 0x10000 without wrapping.
			this.end = first + (uint)count;
		}

		public ushort Count
		{
			get { unchecked { return (ushort)(end - first); } }
		}
			
		public uint End
		{
			get { return end; }
		}

		public ushort First
		{
			get { return first; }
		}

		public ushort Last
		{
			get { unchecked { return (ushort)(end - 1); } }
		}

		public bool Contains(ushort codePoint)
		{
			return (codePoint >= First) && (codePoint < End);
		}
	}
}
