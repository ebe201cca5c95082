/*
 * Moves and spins this object every frame at set per-second rates, and runs a landing sequence
 * from trigger contacts and timed Invoke calls. Touching a "HelipadPosi" trigger starts a descent.
 * Touching "Helipad" stops motion and swaps the looping sound. After set delays it turns the
 * camera toward Playerposi, hides the camera, places the player, climbs, and finally deactivates
 * itself. Each step works by changing moveUnitsPerSecond, which Update reads every frame.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        [System.Serializable]
        public class Vector3andSpace
        {
            public Vector3 value;
            public Space space = Space.Self;
        }

        public Vector3andSpace moveUnitsPerSecond;
        public Vector3andSpace rotateDegreesPerSecond;
        public bool ignoreTimescale;
        /// <summary>
        /// Real time at the previous frame, used only when ignoreTimescale is set; Start seeds it
        /// so the first step isn't the whole time since startup.
        /// </summary>
        private float m_LastRealTime;

        public GameObject Rope;
        public GameObject camera;
        public GameObject Playerposi;


        // Use this for initialization
        private void Start()
        {
            m_LastRealTime = Time.realtimeSinceStartup;
            if (SoundManager.instance)
            {
                SoundManager.instance.PlayClip(SoundManager.instance.HelicopterSound);
            }
        }


        // Update is called once per frame
        private void Update()
        {
            // if ignoring timescale, we use realtimeSinceStartup rather than deltatime.
            float deltaTime = Time.deltaTime;
            if (ignoreTimescale)
            {
                // Example: readings of 10.00 and 10.02 give a 0.02 s step even when timeScale is
                // 0.
                deltaTime = (Time.realtimeSinceStartup - m_LastRealTime);
                m_LastRealTime = Time.realtimeSinceStartup;
            }
            // Scaling the rate by frame time keeps speed independent of frame rate; Space picks
            // local or world axes.
            transform.Translate(moveUnitsPerSecond.value*deltaTime, moveUnitsPerSecond.space);
            transform.Rotate(rotateDegreesPerSecond.value*deltaTime, rotateDegreesPerSecond.space);
        }

        void OnTriggerEnter(Collider col)
        {
            Debug.Log("col.name:" + col.name);
            if(col.tag == "HelipadPosi")
            {
                col.gameObject.SetActive(false);
                // The whole vector is replaced, so any horizontal motion stops and the object
                // sinks at 15 units per second.
                moveUnitsPerSecond.value = new Vector3(0f, -15f, 0f);
                Debug.Log("value:" + moveUnitsPerSecond.value);
            }
            else if(col.tag == "Helipad")
            {
                col.gameObject.SetActive(false);
                moveUnitsPerSecond.value = Vector3.zero;
                Debug.Log("Land helicopter....");
                Invoke("ShowRope", 1f);
                if (SoundManager.instance)
                {
                    SoundManager.instance.StopSound(SoundManager.instance.HelicopterSound);
                    SoundManager.instance.PlayClip(SoundManager.instance.HelicopterIdleSound);
                }    
            }
        }

        void ShowRope()
        {
            iTween.RotateTo(camera, iTween.Hash("x", 0, "y", 90, "z", 0, "time", 1, "easetype", iTween.EaseType.easeInSine));
            camera.GetComponent<SmoothFollow>().target = Playerposi.transform;
            Invoke("ActivatePlayer", 1f);
        }

        void ActivatePlayer()
        {
            camera.SetActive(false);
            GameManager.instance.SetPlayerPosition(Playerposi.transform.position);
            GameManager.instance.UIButtonHandler();
            // Timeline from landing: camera turn at +1 s, player handoff at +2 s, climb at +7 s,
            // hide at +12 s.
            Invoke("Wait", 5f);
        }

        void Wait()
        {
            moveUnitsPerSecond.value = new Vector3(0f, 5f, 0f);
            if (SoundManager.instance)
            {
                SoundManager.instance.PlayClip(SoundManager.instance.HelicopterSound);
                SoundManager.instance.StopSound(SoundManager.instance.HelicopterIdleSound);
            }
            Invoke("HideHelicopter", 5f);
        }

        void HideHelicopter()
        {
            if (SoundManager.instance)
            {
                SoundManager.instance.StopSound(SoundManager.instance.HelicopterSound);
            }
            // Deactivating also stops Update and any further trigger handling on this object.
            gameObject.SetActive(false);
        }
    }
}
