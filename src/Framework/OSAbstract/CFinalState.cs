/*
 * A leaf state subclass that only forwards its constructor arguments to CLeafState.
 */
using UnityEngine;

namespace Framework.OSAbstract
{
    public class CFinalState : CLeafState
    {
        public CFinalState(CState parent, CState component)
            : base(parent, component)
        {
        }
    }
}
