// Stands in for ActivityLogger of the maker's Common library: a list of timestamped messages, base of the compliance-test logger.
using System;
using System.Collections.Generic;

namespace Common.Communication
{
    public class ActivityLogger
    {
        /// <summary>One logged line; ParentName is the item (test) it belongs to.</summary>
        public class Message
        {
            public string Text { get; set; }
            public string ParentName { get; set; }
            public DateTime Time { get; set; }
        }

        private readonly List<Message> _messages = new List<Message>();

        /// <summary>Everything logged since the last Clear.</summary>
        public IList<Message> Messages
        {
            get { return _messages; }
        }

        /// <summary>Where frames are echoed as text (text, new line); null for nowhere.</summary>
        public Action<string, bool> LogMethod { get; set; }

        public virtual void Clear()
        {
            _messages.Clear();
        }

        /// <summary>Records message; with logTime the text starts with the time of day.</summary>
        public virtual void LogMessage(Message message, bool logTime = true)
        {
            message.Time = DateTime.Now;
            if (logTime)
                message.Text = string.Format("[{0:HH:mm:ss.fff}] {1}", message.Time, message.Text);
            _messages.Add(message);
        }

        public void LogLine(string text)
        {
            LogMessage(new Message { Text = text }, true);
        }

        public void LogError(string text)
        {
            LogMessage(new Message { Text = "Error: " + text }, true);
        }

        /// <summary>Called with every request a channel sends; the base logger keeps no frames.</summary>
        public virtual void RequestSentHandler(Frame request)
        {
        }

        /// <summary>Called with every response a channel receives; the base logger keeps no frames.</summary>
        public virtual void ResponseReceivedHandler(Frame response)
        {
        }
    }
}
