/*
 * Extends the property buffer to apply its influences repeatedly. BeginEffect applies every
 * influence once, and while effectCount stays above zero it schedules InfluenceAll on eventDelayer
 * after effectInterval. Each tick applies every influence again and schedules the next tick. Since
 * each application adds to val, the single removal in EndEffect undoes all ticks, and it also
 * deletes the pending event.
 */
using UnityEngine;

namespace Battle
{
    public class VariantPIBuffer : PropertyInfluenceBuffer
    {
        public EventDelayManger.EventDelay eventDelay;
        public float effectInterval;
        public float effectCount;

        public VariantPIBuffer()
            : base()
        {
        }

        public override void ReadConfigure(BufferData data)
        {
            base.ReadConfigure(data);
            this.effectInterval = data.valInterval;
            this.effectCount = data.potCount;
        }

        public override void BeginEffect()
        {
            base.BeginEffect();
            // For example, a count of 3 applies now, leaves 2 and schedules a tick. That tick
            // leaves 1 and schedules another, which leaves 0 and stops, giving three applications
            // in all.
            effectCount -= 1;
            if (effectCount > 0)
            {
                this.eventDelay = this.eventDelayer.CreateEvent(this.InfluenceAll, effectInterval);
            }
        }

        protected void InfluenceAll()
        {
            for (int i = 0; i < this.infList.Count; i++)
            {
                InfluenceCharactor(infList[i]);
            }
            // The count includes the first application in BeginEffect. A count of 1 or less applies
            // only once and queues no tick.
            effectCount -= 1;
            if (effectCount > 0)
            {
                this.eventDelay = this.eventDelayer.CreateEvent(this.InfluenceAll, effectInterval);
            }
        }

        public override void EndEffect()
        {
            base.EndEffect();
            // eventDelay holds the most recently scheduled tick. Deleting it stops the chain,
            // because each tick schedules the next.
            if (this.eventDelay != null)
                this.eventDelayer.Delete(this.eventDelay);
        }
    }
}
