// Stand-in for lz4net (namespace LZ4): LZ4Stream compresses to or decompresses from an inner stream
// in LZ4 frames, through K4os.Compression.LZ4.Streams. Closing it closes the inner stream.
using System;
using System.IO;
using K4os.Compression.LZ4.Streams;

namespace LZ4
{
	public class LZ4Stream : Stream
	{
		readonly Stream m_stream;
		readonly LZ4StreamMode m_mode;

		/// <summary>
		/// Of the flags, this stub honours only InteractiveRead: HighCompression does not raise the
		/// compression level, and IsolateInnerStream does not keep the inner stream open when this
		/// one is disposed, unlike in lz4net.
		/// </summary>
		public LZ4Stream(Stream innerStream, LZ4StreamMode compressionMode, LZ4StreamFlags compressionFlags = LZ4StreamFlags.None)
		{
			m_mode = compressionMode;
			if (compressionMode == LZ4StreamMode.Compress)
				m_stream = K4os.Compression.LZ4.Streams.LZ4Stream.Encode(innerStream);
			else
			{
				bool interactive = (compressionFlags & LZ4StreamFlags.InteractiveRead) != 0;
				m_stream = K4os.Compression.LZ4.Streams.LZ4Stream.Decode(innerStream, null, false, interactive);
			}
		}

		public override bool CanRead { get { return m_mode == LZ4StreamMode.Decompress; } }
		public override bool CanWrite { get { return m_mode == LZ4StreamMode.Compress; } }
		public override bool CanSeek { get { return false; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		public override int Read(byte[] buffer, int offset, int count) { return m_stream.Read(buffer, offset, count); }
		public override void Write(byte[] buffer, int offset, int count) { m_stream.Write(buffer, offset, count); }
		public override void Flush() { m_stream.Flush(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_stream.Dispose();
			base.Dispose(disposing);
		}
	}
}
