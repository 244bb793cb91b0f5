/*
 * Runs queued delegates one at a time, in the order they were requested, on one background task,
 * with all shared state guarded by this object's monitor. Request queues work and starts the task
 * again if it has stopped, and the task waits on the monitor while the queue is empty. Exit and
 * ExitAndWait set the exiting state; the task first runs what is still queued, then turns inactive
 * and pulses any waiters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ES920LRx_SettingTool.Util {
    class ProcTask {

        struct QueueEntry{
            public Delegate action;
            public object[] args;
        }

        enum State {
            inactive,
            active,
            exitting,
        }

        Queue<QueueEntry> m_actionQueue = new Queue<QueueEntry>();
        Task m_task;
        State m_state;
        Action m_OnExitComp;

        public ProcTask() {
            CheckAndStartTask();
        }

        /// <summary>
        /// Monitor is reentrant, so Request can call this while holding the lock; a task that
        /// finished exiting is started again here.
        /// </summary>
        void CheckAndStartTask() {
            Monitor.Enter(this);
            if (m_state == State.inactive) {
                m_state = State.active;
                m_task = Task.Run(() => {
                    TaskProcsss();
                });
            }
            Monitor.Exit(this);
        }

        void TaskProcsss() {
            Monitor.Enter(this);
            while (m_state != State.inactive) {
                if (m_actionQueue.Count > 0) {
                    var entry = m_actionQueue.Dequeue();
                    // The lock is released while the delegate runs, so Request can queue more work
                    // meanwhile, even from inside the action.
                    Monitor.Exit(this);
                    try {
                        entry.action.DynamicInvoke(entry.args);
                    } catch (Exception) {
                        // 要求の処理で例外が発生しても、残りの要求を処理し続ける
                    }
                    Monitor.Enter(this);
                } else if (m_state == State.exitting) {
                    m_state = State.inactive;
                    Monitor.PulseAll(this);
                    // The callback runs on the worker thread while it still holds the monitor.
                    m_OnExitComp?.Invoke();
                } else {
                    Monitor.Wait(this);
                }
            }
            Monitor.Exit(this);
        }

        public void Request(Action action) {
            Request(action, null);
        }

        public void Request(Delegate action, object[] args) {
            Monitor.Enter(this);
            CheckAndStartTask();
            QueueEntry entry;
            entry.action = action;
            entry.args = args;
            m_actionQueue.Enqueue(entry);
            Monitor.Pulse(this);
            Monitor.Exit(this);
        }

        public void ExitAndWait() {
            Monitor.Enter(this);
            while (m_state != State.inactive) {
                switch (m_state) {
                case State.active:
                    m_state = State.exitting;
                    Monitor.Pulse(this);
                    break;
                case State.exitting:
                    // Woken by the worker's PulseAll once it turns inactive.
                    Monitor.Wait(this);
                    break;
                case State.inactive:
                    break;
                }
            }
            Monitor.Exit(this);
            // Called after releasing the lock, since the task needs it to finish.
            m_task.Wait();
            m_task = null;
        }

        public void Exit(Action OnExitComp) {
            Monitor.Enter(this);
            switch (m_state) {
            case State.active:
                m_state = State.exitting;
                Monitor.Pulse(this);
                // The worker invokes this after the queue is drained.
                m_OnExitComp = OnExitComp;
                break;
            case State.exitting:
                while (m_state == State.exitting) {
                    Monitor.Wait(this);
                }
                OnExitComp?.Invoke();
                break;
            case State.inactive:
                OnExitComp?.Invoke();
                break;
            }
            Monitor.Exit(this);
        }
    }
}
