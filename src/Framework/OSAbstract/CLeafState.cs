namespace Framework.OSAbstract{
	/// <summary>
    /// 原子状态
    /// </summary>
    public class CLeafState : CState {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">父状态</param>
        /// <param name="component">原子状态</param>
        public CLeafState(CState parent, CState component)
            : base(parent) {
                ComponentState = component;
        }

        /// <summary>
        /// 所在的复合状态
        /// </summary>
        public CState ComponentState {
            get;
            set;
        }

        /// <summary>
        /// 进入此状态的行为
        /// </summary>
        public override void EnterAction() {
            base.EnterAction();
            ComponentState.ActiveSubState = this;
        }
    }
}
