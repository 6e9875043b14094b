/*
 * Keeps the latest rendered log4net events in a bounded queue and registers itself with
 * Configuration on activation, so callers can read a copy of the buffer, oldest first.
 */
using System.Collections.Generic;
using log4net.Appender;
using log4net.Core;

namespace Selletec.ErpLink.Log
{
    public class BufferAppender : AppenderSkeleton
    {
        private const int DEFAULT_CAPACITY = 10;

        private readonly int _capacity = DEFAULT_CAPACITY;

        private readonly Queue<string> _buffer;

        public BufferAppender() : this(DEFAULT_CAPACITY) {}

        public BufferAppender(int capacity)
        {
            _buffer = new Queue<string>(capacity);
            _capacity = capacity;
        }

        public override void ActivateOptions()
        {
            Configuration.RegisterBufferAppender(this);
        }

        public string[] GetBufferedEvents()
        {
            // Returns a copy, so appends made later don't change an array that was already handed
            // out.
            var res = new string[_buffer.Count];
            _buffer.CopyTo(res, 0);
            return res;
        }

        protected override void Append(LoggingEvent loggingEvent)
        {
            // At capacity the oldest entry goes first; with capacity 10, the eleventh event evicts
            // the first.
            if (_buffer.Count == _capacity)
                _buffer.Dequeue();
            _buffer.Enqueue(RenderLoggingEvent(loggingEvent));
        }
    }

}
