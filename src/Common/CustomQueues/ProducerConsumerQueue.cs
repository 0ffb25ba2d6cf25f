/*
 * Carries items between threads through a lock-guarded FIFO: Produce enqueues and wakes the
 * waiting threads, and Consume blocks until an item arrives or its timeout runs out, returning
 * null in that case. The sealed subclasses each expose one static Instance behind a private
 * constructor, so code that produces and code that consumes reach the same queue by naming the
 * class. Null means "timed out", so a null item put into a queue cannot be told apart from no
 * item. EventArgsBase is an empty EventArgs type used as the item type of the ZigBee wizard queue.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Common.CustomQueues
{
    /// <summary>
    /// Base of the frames that the ZigBee wizard queue carries (SerialFrameReceived derives from it).
    /// </summary>
    public class EventArgsBase : System.EventArgs
    {
    }
}

namespace Common.CustomQueues.ProducerConsumer.Queues
{
    /// <summary>
    /// Thread-safe unbounded FIFO: the link's reader thread produces, the GUI or a worker consumes.
    /// </summary>
    public class ProducerConsumerQueue<T> where T : class
    {
        /// <summary>
        /// The queue object is also the monitor that Produce and Consume lock and wait on.
        /// </summary>
        private readonly Queue<T> _queue = new Queue<T>();

        public void Produce(T item)
        {
            lock (_queue)
            {
                _queue.Enqueue(item);
                // Every waiting consumer wakes and checks Count again; with one new item, only one
                // of them takes it and the others wait again.
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// Returns the oldest item, or null when nothing arrives within timeoutMs.
        /// </summary>
        public T Consume(int timeoutMs)
        {
            // The deadline is fixed before the lock is taken, so time spent waiting for the lock
            // counts against timeoutMs.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            lock (_queue)
            {
                while (_queue.Count == 0)
                {
                    // The time left is worked out again on each pass. For example, with 2500 ms, a
                    // thread woken after 1000 ms that finds the queue empty again waits about 1500
                    // ms more.
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    // Gives up when the deadline has passed, or when Wait timed out and the queue
                    // is still empty. An item that arrived just as Wait timed out ends the loop
                    // and is dequeued. With a zero timeout, an item is returned only if one is
                    // already queued.
                    if (left <= 0 || !Monitor.Wait(_queue, left) && _queue.Count == 0)
                        return null;
                }
                return _queue.Dequeue();
            }
        }
    }

    public sealed class ConfigWizardQueueZigBee : ProducerConsumerQueue<Common.CustomQueues.EventArgsBase>
    {
        /// <summary>
        /// Created once per process when the class is first used; each of these classes is a
        /// separate queue, so one wizard's replies never reach another's queue.
        /// </summary>
        public static readonly ConfigWizardQueueZigBee Instance = new ConfigWizardQueueZigBee();
        private ConfigWizardQueueZigBee() { }
    }

    public sealed class ConfigWizardQueueMeshLite : ProducerConsumerQueue<object>
    {
        public static readonly ConfigWizardQueueMeshLite Instance = new ConfigWizardQueueMeshLite();
        private ConfigWizardQueueMeshLite() { }
    }

    public sealed class ConfigWizardQueueMBus : ProducerConsumerQueue<object>
    {
        public static readonly ConfigWizardQueueMBus Instance = new ConfigWizardQueueMBus();
        private ConfigWizardQueueMBus() { }
    }

    public sealed class ConfigWizardQueueSOne : ProducerConsumerQueue<object>
    {
        public static readonly ConfigWizardQueueSOne Instance = new ConfigWizardQueueSOne();
        private ConfigWizardQueueSOne() { }
    }

    public sealed class MainGuiWindowQueueZigBee : ProducerConsumerQueue<object>
    {
        public static readonly MainGuiWindowQueueZigBee Instance = new MainGuiWindowQueueZigBee();
        private MainGuiWindowQueueZigBee() { }
    }

    public sealed class MainGuiWindowQueueMeshLite : ProducerConsumerQueue<object>
    {
        public static readonly MainGuiWindowQueueMeshLite Instance = new MainGuiWindowQueueMeshLite();
        private MainGuiWindowQueueMeshLite() { }
    }

    public sealed class MainGuiWindowQueueMBus : ProducerConsumerQueue<object>
    {
        public static readonly MainGuiWindowQueueMBus Instance = new MainGuiWindowQueueMBus();
        private MainGuiWindowQueueMBus() { }
    }

    public sealed class MainGuiWindowQueueSOne : ProducerConsumerQueue<object>
    {
        public static readonly MainGuiWindowQueueSOne Instance = new MainGuiWindowQueueSOne();
        private MainGuiWindowQueueSOne() { }
    }

    public sealed class RSSIQueueMBus : ProducerConsumerQueue<object>
    {
        public static readonly RSSIQueueMBus Instance = new RSSIQueueMBus();
        private RSSIQueueMBus() { }
    }
}
