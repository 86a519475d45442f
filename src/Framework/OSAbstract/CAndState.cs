/*
 * Holds a list of component states and offers each message to their active substates in list
 * order. The first one that takes the message ends the search; otherwise the message bubbles up to
 * the parent.
 */
using System.Collections.Generic;

namespace Framework.OSAbstract{
    internal class CAndState : CLeafState {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">父状态</param>
        /// <param name="component">原子状态</param>
        public CAndState(CState parent, CState component)
            : base(parent, component) {
                // Starts empty. With no components, TakeEvent passes each message straight to
                // Parent, or returns false when there is none.
                mList = new LinkedList<CComponentState>();
        }

        public LinkedList<CComponentState> mList {
            get;
            private set;
        }

        /// <summary>
        /// 状态吸收消息函数
        /// </summary>
        /// <param name="msg">消息</param>
        public override bool TakeEvent(CMsgBase msg) {
            foreach (CComponentState cs in mList) {
                if (!cs.ActiveSubState.TakeEvent(msg)) {
                    if (Parent != null && this != Parent.ActiveSubState) {
                        return false;
                    }
                }
                else {
                    return true;
                }
            }
            if (Parent != null) {
                return Parent.TakeEvent(msg);
            }
            return false;
        }
    }
}
