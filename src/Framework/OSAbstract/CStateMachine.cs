/*
 * Runs a hierarchical state machine on its own message thread. TriggerEvent posts a message to
 * that thread, and the thread's handler passes it to the root state's current active substate.
 * One-shot timers post a TimerEvent through the same path, so a timer expiry is handled like any
 * other event. StartStateMachine must be called to attach the handler and start the thread.
 * RootState may be null, in which case messages are dropped.
 */
using System.Timers; 

namespace Framework.OSAbstract{
	/// <summary>
    /// 层次类状态机
    /// </summary>
    public class CStateMachine {

        /// <summary>
        /// 构造函数
        /// </summary>
        public CStateMachine()
            : this(null, new CThread("DefaultStateMachineThread")) { 
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="rootstate">最上层状态</param>
        /// <param name="thread">状态机的线程</param>
        public CStateMachine(CComponentState rootstate, CThread thread) {
            RootState = rootstate;
            StateThread = thread;
        }

        /// <summary>
        /// 最上层状态
        /// </summary>
        public CComponentState RootState {
            get;
            set;
        }

        /// <summary>
        /// 状态机的线程
        /// </summary>
        protected CThread StateThread {
            get;
            set;
        }

        /// <summary>
        /// 启动状态机
        /// </summary>
        public void StartStateMachine() {
            StateThread.HandleMessageEvent += new HandleMessage(StateMachine_HandleMessageEvent);
            StateThread.Start();
        }

        /// <summary>
        /// 处理状态机消息
        /// </summary>
        /// <param name="msg">收到的消息</param>
        private void StateMachine_HandleMessageEvent(CMsgBase msg) {
            if (RootState != null) {
                // Only the root's active substate receives the message, and it bubbles upward
                // through TakeEvent from there. A false result is not acted on, so an event no
                // state takes is dropped.
                CState currentsub = RootState.ActiveSubState;
                if (RootState.ActiveSubState != null) {
                    currentsub.TakeEvent(msg);
                }
            }
        }

        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="msg">触发的事件</param>
        public void TriggerEvent(CMsgBase msg) {
            StateThread.PostMessage(msg);
        }

        /// <summary>
        /// 开始计时
        /// </summary>
        /// <param name="interval">计时器的时间间隔</param>
        /// <returns>创建的计时器</returns>
        public Timer StartTimer(double interval) {
            Timer timer = new Timer(interval);
            // AutoReset false makes the timer fire once. The caller keeps the returned timer so it
            // can stop it early with StopTimer.
            timer.AutoReset = false;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Enabled = true;
            return timer;
        }

        /// <summary>
        /// 停止计时器
        /// </summary>
        /// <param name="timer">要停止的计时器</param>
        public void StopTimer(ref Timer timer) {
            if (timer != null) {
                timer.Enabled = false;
                timer.Dispose();
                // Clears the caller's variable through ref, so a later StopTimer on it does
                // nothing.
                timer = null;
            }
        }

        /// <summary>
        /// 计时器消息处理函数
        /// </summary>
        /// <param name="sender">计时器消息的发送者</param>
        /// <param name="e">参数</param>
        private void timer_Elapsed(object sender, ElapsedEventArgs e) {
            TimerEvent tevent = new TimerEvent();
            TriggerEvent(tevent);
        }
    }
}
