/*
 * A base for table-driven state machines. SM_AutomatonBase keeps a transition table from each
 * state and event to the next state. SM_StateBase gives each state object its automaton and an
 * event sink for raising events. Subclasses register transitions with AddEdge, and every CastEvent
 * call replaces mState with the table's target.
 */
using System.Collections.Generic;

using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Utils.Types
{
    internal abstract class SM_StateBase<AI>
    {
        protected readonly AI mAutomaton;
        protected readonly SM_IEventSink mEventSink;

        /// <summary>
        /// Both arguments are required; a null throws ArgumentNullException before any field is
        /// set.
        /// </summary>
        public SM_StateBase(AI automaton, SM_IEventSink eventSink)
        {
            Utilities.GuardAgainstNullArgument(automaton, "automaton");
            Utilities.GuardAgainstNullArgument(eventSink, "eventSink");
            mAutomaton = automaton;
            mEventSink = eventSink;

        }

        protected void CastEvent(SM_IEvent evt)
        {
            mEventSink.CastEvent(evt);
        }
    }

    internal abstract class SM_AutomatonBase<AI> : SM_IEventSink
    {
        protected AI mState;
        private Dictionary<AI, Dictionary<SM_IEvent, AI>> mEdges = new Dictionary<AI, Dictionary<SM_IEvent, AI>>();

        /// <summary>
        /// Adding the same source state and event pair twice throws ArgumentException from
        /// Dictionary.Add.
        /// </summary>
        protected void AddEdge(AI sourceState, SM_IEvent triggerEvt, AI targetState)
        {
            Dictionary<SM_IEvent, AI> edgeEvents = null;
            if (mEdges.ContainsKey(sourceState))
            {
                edgeEvents = mEdges[sourceState];
            }
            if (edgeEvents == null)
            {
                edgeEvents = new Dictionary<SM_IEvent, AI>();
                mEdges.Add(sourceState, edgeEvents);
            }
            edgeEvents.Add(triggerEvt, targetState);
        }

        /// <summary>
        /// If the current state or the event has no edge, this throws KeyNotFoundException and
        /// mState is left unchanged.
        /// </summary>
        public virtual void CastEvent(SM_IEvent evt)
        {
            this.mState = mEdges[mState][evt];
        }
    }
}
