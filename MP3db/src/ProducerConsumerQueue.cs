using System;
using System.Threading;
using System.Collections.Generic;
using CustomFunctions;

namespace MP3db
{
    /// <summary>
    /// QueueEntry represents one item to add to the queue
    /// If 'Track' is null it stops the worker thread
    /// 'Enqueue' is true for adding after the current track (good for iTunes) - or part of a multi-enqueue
    /// </summary>
    public struct QueueEntry
    {
        public Track Track;
        public bool Enqueue;
        public int Position;

        public QueueEntry(Track _track, bool _enqueue)
        {
            this.Track = _track;
            this.Enqueue = _enqueue;
            // Enqueue places the track after the current one, so Position AtEnd marks it as the
            // end; otherwise position 0.
            this.Position = _enqueue ? Player.AtEnd : 0;
        }

        public QueueEntry(Track _track, bool _enqueue, int _position)
        {
            this.Track = _track;
            this.Enqueue = _enqueue;
            this.Position = _position;
        }
    }

    /// <summary>
    /// Hands tracks to the player one at a time, in the order they were queued, on a single
    /// background thread.
    /// </summary>
    public class ProducerConsumerQueue : IDisposable
    {
        Thread worker;
        Player player;
        /// <summary>
        /// AutoResetEvent remembers a Set made while the worker is busy, so a task added then is
        /// not missed at the next WaitOne.
        /// </summary>
        EventWaitHandle wh = new AutoResetEvent(false);
        Object locker = new Object();
        /// <summary>
        /// Nullable entries, so a null can be queued as the stop signal.
        /// </summary>
        Queue<QueueEntry?> tasks = new Queue<QueueEntry?>();

        /// <summary>
        /// Constructor - starts
        /// !!! Remember to use Dispose
        /// </summary>
        /// <param name="p">The Player</param>
        public ProducerConsumerQueue(Player p)
        {
            player = p;

            LogDebug.WriteLine("Q: Start");
            worker = new Thread(Work);
            worker.Start();
        }

        /// <summary>
        /// Check if the queue is empty
        /// </summary>
        /// <returns></returns>
        public bool IsIdle()
        { 
            return tasks.Count == 0;
        }

        /// <summary>
        /// Enqueues the track - which returns from the waiting state and starts playing the track
        /// </summary>
        /// <param name="task"></param>
        public void EnqueueTask(QueueEntry? task)
        {
            try
            {
                if (task != null && ((QueueEntry)task).Track != null)
                    LogDebug.WriteLine("Q: Add " + ((QueueEntry)task).Track.Name);
                // Only the queue access is locked; the worker calls the player outside the lock,
                // so adding is not blocked by playback.
                lock (locker)
                {
                    tasks.Enqueue(task);
                }
                wh.Set();
            }
            catch (Exception e)
            {
				LogDebug.WriteLine("Exception in EnqueueTask: {0}", e.Message);
			}
		}

        /// <summary>
        /// Stops the worker thread and releases the wait handle
        /// </summary>
        public void Dispose()
        {
            LogDebug.WriteLine("Q: Dispose, enqueue null");
            // The null goes behind any pending tasks, so those still play before the worker exits.
            EnqueueTask(null);
            worker.Join();
            LogDebug.WriteLine("Q: Joined (finished)");
            // Closed only after Join, because the worker may still be inside WaitOne on this
            // handle.
            wh.Close();
        }

        /// <summary>
        /// Clear the queue
        /// </summary>
        public void Clear()
        {
            try
            {
                LogDebug.WriteLine("Q: Clear");
                lock (locker)
                {
                    tasks.Clear();
                }
                // Wakes the worker, which then finds the queue empty and waits again.
                wh.Set();
            }
            catch (Exception e)
            {
                LogDebug.WriteLine("Exception in Clear: {0}", e.Message);
            }
        }

        /// <summary>
        /// Thread to take stuff out of queue and action it
        /// </summary>
        private void Work()
        {
            LogDebug.WriteLine("Q: PRODUCER CONSUMER WORKER THREAD");

            while (true)
            {
                QueueEntry? task = null;
                lock (locker)
                    if (tasks.Count > 0)
                    {
                        LogDebug.WriteLine("Q: Dequeue (" + tasks.Count + ")");
                        // Get track out of queue
                        task = tasks.Dequeue();
                        // A null entry ends the thread; an entry with a null Track is skipped
                        // instead.
                        if (task == null)
                        {
                            LogDebug.WriteLine("Q: Got null so FINISH PCQ THREAD");
                            break;
                        }
                    }

                // Played outside the lock so playback does not hold up EnqueueTask or Clear.
                if (task != null)
                {
                    QueueEntry qe = (QueueEntry)task;
                    if (qe.Track != null)
                    {
                        LogDebug.WriteLine("Q: Got " + qe.Track.Name);
                        player.playTrack(qe.Track, qe.Enqueue, qe.Position);
                    }
                }
                else
                {
                    LogDebug.WriteLine("Q: Waiting...");
                    wh.WaitOne();		// No more tasks - wait for a signal
                }
            }
        }
    }
}
