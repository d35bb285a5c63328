// Stand-in for Segment's Analytics library (namespaces Segment, Segment.Model; not served here), as LogService calls it.
// A plain stand-in: the client keeps the calls in memory and sends nothing off this machine.
using System;
using System.Collections.Generic;
using Segment.Model;

namespace Segment.Model
{
    public class Properties : Dictionary<string, object> { }

    public class Traits : Dictionary<string, object> { }
}

namespace Segment
{
    public class Config
    {
        /// <summary>
        /// Every setting starts at its type's default in this stub, so Async is false, Timeout is
        /// zero and a MaxQueueSize of 0 sets no limit on the queue. Segment's own Config starts
        /// with Async on and a bounded queue.
        /// </summary>
        public bool Async { get; private set; }
        public TimeSpan Timeout { get; private set; }
        public int MaxQueueSize { get; private set; }

        public Config SetAsync(bool async)
        {
            Async = async;
            return this;
        }

        public Config SetTimeout(TimeSpan timeout)
        {
            Timeout = timeout;
            return this;
        }

        public Config SetMaxQueueSize(int maxQueueSize)
        {
            MaxQueueSize = maxQueueSize;
            return this;
        }
    }

    /// <summary>One call made on the client: its kind ("track", "screen", "identify"), user, name and fields.</summary>
    public class AnalyticsCall
    {
        public AnalyticsCall(string kind, string userId, string name, IDictionary<string, object> fields)
        {
            Kind = kind;
            UserId = userId;
            Name = name;
            Fields = fields;
        }

        public string Kind { get; }
        public string UserId { get; }
        public string Name { get; }
        public IDictionary<string, object> Fields { get; }
    }

    public class Client
    {
        private readonly List<AnalyticsCall> _queue = new List<AnalyticsCall>();

        public Client(string writeKey, Config config)
        {
            WriteKey = writeKey;
            Config = config;
        }

        public string WriteKey { get; }
        public Config Config { get; }

        /// <summary>The calls not yet flushed.</summary>
        public IReadOnlyList<AnalyticsCall> Queue
        {
            get { lock (_queue) return _queue.ToArray(); }
        }

        public void Track(string userId, string eventName, Properties properties) => Add(new AnalyticsCall("track", userId, eventName, properties));

        public void Screen(string userId, string name, Properties properties) => Add(new AnalyticsCall("screen", userId, name, properties));

        public void Identify(string userId, Traits traits) => Add(new AnalyticsCall("identify", userId, null, traits));

        /// <summary>Empties the queue; nothing is sent.</summary>
        public void Flush()
        {
            lock (_queue) _queue.Clear();
        }

        private void Add(AnalyticsCall call)
        {
            lock (_queue)
            {
                if (Config != null && Config.MaxQueueSize > 0 && _queue.Count >= Config.MaxQueueSize)
                    _queue.RemoveAt(0);
                _queue.Add(call);
            }
        }
    }

    public static class Analytics
    {
        public static Client Client { get; private set; }

        public static void Initialize(string writeKey, Config config)
        {
            Client = new Client(writeKey, config);
        }
    }
}
