/*
 * Checks how Mediator carries messages to registered IColleague objects: registering for several
 * messages at once or for one, args that are sent or left null, messages nobody listens to,
 * unregistering, and a registered colleague that has been garbage collected. Each test registers
 * recording colleagues, sends notifications, then compares what each one holds, in order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// Tests of the messages that Mediator carries between colleagues.
    /// </summary>
    public class MediatorTests
    {
        #region Helpers.
        /// <summary>
        /// A colleague that records every message it receives.
        /// </summary>
        private class Colleague : IColleague
        {
            /// <summary>
            /// Kept as (message, args) pairs in arrival order so Assert.Equal can compare the whole
            /// sequence.
            /// </summary>
            public List<Tuple<string, object>> Received = new List<Tuple<string, object>>();

            public Mediator Mediator { get; set; }

            public void MessageNotification(string message, object args)
            {
                this.Received.Add(Tuple.Create(message, args));
            }
        }
        #endregion

        #region Tests.
        [Fact]
        public void RegisteredColleaguesReceiveTheMessageUntilUnregistered()
        {
            var mediator = new Mediator();
            var byList = new Colleague();
            var bySingle = new Colleague();
            // byList registers for two messages in one call and bySingle for one, so "saved" must
            // reach both and "closed" only byList.
            mediator.Register(byList, new[] { "saved", "closed" });
            mediator.Register(bySingle, "saved");

            mediator.NotifyColleagues("saved", 42);
            // Sent without args, so the recorded args are expected to be null.
            mediator.NotifyColleagues("closed");
            // No colleague is registered for this message, so nothing is recorded and no exception
            // is expected.
            mediator.NotifyColleagues("unknown", 1);
            mediator.Unregister(byList, new[] { "saved", "closed" });
            mediator.Unregister(bySingle, "saved");
            // These come after both colleagues unregistered, so they must add nothing to either
            // list.
            mediator.NotifyColleagues("saved", 43);
            mediator.NotifyColleagues("closed");

            Assert.Equal(new[] { Tuple.Create("saved", (object)42), Tuple.Create("closed", (object)null) }, byList.Received);
            Assert.Equal(new[] { Tuple.Create("saved", (object)42) }, bySingle.Received);
        }

        [Fact]
        public void CollectedColleagueIsDroppedWhileTheLiveOnesReceive()
        {
            var mediator = new Mediator();
            var first = new Colleague();
            var last = new Colleague();
            mediator.Register(first, "saved");

            // Registered from a thread that has ended, so no stack slot keeps the colleague alive.
            WeakReference dead = null;
            var thread = new Thread(() =>
            {
                var colleague = new Colleague();
                mediator.Register(colleague, "saved");
                dead = new WeakReference(colleague);
            });
            thread.Start();
            thread.Join();
            // Registered after the thread's colleague, so the collected entry lies between two
            // live ones that must both still receive.
            mediator.Register(last, "saved");
            // Waiting for finalizers as well as collecting lets the weak reference report the
            // thread's colleague as gone before the notification.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(dead.IsAlive);

            mediator.NotifyColleagues("saved", "once");

            // Exactly one entry each shows the live colleagues were reached once and the collected
            // entry did not stop delivery.
            Assert.Single(first.Received);
            Assert.Single(last.Received);
        }
        #endregion
    }
}
