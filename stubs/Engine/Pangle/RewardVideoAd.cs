// Stand-in for the Pangle ad SDK (ByteDance.Union): no ad is shown. A rewarded video "plays" for
// a short simulated wait and then reports that it was watched to the end.
using System;
using System.Collections;
using UnityEngine;

namespace ByteDance.Union
{
    public static class RewardVideoAd
    {
        public const float Length = 2f;

        /// <summary>Plays a rewarded video; onClose(true) once it has been watched to the end.</summary>
        public static void Show(Action<bool> onClose)
        {
            Player player = new GameObject("RewardVideoAd").AddComponent<Player>();
            player.StartCoroutine(player.Play(onClose));
        }

        class Player : MonoBehaviour
        {
            public IEnumerator Play(Action<bool> onClose)
            {
                yield return new WaitForSecondsRealtime(Length);
                Destroy(gameObject);
                onClose(true);
            }
        }
    }
}
