// Stand-in for the Spine runtime (namespace Spine): animation state, track entries, events and skeleton data.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Spine
{
    public class Animation
    {
        public string name;
        public float duration;
        internal List<Event> events = new List<Event>();

        public Animation(string name, float duration)
        {
            this.name = name;
            this.duration = duration;
        }
    }

    public class EventData
    {
        public string name;

        public EventData(string name)
        {
            this.name = name;
        }
    }

    public class Event
    {
        public EventData Data { get; private set; }
        public float Time { get; private set; }

        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }
    }

    /// <summary>
    /// animation, loop and trackTime are public fields here; spine-csharp keeps them internal
    /// behind the Animation, Loop and TrackTime properties, so code that uses these fields does not
    /// compile against Spine.
    /// </summary>
    public class TrackEntry
    {
        public Animation animation;
        public bool loop;
        public float trackTime;
        internal float animationLast = -1;
    }

    /// <summary>
    /// SetSkin and SetSlotsToSetupPose do nothing in this stub; in Spine, SetSkin switches
    /// attachments to the named skin and SetSlotsToSetupPose resets every slot to its setup pose.
    /// </summary>
    public class Skeleton
    {
        public void SetSkin(string skinName)
        {
        }

        public void SetSlotsToSetupPose()
        {
        }
    }

    // Animations read from the placeholder Resources/<path>.json: names, durations and events only.
    public class SkeletonData
    {
        static readonly Dictionary<string, SkeletonData> cache = new Dictionary<string, SkeletonData>();
        readonly Dictionary<string, Animation> animations = new Dictionary<string, Animation>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            UnityEngine.EngineHooks.Reset += cache.Clear;
        }

        public static SkeletonData Load(string path)
        {
            SkeletonData data;
            if (path == null) path = "";
            if (cache.TryGetValue(path, out data)) return data;
            data = new SkeletonData();
            string file = Path.Combine(UnityEngine.Resources.Root, path + ".json");
            if (path.Length > 0 && File.Exists(file))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    JsonElement anims;
                    if (doc.RootElement.TryGetProperty("animations", out anims))
                        foreach (JsonProperty a in anims.EnumerateObject())
                        {
                            JsonElement v;
                            Animation anim = new Animation(a.Name, a.Value.TryGetProperty("duration", out v) ? v.GetSingle() : 1f);
                            if (a.Value.TryGetProperty("events", out v))
                                foreach (JsonElement e in v.EnumerateArray())
                                    anim.events.Add(new Event(e.GetProperty("time").GetSingle(), new EventData(e.GetProperty("name").GetString())));
                            anim.events.Sort((x, y) => x.Time.CompareTo(y.Time));
                            data.animations[a.Name] = anim;
                        }
                }
            }
            cache[path] = data;
            return data;
        }

        public Animation FindAnimation(string animationName)
        {
            Animation a;
            return animations.TryGetValue(animationName, out a) ? a : null;
        }
    }

    public class AnimationState
    {
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        /// <summary>
        /// This stub raises only Event; Spine's AnimationState also raises Start, End and Complete.
        /// </summary>
        public event TrackEntryEventDelegate Event;

        readonly SkeletonData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        /// <summary>
        /// Built from SkeletonData here; Spine's constructor takes an AnimationStateData, which
        /// also holds the mix durations between animations.
        /// </summary>
        public AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        // As Spine does, an animation missing from the data is an ArgumentException.
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = data.FindAnimation(animationName);
            if (animation == null) throw new System.ArgumentException("Animation not found: " + animationName, "animationName");
            while (tracks.Count <= trackIndex) tracks.Add(null);
            TrackEntry entry = new TrackEntry();
            entry.animation = animation;
            entry.loop = loop;
            tracks[trackIndex] = entry;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex < tracks.Count) tracks[trackIndex] = null;
        }

        public void Update(float delta)
        {
            foreach (TrackEntry entry in tracks)
                if (entry != null) entry.trackTime += delta;
        }

        // Fires the events whose times were passed since the last Apply, once per loop.
        public bool Apply(Skeleton skeleton)
        {
            List<KeyValuePair<TrackEntry, Event>> fired = new List<KeyValuePair<TrackEntry, Event>>();
            bool applied = false;
            foreach (TrackEntry entry in tracks)
            {
                if (entry == null) continue;
                applied = true;
                float last = entry.animationLast, now = entry.trackTime, d = entry.animation.duration;
                int loops = entry.loop && d > 0 ? (int)(now / d) : 0;
                for (int k = entry.loop && d > 0 && last > 0 ? (int)(last / d) : 0; k <= loops; k++)
                    foreach (Event e in entry.animation.events)
                    {
                        float t = k * d + e.Time;
                        if (t > last && t <= now) fired.Add(new KeyValuePair<TrackEntry, Event>(entry, e));
                    }
                entry.animationLast = now;
            }
            foreach (KeyValuePair<TrackEntry, Event> f in fired)
                if (Event != null) Event(f.Key, f.Value);
            return applied;
        }
    }
}
