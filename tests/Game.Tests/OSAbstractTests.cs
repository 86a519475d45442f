/*
 * Checks the OS-abstraction layer: the bounded CMsgQueue, the CThread loop that passes each posted
 * message to its handlers, and a CStateMachine that routes triggered events to whichever leaf
 * state is active.
 */
using System.Collections.Generic;
using System.Threading;
using Framework.OSAbstract;
using Xunit;

namespace Game.Tests
{
    public class OSAbstractTests
    {
        [Fact]
        public void MsgQueueIsFirstInFirstOutAndDropsWhatDoesNotFit()
        {
            // The first argument is the capacity: two messages fill this queue.
            var queue = new CMsgQueue(2, "test");
            var first = new CMsgBase(10, 1);
            var second = new CMsgBase(10, 2);
            queue.AddMsg(first);
            queue.AddMsg(second);
            queue.AddMsg(new CMsgBase(10, 3));   // the queue is full: dropped

            Assert.Same(first, queue.GetMsg());
            Assert.Same(second, queue.GetMsg());
            // After two reads the queue is empty again, so a new message fits and comes out next.
            queue.AddMsg(new CMsgBase(10, 4));
            Assert.Equal(4, queue.GetMsg().SubType);
        }

        [Fact]
        public void MsgQueueReaderWaitsUntilAMessageIsPosted()
        {
            var queue = new CMsgQueue(4, "test");
            CMsgBase got = null;
            // GetMsg blocks on an empty queue: Join(100) failing shows the reader is still
            // waiting, and the AddMsg below releases it.
            var reader = new Thread(() => got = queue.GetMsg());
            reader.Start();
            Assert.False(reader.Join(100));

            queue.AddMsg(new CMsgBase(7, 7));
            Assert.True(reader.Join(5000));
            Assert.Equal(7, got.MainType);
        }

        [Fact]
        public void ThreadPassesMessagesToItsHandlersInOrderUntilTheStopMessage()
        {
            var thread = new CThread("test");
            var seen = new List<string>();
            var done = new ManualResetEventSlim();
            // Both handlers see each message, in the order they were added, before the next
            // message is handled; the lock is needed because they run on the CThread, not the test
            // thread.
            thread.HandleMessageEvent += msg => { lock (seen) seen.Add("a" + msg.SubType); };
            thread.HandleMessageEvent += msg => { lock (seen) seen.Add("b" + msg.SubType); if (msg.SubType == 3) done.Set(); };
            thread.Start();
            thread.PostMessage(new CMsgBase(5, 2));
            thread.PostMessage(new CMsgBase(5, 3));
            // Waits until the second message is handled, so both are done before the stop message
            // is posted.
            Assert.True(done.Wait(5000));
            thread.PostMessage(new CMsgBase(1, 1));   // ends the loop: no handler sees it
            thread.PostMessage(new CMsgBase(5, 4));
            // Gives the thread time to handle message 4 if its loop were still running, so the
            // assert below can show that it is not.
            Thread.Sleep(200);

            lock (seen) Assert.Equal(new[] { "a2", "b2", "a3", "b3" }, seen);
        }

        /// <summary>
        /// Records each event's SubType and signals Got, so the test can wait for delivery from the
        /// machine's thread; returning true reports the event as taken.
        /// </summary>
        private class Leaf : CLeafState
        {
            public readonly List<int> Taken = new List<int>();
            public readonly ManualResetEventSlim Got = new ManualResetEventSlim();
            public Leaf(CState parent, CState component) : base(parent, component) { }
            public override bool TakeEvent(CMsgBase msg)
            {
                Taken.Add(msg.SubType);
                Got.Set();
                return true;
            }
        }

        [Fact]
        public void StateMachineDeliversEventsToTheActiveStateOnItsThread()
        {
            var root = new CComponentState();
            var idle = new Leaf(root, root);
            var busy = new Leaf(root, root);
            var machine = new CStateMachine(root, new CThread("machine"));
            // Makes idle the active state before the machine starts, so the first event goes to
            // it.
            idle.EnterDefaultTransition();
            Assert.True(idle.In());
            machine.StartStateMachine();

            machine.TriggerEvent(new CMsgBase(9, 1));
            Assert.True(idle.Got.Wait(5000));
            busy.EnterAction();                       // a transition makes busy the active sub-state
            Assert.False(idle.In());
            machine.TriggerEvent(new CMsgBase(9, 2));
            // Each leaf got only the one event sent while it was active.
            Assert.True(busy.Got.Wait(5000));

            Assert.Equal(new[] { 1 }, idle.Taken);
            Assert.Equal(new[] { 2 }, busy.Taken);
        }
    }
}
