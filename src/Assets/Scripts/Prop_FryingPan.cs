/*
 * Plays a pan's particle effect while it sits over a hob that is on. Trigger callbacks record
 * which hob is underneath. The hob's static activate and deactivate events re-read that hob's
 * isOn, so the effect follows the switch.
 */
using UnityEngine;
using UnityEngine.Rendering;


    public class Prop_FryingPan : MonoBehaviour {
        public bool isOverHob;
        public bool hobIsOn;


        public ParticleSystem myParticleSystem;

        public SortingGroup mySortingGroup;

        public Machine_Kitchen_Hob myHob;

    void OnEnable() {
         // Both events share one handler because it reads the hob's state rather than which event
         // fired.
         Machine_Kitchen_Hob.OnActivateBurners += ActivateBurners;
         Machine_Kitchen_Hob.OnDeactivateBurners += ActivateBurners;
     }

     void OnDisable() { 
        Machine_Kitchen_Hob.OnActivateBurners -= ActivateBurners;
        Machine_Kitchen_Hob.OnDeactivateBurners -= ActivateBurners;
     }

        void ActivateBurners() {
            // With no hob underneath, hobIsOn keeps its last value, which the exit callback sets
            // to false.
            if (myHob != null) {
                hobIsOn = myHob.isOn;
            }
            if (hobIsOn == true) {
                myParticleSystem.Play();
            } else if (hobIsOn == false) {
                myParticleSystem.Stop();
            }
        }


        void OnTriggerEnter2D(Collider2D otherCollider) {
            if (otherCollider.tag == "Hob") {
                isOverHob = true;
                myHob = otherCollider.GetComponent<Machine_Kitchen_Hob>();
                hobIsOn = myHob.isOn;
                if (hobIsOn == true) {
                    myParticleSystem.Play();
                }
            }
        }

        void OnTriggerExit2D(Collider2D otherCollider) {
            if (otherCollider.tag == "Hob") {
                isOverHob = false;
                hobIsOn = false;
                myParticleSystem.Stop();
                myHob = null;
            }
        }



    } //END SCRIPT
