using System;
using System.IO;
using System.Reflection;
using log4net;
using dradaNor.Msg;
using dradaNor.Msg.Util;


namespace dradaNor.Msg.Impl 
{

	/// <summary>
	/// Written bytes are buffered and sent as BytesMessage packets of at most _packetSize bytes.
	/// Close sends one more payload-free message carrying JMS_WM_END_OF_STREAM = true.
	/// </summary>
	internal class MsgOutputStream : dradaNor.Msg.MsgOutputStream
	{
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		#region Fields

		/// <summary>
		/// The default packet size to use.
		/// </summary>
		public const int DEFAULT_PACKET_SIZE = 8192;
		
		/// <summary>
		/// The id of the stream.
		/// </summary>
		private string _streamId = null;
		
		/// <summary>
		/// The MessageProducer to which this stream should forward its packets to.
		/// </summary>
		private MessageProducer _producer;

		/// <summary>
		/// The internal Buffer-array.
		/// </summary>
		private byte[] _buffer;
		
		/// <summary> 
		/// The bytes actually contained in the buffer at a given point in time.
		/// indicates "write-position" in _buffer.
		/// </summary>
		private int _bufferSize;
		
		/// <summary> 
		/// Indicates that stream has already been closed and may not 
		/// be used anymore.
		/// </summary>
		private bool _closed;

		/// <summary> 
		/// Actual byte-position within the underlying "stream".
		/// </summary>
		private int _streamBytePosition= 0;

		/// <summary>
		/// The position that the next .Write would write to.
		/// </summary>
		private long _targetBytePos = 0;
		
		/// <summary> 
		/// This packet-size will occur in every stream's messsage.
		/// It tells the user how much payload was intended to be in 
		/// one packet at maximum. Every packet may be smaller than this,
		/// but never bigger. Client user may use that information for 
		/// allocation of buffer space and so forth.
		/// </summary>
		private int _packetSize;
		
		/// <summary>
		/// beginOfStream indicates that no data packet has been sent yet,
		/// so the next packet sent by Flush() carries the BEGIN-flag.
		/// </summary>
		private bool _beginOfStream = true;
		#endregion Fields

		#region Construction
		
		/// <summary> 
		/// Creates a stream that transmits its packets to the given producer.
		/// This constructor allows to pass the packetSize that will be promised
		/// to be the maximum packagesize that this stream promises to send packages with.
		/// </summary>
		public MsgOutputStream (MessageProducer producer, int packetSize) 
		{
			_producer = producer;
			// A zero or negative packet size falls back to 8192.
			if (packetSize <= 0)
			{
				_buffer = new byte[DEFAULT_PACKET_SIZE];
				_packetSize = DEFAULT_PACKET_SIZE;
			}
			else
			{
				_buffer = new byte[packetSize];
				_packetSize = packetSize;
			}
		} 

		public MsgOutputStream (MessageProducer producer) : this (producer, DEFAULT_PACKET_SIZE) 
		{
		}
		#endregion Construction


		#region Public
		
		/// <summary>
		/// Always throws Exception("The method or operation is not implemented.") as not supported by this stream.
		/// </summary>
		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Always throws Exception("The method or operation is not implemented.") as not supported by this stream.
		/// </summary>
		public override void SetLength(long value)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		
		/// <summary>
		/// Always throws Exception("The method or operation is not implemented.") as not supported by this stream.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override void Write(byte[] buffer, int offset, int count) 
		{
			int len = buffer.Length;
			if ((offset + count) > len) 
				throw new System.ArgumentException();
			// Bytes go one at a time through Write(byte), so a packet is sent whenever the buffer
			// fills. For example, 20000 bytes with packet size 8192 send two packets and leave
			// 3616 bytes buffered until Flush or Close.
			for (int i = 0; i < count; i++) 
			{
				Write (buffer[offset + i]);
			}
		}

		/// <summary>
		/// Returns false, this stream does not support reading.
		/// </summary>
		public override bool CanRead
		{
			get{return false;}
		}
		
		/// <summary>
		/// Returns false, this stream does not support seeking.
		/// </summary>
		public override bool CanSeek
		{
			get{return false;}
		}
		
		/// <summary>
		/// Returns true, this stream does support writing.
		/// </summary>
		public override bool CanWrite
		{
			get{return true;}
		}

		/// <summary>
		/// Always throws Exception("The method or operation is not implemented.") as not supported by this stream.
		/// </summary>
		public override long Length
		{
			get{throw new Exception("The method or operation is not implemented.");}
		}
		
