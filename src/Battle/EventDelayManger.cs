/*
 * Keeps a process-wide list of countdown events whose callbacks fire only when OrderedUpdate is
 * ticked. Each EventDelay handle moves from LIVE to PAUSE and back, or to DEATH once it fires, is
 * deleted or the list is cleared. Dead handles are off the list and ignore Pause and Continue, and
 * Init and Close both clear the list.
 */
using System.Collections.Generic;

namespace Battle
{
    public delegate void EventCallback();

    // The battle's logical timer: every skill and buffer timing runs through it, and it advances
    // only when the battle state ticks it, so the same seeds and casts replay the same battle.
    public class EventDelayManger
    {
        public enum EventLifeCircle { LIVE, PAUSE, DEATH }

        public class EventDelay
        {
            public EventCallback callback;
            public float remainTime;
            public EventLifeCircle lifeCircle;
        }

        /// <summary>
        /// Created on the first GetInstance and never replaced.
        /// </summary>
        private static EventDelayManger instance;
        private List<EventDelay> events = new List<EventDelay>();

        public static EventDelayManger GetInstance()
        {
            if (instance == null)
                instance = new EventDelayManger();
            return instance;
        }

        public void Init()
        {
            ClearAllEvent();
        }

        public void Close()
        {
            ClearAllEvent();
        }

        /// <summary>
        /// Handles still held elsewhere are marked DEATH, so their remaining time reads 0 and a
        /// later Pause or Continue does nothing.
        /// </summary>
        public void ClearAllEvent()
        {
            foreach (EventDelay e in events)
                e.lifeCircle = EventLifeCircle.DEATH;
            events.Clear();
        }

        /// <summary>
        /// A delay of zero or less fires on the next tick, not at once.
        /// </summary>
        public EventDelay CreateEvent(EventCallback callback, float delay)
        {
            EventDelay e = new EventDelay { callback = callback, remainTime = delay, lifeCircle = EventLifeCircle.LIVE };
            events.Add(e);
            return e;
        }

        public void Delete(EventDelay e)
        {
            if (e == null)
                return;
            e.lifeCircle = EventLifeCircle.DEATH;
            events.Remove(e);
        }

        public void Pause(EventDelay e)
        {
            if (e != null && e.lifeCircle == EventLifeCircle.LIVE)
                e.lifeCircle = EventLifeCircle.PAUSE;
        }

        public void Continue(EventDelay e)
        {
            if (e != null && e.lifeCircle == EventLifeCircle.PAUSE)
                e.lifeCircle = EventLifeCircle.LIVE;
        }

        /// <summary>
        /// The handle must not be null.
        /// </summary>
        public float GetEventRemainTime(EventDelay e)
        {
            return e.lifeCircle == EventLifeCircle.DEATH ? 0f : e.remainTime;
        }

        // Due events fire in the order they were created; events created by a callback wait for
        // the next tick.
        public void OrderedUpdate(float deltaTime)
        {
            // Iterating over a snapshot lets callbacks create or delete events without breaking
            // the loop. An event deleted by an earlier callback is still in the snapshot but is
            // skipped as DEATH.
            EventDelay[] current = events.ToArray();
            foreach (EventDelay e in current)
            {
                if (e.lifeCircle != EventLifeCircle.LIVE)
                    continue;
                // Example: a 0.5 delay ticked by 0.2 goes to 0.3, then 0.1, then about -0.1, and
                // fires on the third tick.
                e.remainTime -= deltaTime;
                if (e.remainTime <= 0f)
                {
                    // The event is marked dead before its callback runs, so a Delete or Pause on
                    // it from inside the callback is harmless.
                    e.lifeCircle = EventLifeCircle.DEATH;
                    events.Remove(e);
                    if (e.callback != null)
                        e.callback();
                }
            }
        }
    }
}
