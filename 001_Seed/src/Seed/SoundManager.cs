/*
 * Manages sounds as instantiated resources whose AudioSource clip lengths drive timed cleanup.
 * GetAudioClip caches clips by name and keeps each resource alive for one clip length after its
 * last request. PlaySound keeps a single current sound: PREEMPT mode replaces it, and WAIT mode
 * skips new requests while it is still timing. Update must run each frame to count both down and
 * destroy expired resources.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seed
{
    class SoundManager
    {
        private Dictionary<string, AudioClip> audioClipDic = new Dictionary<string, AudioClip>();
        private List<AudioGosStr> audioGoList = new List<AudioGosStr>();
        /// <summary>
        /// The single current sound; a time of zero or less means nothing is playing as far as WAIT
        /// mode is concerned.
        /// </summary>
        private AudioGosStr soundBeingPlayed = new AudioGosStr();

        public enum SOUND_PLAY_MODE
        {
            WAIT,
            PREEMPT,
        }

        public class AudioGosStr
        {
            public float time;
            public GameObject go;
            public string name = string.Empty;
        }

        public AudioClip GetAudioClip(string name)
        {
            if (audioClipDic.ContainsKey(name))
            {
                // A repeated request restarts the countdown of the newest list entry with that
                // name, so the cached clip lives another full clip length.
                for (int i = audioGoList.Count - 1; i > -1; --i)
                {
                    AudioGosStr a = audioGoList[i];
                    if (a.name == name)
                    {
                        audioGoList[i].time = audioClipDic[name].length;
                        break;
                    }
                }
                return audioClipDic[name];
            }

            GameObject ret = App.game.resMgr.Instantiate(name) as GameObject;
            if (ret == null)
            {
                return null;
            }

            // The resource must carry an AudioSource; its clip is cached under the requested name,
            // and the list entry and dictionary key are later removed together in Update.
            AudioSource sd = ret.GetComponent<AudioSource>();
            AudioClip clip = sd.clip;

            audioClipDic.Add(name, clip);

            AudioGosStr a1 = new AudioGosStr();
            a1.time = clip.length;
            a1.go = ret;
            a1.name = name;
            audioGoList.Add(a1);
            return clip;
        }

        public void PlaySoundbychance(string sounds, int probability, bool isWait = false)
        {
            string[] MultiSoundArray = sounds.Split(',');
            // The random pick happens before the probability checks; integer Random.Range excludes
            // its upper bound, so any index from 0 to Length-1 can be chosen.
            int MultiSoundIndex = UnityEngine.Random.Range(0, MultiSoundArray.Length);
            string Soundstr = MultiSoundArray[MultiSoundIndex];
            if (probability <= 0)
                return;
            if (probability >= 100)
            {
                if (isWait)
                {
                    PlaySound(Soundstr, SOUND_PLAY_MODE.WAIT);
                }
                else
                {
                    PlaySound(Soundstr);
                }
                return;
            }
            // The roll is 1 to 99, so a probability p between 1 and 99 plays with chance p/99; for
            // example, 50 plays when the roll is 50 or lower.
            int randProb = UnityEngine.Random.Range(1, 100);
            if (probability >= randProb)
            {
                if (isWait)
                {
                    PlaySound(Soundstr, SOUND_PLAY_MODE.WAIT);
                }
                else
                {
                    PlaySound(Soundstr);
                }
            }
        }

        public void PlaySound(string name, SOUND_PLAY_MODE playMode)
        {
            switch (playMode)
            {
                case SOUND_PLAY_MODE.PREEMPT:
                    PlaySound(name);
                    break;
                case SOUND_PLAY_MODE.WAIT:
                    if (soundBeingPlayed.time <= 0)
                    {
                        PlaySound(name);
                    }
                    break;
            }
        }

        private void PlaySound(string name)
        {
            // Destroying the previous resource first means a new sound always stops the current
            // one.
            if (soundBeingPlayed.go != null)
            {
                App.game.resMgr.Destory(soundBeingPlayed.go);
            }

            GameObject ret = App.game.resMgr.Instantiate(name) as GameObject;
            if (ret == null)
            {
                return;
            }

            AudioSource sd = ret.GetComponent<AudioSource>();
            AudioClip clip = sd.clip;

            soundBeingPlayed.time = clip.length;
            soundBeingPlayed.go = ret;
            soundBeingPlayed.name = name;
        }

        public void DestroyAllSound()
        {
            audioClipDic.Clear();
            // soundBeingPlayed is not touched here and still expires through Update.
            for (int i = audioGoList.Count - 1; i > -1; --i)
            {
                App.game.resMgr.Destory(audioGoList[i].go);
                audioGoList.RemoveAt(i);
            }
            audioGoList.Clear();
        }

        public void Update()
        {
            for (int i = audioGoList.Count - 1; i > -1; --i)
            {
                audioGoList[i].time -= Time.deltaTime;
                if (audioGoList[i].time <= 0)
                {
                    App.game.resMgr.Destory(audioGoList[i].go);
                    audioClipDic.Remove(audioGoList[i].name);
                    audioGoList.RemoveAt(i);
                }
            }
            if (soundBeingPlayed.time > 0)
            {
                soundBeingPlayed.time -= Time.deltaTime;
                if (soundBeingPlayed.time <= 0)
                {
                    App.game.resMgr.Destory(soundBeingPlayed.go);
                    soundBeingPlayed.go = null;
                    soundBeingPlayed.name = string.Empty;
                }
            }
        }
    }
}
