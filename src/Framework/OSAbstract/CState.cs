namespace Framework.OSAbstract{
    /// <summary>
    /// 状态
    /// </summary>
    public abstract class CState {

        /// <summary>
        /// 构造函数
        /// </summary>
        public CState()
            : this(null) {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">父状态</param>
        public CState(CState parent) {
            Parent = parent;
            ActiveSubState = null;
        }

        /// <summary>
        /// 父状态
        /// </summary>
        public CState Parent {
            get;
            set;
        }

        /// <summary>
        /// 当前激活状态
        /// </summary>
        public virtual CState ActiveSubState {
            get;
            set;
        }

        /// <summary>
        /// 进入状态的默认行为
        /// </summary>
        public virtual void EnterDefaultTransition() {
            EnterAction();
        }

        /// <summary>
        /// 进入状态的行为
        /// </summary>
        public virtual void EnterAction() { 
            if (Parent != null) {
                Parent.ActiveSubState = this;
            }
        }

        /// <summary>
        /// 离开状态的行为
        /// </summary>
        public virtual void ExitAction() {
        }

        /// <summary>
        /// 进入历史状态的行为
        /// </summary>
        public virtual void EnterHistoryState() {
        }
       
        /// <summary>
        /// 处理状态消息
        /// </summary>
        /// <param name="msg">消息</param>
        /// <returns>是否处理消息</returns>
        public virtual bool TakeEvent(CMsgBase msg) {
            if (Parent != null) {
                return Parent.TakeEvent(msg);
            }
            return false;
        }

        /// <summary>
        /// 判断状态是否活跃
        /// </summary>
        public virtual bool In() {
            if ((Parent != null) && (this == Parent.ActiveSubState)) {
                return true;
            }
            return false;
        }
    }
}
