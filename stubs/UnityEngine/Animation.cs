// A plain stand-in for Unity's engine, not Unity: an Animator that knows which clip plays on each
// layer and holds its parameters; nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip
    {
        /// <summary>
        /// The clip's duration in seconds.
        /// </summary>
        public float length;
    }

    public struct AnimatorClipInfo
    {
        internal AnimatorClipInfo(AnimationClip clip)
        {
            this.clip = clip;
        }

        public AnimationClip clip { get; }
    }

    public class Animator : Component
    {
        private readonly Dictionary<int, AnimationClip> m_Clips = new Dictionary<int, AnimationClip>();
        private readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        /// <summary>
        /// Sets the clip that plays on the layer, as the scene's controller would.
        /// </summary>
        public void SetCurrentClip(int layerIndex, AnimationClip clip)
        {
            m_Clips[layerIndex] = clip;
        }

        /// <summary>
        /// The clip playing on the layer, or none.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return m_Clips.TryGetValue(layerIndex, out AnimationClip clip) ? new[] { new AnimatorClipInfo(clip) } : new AnimatorClipInfo[0];
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return m_Bools.TryGetValue(name, out bool value) && value;
        }
    }
}
