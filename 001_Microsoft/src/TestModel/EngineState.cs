/*
 * The states an engine reports through EngineState, and the event argument that carries a state to
 * EngineStateChanged handlers.
 */
using System;

namespace SSIS.Test
{
    public enum EngineState
    {
        NotStarted,
        InProgress,
        Finished,
        Aborted,
    }

    public class EngineStateEventArgs : EventArgs
    {
        public EngineStateEventArgs(EngineState state)
        {
            State = state;
        }

        public EngineState State { get; }
    }
}
