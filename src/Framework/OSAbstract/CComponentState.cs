namespace Framework.OSAbstract{
	/// <summary>
    /// 复合状态
    /// </summary>
    public class CComponentState : COrState {

        /// <summary>
        /// 构造函数
        /// </summary>
        public CComponentState()
            : this(null) {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">父状态</param>
        public CComponentState(CState parent)
            : base(parent) {
            ActiveSubState = null;
        }
    }
}
