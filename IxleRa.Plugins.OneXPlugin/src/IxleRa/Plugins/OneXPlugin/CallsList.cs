/*
 * Keeps the active calls in a list reached through a shared static instance. AddCall creates an
 * ACall only when FindCall finds no entry with that id, so each id appears at most once.
 * RemoveCall looks the call up and removes that same object. Every public operation except Count
 * logs a debug line first.
 */
using System;
using System.Collections.Generic;
using IxleRa.Logger;

namespace IxleRa.Plugins.OneXPlugin
{
    internal class CallsList : System.ContextBoundObject
    {
        private List<ACall> activeCalls = new List<ACall>();
        /// <summary>
        /// Created when the type is initialized; the constructor is public, so other lists can
        /// still exist beside this one.
        /// </summary>
        private static CallsList _instance = new CallsList();

        public CallsList()
        {
        }

        static public CallsList Instance
        {
            get { return _instance; }
        }

        public int Count
        {
            get { return activeCalls.Count; }
        }

        public void Clear()
        {
            LogWriter.Debug("Clearing ActiveCalls");
            activeCalls.Clear();
        }

        public ACall FindCall(int callId)
        {
            LogWriter.Debug("FindCall");
            if (activeCalls.Count == 0)
                return null;
            foreach (ACall call in activeCalls)
                if (callId == call.Id)
                    return call;
            return null;
        }

        public void AddCall(int callId)
        {
            LogWriter.Debug("AddCall");
            
            ACall call = FindCall(callId);
            
            if (call == null)
            {
                call = new ACall(callId);
                activeCalls.Add(call);
            }
        }

        public void RemoveCall(int callId)
        {
            LogWriter.Debug("RemoveCall");
            
            // An id of 0 returns early, so a call added with id 0 stays until Clear runs.
            if (callId == 0)
                return;

            if (activeCalls.Count == 0)
                return;

            ACall call = FindCall(callId);
            if (call == null)
                return;

            for (int i = 0; i < activeCalls.Count; i++)
            {
                if (call == activeCalls[i])
                {
                    activeCalls.Remove(call);
                    return;
                }
            }
        }
    }
}