		/// <summary>
		/// Returns actual position in resulting byte-Stream. Setting Position past end of Stream will indicate
		/// how much bytes will be added before any real bytes are written.
		/// </summary>
		public override long Position
		{
			// Buffered bytes are not counted. After 10000 bytes with packet size 8192, Position is
			// 8192.
			get
			{
				// returns current position, without the buffer because we don't know how much
				// of it will be used - thus it's position is unknown yet...
				return _streamBytePosition;
			}
			// Only the target is recorded. Later written bytes are dropped, one per byte, until
			// the flushed position reaches it. Setting Position to 100 and writing 150 bytes
			// buffers the last 50, and the first packet reports STREAM_BYTE_POSITION 100.
			set
			{
				// target pos that the next write must write to.
				_targetBytePos = value;
			}
		}

		//
		// finish up this packet
		//
		public override void Flush() 
		{
			CheckClosed();
			// An empty buffer sends nothing, so no data packet is ever empty.
			if (_bufferSize > 0) 
			{
				try 
				{
					BytesMessage msg = new BytesMessage();
					msg.SetBooleanProperty("JMS_WM_END_OF_STREAM", false);
					// only generate the stream id when the first flush is called.
					// this enables user to set streamId between stream creation and first flush..
					if (_streamId == null) 
					{
						_streamId = UUID.Generate();
					}
					// Only the first data packet carries "1".
					if (_beginOfStream)
					{
						msg.SetStringProperty ("BEGIN_OF_STREAM", "1");
						_beginOfStream = false;
					}
					else
					{
						msg.SetStringProperty ("BEGIN_OF_STREAM", "0");
					}
					msg.SetStringProperty ("STREAM_ID", _streamId);					
					// This is the stream offset of the packet's first byte. It advances only after
					// Send returns. If Send fails, the buffer and position stay as they were.
					msg.SetStringProperty ("STREAM_BYTE_POSITION", "" + _streamBytePosition);
					msg.SetIntProperty ("STREAM_PACKET_SIZE", _packetSize);
					msg.WriteBytes(_buffer, 0, _bufferSize);
					_producer.Send(msg);
					_streamBytePosition += _bufferSize;

					// indicate empty buffer
					_bufferSize = 0;
				} 
				catch (MsgException e) 
				{
					throw new IOException (e.Message);
				}
			}
		}
		
		//
		// finish up the stream
		//
		public override void Close() 
		{
			if (!_closed) 
			{
				// Flush must run before _closed is set, because it calls CheckClosed. After this
				// point Write and Flush throw MsgException and a second Close does nothing.
				Flush();
				if (_streamId == null) 
				{
					_streamId = UUID.Generate();
				}
				base.Close();
				_closed = true;
				try 
				{
					BytesMessage msg = new BytesMessage();
					msg.SetBooleanProperty("JMS_WM_END_OF_STREAM", true);
					msg.SetStringProperty ("BEGIN_OF_STREAM", "0");
					msg.SetStringProperty ("STREAM_ID", _streamId);
					msg.SetStringProperty ("STREAM_BYTE_POSITION", "" + _streamBytePosition);
					msg.SetIntProperty ("STREAM_PACKET_SIZE", _packetSize);
					_producer.Send(msg);
				} 
				catch (MsgException e) 
				{
					throw new IOException (e.Message);
				}
			}
		}

		#endregion Public

		#region MsgProperty

		/// <summary>
		/// Allows reading the streamId that was set upon the Streams construction, or was generated upon
		/// first Write/Flush.
		/// 
		/// When Set is set to a valid String, that String will be used as the streams's unique streamId. This
		/// value should not be changed while the Stream is used.
		/// </summary>
		public override string StreamId
		{
			get {return _streamId;}
			// The value is read at each Flush. Changing it after the first packet makes later
			// packets carry a different STREAM_ID.
			set {_streamId = value;}
		}
		#endregion

		#region Methods

		// write a byte..
		private void Write (byte b) 
		{
			CheckClosed();
			// if we have not reached the target pos yet simply skip this value byte
			if (_targetBytePos > _streamBytePosition)
			{
				_streamBytePosition ++;
			}
			// real write pos...
			else
			{
				_buffer[_bufferSize++] = b;
				// The flush happens exactly when the buffer is full, which keeps every packet at
				// or below _packetSize.
				if (_buffer.Length == _bufferSize) 
				{
					// buffer full - time to send this out.
					Flush();
				}	
			}
		}
		
		private void CheckClosed()
		{
			if (_closed) 
			{
				throw new MsgException ("Stream.Closed");
			}
		}
		#endregion Methods
	}
}
