using System.Collections.Generic;

namespace Battle
{
    // The configuration of one buffer: its class, timing, particle and influences.
    public class BufferData
    {
        public int bufferId;
        public BufferClassId bufferClass;
        public string particlePath;
        public float delayTime;
        public float extendProperties;
        public BufferPositionType bufferPosition;
        public List<Influence> vs_Inf = new List<Influence>();
        public List<Influence> influences = new List<Influence>();
        public float activeCycle;
        public float activeTimes;
        public float valInterval;
        public float potCount;
    }

    // A particle effect of a skill: its swf path ("file.swf:clip"), how long it shows and
    // whether it is scaled with its parent.
    public class EffectData
    {
        public string path;
        public float duration;
        public bool prefParam = true;
    }
}
