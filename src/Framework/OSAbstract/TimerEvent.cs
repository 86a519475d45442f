namespace Framework.OSAbstract{
	/// <summary>
    /// 状态机计时事件
    /// </summary>
    internal class TimerEvent : CMsgBase {

        /// <summary>
        /// 构造函数
        /// </summary>
        public TimerEvent() : base((byte)CMsgMainType.STATEMACHINETIMER, (byte)StateChartSubClass.CTimer){
        }
    }
}
