/*
 * Runs one-shot delayed callbacks: Update counts each TimeEvent's triggerTime down by deltaTime
 * and calls its handler with parm once the value drops below zero.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Seed
{
    class StateTimeEvent
    {
        public delegate void EventHandler(int parm);

        public class TimeEvent
        {
            public float triggerTime;
            public int parm;
            public EventHandler eventHandler;
        }

        public List<TimeEvent> eventList = new List<TimeEvent>();

        public StateTimeEvent()
        {

        }

        public void AddEvents(TimeEvent timeEvent)
        {
            eventList.Add(timeEvent);
        }

        public void Update()
        {
            // Walks from the end, and the bounds check skips indices removed when a handler clears
            // the list mid-loop. Fired events stay in the list but stop counting down, and one
            // added with a negative time never fires.
            for (int i = eventList.Count - 1; i >= 0; --i)
            {
                if (i >= eventList.Count)
                    continue;
                if (eventList[i].triggerTime >= 0f)
                {
                    eventList[i].triggerTime -= Time.deltaTime;
                    if (eventList[i].triggerTime < 0 && eventList[i].eventHandler != null)
                    {
                        eventList[i].eventHandler(eventList[i].parm);
                    }
                }
            }
        }

        public void Clear()
        {
            eventList.Clear();
        }
    }
}
