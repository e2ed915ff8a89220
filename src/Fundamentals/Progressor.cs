/*
 * Moves the public progress value from startValue to endValue over time seconds when the component
 * is enabled, and back toward startValue when it is disabled while its GameObject stays active.
 * One coroutine drives both directions, firing start, per-step progress and completion events.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Fundamentals
{
    public class Progressor : MonoBehaviour
    {
        [System.Serializable]
        public class FloatEvent : UnityEvent<float> { }

        public float startValue;
        public float progress;
        public float endValue;
        public float time;

        public UnityEvent onStartEvent = new UnityEvent();
        public FloatEvent onProgressEvent = new FloatEvent();
        public UnityEvent onCompleteEvent = new UnityEvent();

        public float updateFrequency = 0.2f;

        private Coroutine m_process;
        private float m_endTime;
        private float m_startProgress;
        private float m_localProgress;

        protected void OnEnable()
        {
            progress = startValue;
            RestartProcess();
        }

        protected void OnDisable()
        {
            // Reverse only when just the component was disabled; an inactive GameObject can't
            // start coroutines.
            if(gameObject.activeInHierarchy)
                RestartProcess();
        }

        private IEnumerator Processing()
        {
            onStartEvent.Invoke();
            m_endTime = Time.time + time;

            // A finished forward run restarts from startValue; otherwise it continues from the
            // current value, so a mid-way reversal doesn't jump.
            if(progress == endValue)
                m_startProgress = enabled ? startValue : progress;
            else
                m_startProgress = progress;

            onProgressEvent.Invoke(progress);

            while(m_endTime > Time.time)
            {
                // Fraction of time elapsed, e.g. time 2 with 0.5 seconds left gives 0.75.
                m_localProgress = 1f-(m_endTime-Time.time)/time;
                progress = Mathf.Lerp(m_startProgress,enabled ? endValue : startValue,m_localProgress);
                onProgressEvent.Invoke(progress);
                yield return new WaitForSeconds(updateFrequency);
            }

            // Snaps to the exact target because sampling stops short of it; with time 0 the loop
            // is skipped.
            progress = enabled ? endValue : startValue;
            onProgressEvent.Invoke(progress);
            m_process = null;
            onCompleteEvent.Invoke();
        }

        private void RestartProcess()
        {
            // Stopping first leaves a single coroutine writing progress.
            if(m_process != null)
                StopCoroutine(m_process);

            m_process = StartCoroutine(Processing());
        }
    }
}
