/*
 * Extends the base state with a chain of active substates. Entering by default enters this state
 * and then, recursively, its remembered active substate; exiting exits only that active substate.
 */
namespace Framework.OSAbstract {
    public class COrState : CState {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="parent">父状态</param>
        public COrState(CState parent)
            : base(parent) {
        }

        /// <summary>
        /// 进入此状态的默认行为
        /// </summary>
        public override void EnterDefaultTransition() {
            // With the base behaviour this records this state as its parent's active substate
            // before descending.
            base.EnterDefaultTransition();
            if (ActiveSubState != null) {
                ActiveSubState.EnterDefaultTransition();
            }
        }

        /// <summary>
        /// 离开此状态的行为
        /// </summary>
        public override void ExitAction() {
            if (ActiveSubState != null) {
                ActiveSubState.ExitAction();
            }
        }

    }
}
