using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    // A floating picture word over a unit; it returns to its pool after a moment.
    public class WordsTip : MonoBehaviour
    {
        public const float SHOW_TIME = 1f;
        public UISprite word;
        public string spriteName;

        public void ShowPicWord(string sprite, BattleCharactor target)
        {
            spriteName = sprite;
            if (word != null)
                word.spriteName = sprite;
            if (target != null)
                transform.localPosition = target.GetPoint(BufferPositionType.HEAD);
            ObjectPoolManager.Unspawn(gameObject, SHOW_TIME);
        }
    }

    // A drop box that fell from an enemy; once the wave is won it flies to the drop counter.
    public class DropKit : MonoBehaviour
    {
        public const float FLY_TIME = 0.5f;
        public int kitId;
        public Transform uiTarget;
        public bool isFlying;
        private float flyTime;

        public void SetDropData(int id, Transform target, float x)
        {
            kitId = id;
            uiTarget = target;
            Vector3 pos = transform.localPosition;
            pos.x = x;
            transform.localPosition = pos;
        }

        public void BeginFly()
        {
            isFlying = true;
            flyTime = 0f;
        }

        void Update()
        {
            if (!isFlying)
                return;
            flyTime += Time.deltaTime;
            if (flyTime >= FLY_TIME)
            {
                isFlying = false;
                BattleManager.GetInstance().DropBoxFlyToTarget(gameObject);
            }
        }
    }

    // The particle player of an effect object: it plays one clip of a loaded swf.
    public class UniParticalTool : MonoBehaviour
    {
        public string clipPath;
        public bool scaled;

        public void SetClip(string path, bool scale)
        {
            clipPath = path;
            scaled = scale;
        }
    }

    // The scripted guard demo: the defenders hold their ground for the whole round.
    public class BattleDemoGuard : MonoBehaviour
    {
        public float elapsed;

        public void Init()
        {
            elapsed = 0f;
        }

        public void OrderedUpdate(float deltaTime)
        {
            elapsed += deltaTime;
        }
    }

    public class AudioSettingData
    {
        public bool sound = true;
    }

    // Loads, plays and unloads the battle's sound clips (Resources "Audio/NAME").
    public class AudioManager
    {
        public static AudioSettingData defaultData = new AudioSettingData();
        private static AudioManager instance;
        private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

        public static AudioManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new AudioManager();
                return instance;
            }
        }

        public static AudioManager mInstance { get { return Instance; } }

        public bool mEffectOn { get { return defaultData.sound; } set { defaultData.sound = value; } }
        public bool SoundOn { get { return defaultData.sound; } }
        public bool AudioOnOffState { get { return defaultData.sound; } }

        public void LoadAudioResource(string name)
        {
            if (!clips.ContainsKey(name))
                clips[name] = Resources.Load("Audio/" + name) as AudioClip;
        }

        public void Play(string name)
        {
            AudioClip clip;
            if (mEffectOn && clips.TryGetValue(name, out clip) && clip != null)
                AudioSource.PlayClipAtPoint(clip, Vector3.zero);
        }

        public void UnloadAudioResource(string name)
        {
            clips.Remove(name);
        }
    }

    // Battle data kept across battles: monster stat blocks by enemy id and configured buffers
    // by buffer id.
    public static class BattleDataCache
    {
        public static Dictionary<int, CharactorData> enemyDataCaches = new Dictionary<int, CharactorData>();
        public static BufferConfigs jsonConfigs = new BufferConfigs();
    }

    public class BufferConfigs
    {
        private Dictionary<int, BufferData> configs = new Dictionary<int, BufferData>();

        public BufferData this[int bufferId]
        {
            get
            {
                BufferData data;
                if (!configs.TryGetValue(bufferId, out data))
                {
                    data = SkillLoader.LoadBuffer(bufferId);
                    configs[bufferId] = data;
                }
                return data;
            }
        }
    }
}
