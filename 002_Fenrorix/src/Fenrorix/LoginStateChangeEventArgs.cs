/*
 * Event arguments for a login state change, carrying the new state, the state before it and an
 * optional exception; all three are plain settable properties with no validation.
 */
using System;

namespace Fenrorix
{
    public class LoginStateChangeEventArgs : EventArgs
    {
        private Exception ex;
        private EreLoginState state;
        private EreLoginState previousState;


        public Exception Exception
        {
            get { return ex; }
            set { ex = value; }
        }
        public EreLoginState LoginState
        {
            get { return state; }
            set { state = value; }
        }
        public EreLoginState PreviousLoginState
        {
            get { return previousState; }
            set { previousState = value; }
        }
    }
}
