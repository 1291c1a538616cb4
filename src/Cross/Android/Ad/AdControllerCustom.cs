/*
 * Lets ad playback and the enable hook through only once the inherited Status is non-null. Until
 * then, Play and OnEnable return without doing anything.
 */
using System;
using UnityEngine;
using Cross;
using Cross.Android.Ad;

namespace Cross.Android.Ad
{
    public class AdControllerCustom : AdController
    {
        /// <summary>
        /// Checked at the start of each override. When it is false, the base implementation is
        /// skipped entirely rather than deferred.
        /// </summary>
        protected bool JudgeStage
        {
            get
            {
                return Status != null;
            }
        }

        public override void Play()
        {
            if (JudgeStage)
            {
                base.Play();
            }
        }

        public override void Play(bool load, bool show, Action<bool> judgeResult, Action<bool> loadResult, Action<bool> showResult, Action<bool> closeResult, Action<bool> @finally)
        {
            if (JudgeStage)
            {
                base.Play(load, show, judgeResult, loadResult, showResult, closeResult, @finally);
            }
        }

        protected override void OnEnable()
        {
            if (JudgeStage)
            {
                base.OnEnable();
            }
        }
    }
}
