/*
 * Runs one puzzle scene as a MissionBase subclass. Each button handler checks the selected bag
 * item or a click count. It then plays a short coroutine animation, calls DoFail with a named
 * operation, or calls Succ. The router button allows one harmless animation and fails from the
 * second press on, item M11FangDajing on the crack fails, and item M15TuZiWanOu on the mirror
 * plays the mirror sequence. DoFail and Succ call the base version first, then stage their own
 * timed image swaps before Fail or Success.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace LorneRa
{
    public class NewMission15 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] Crack;
        public Image[] SceneWiFi;
        public Image[] WiFi;
        public Image[] Mask;
        public Image Mirror;

        /// <summary>
        /// Counts router presses for the whole scene and is never reset, so only the first press is
        /// free.
        /// </summary>
        private int click;
        
        public void Btn_ONU()
        {
            click++;

            // Second and later presses fail: click goes to 1 on the first press (animation), then
            // 2 (fail).
            if (click > 1)
            {
                DoFail("男主关路由器");
            }
            else
            {
                StartCoroutine("ManCloseONU");
            }
        }

        /// <summary>
        /// Plays 2.5 s of swaps: man frame for 0.5 s, scene Wi-Fi image 1 for 1 s, woman frame 1
        /// for 0.5 s. It then restores every image it changed.
        /// </summary>
        IEnumerator ManCloseONU() 
        {
            // Touch is blocked for the whole sequence and released only at its last line.
            ScreenTouch(true);
            
            ManImage[0].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            ManImage[0].SetActive(false);
            
            SceneWiFi[0].InVisiable();
            SceneWiFi[1].Visiable();
            yield return new WaitForSeconds(0.5f);
            yield return new WaitForSeconds(0.5f);
            
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            WomanImage[0].SetActive(true);
            WomanImage[1].SetActive(false);
            
            SceneWiFi[1].InVisiable();
            SceneWiFi[0].Visiable();
            
            ScreenTouch(false);
        }

        public void Btn_Crack()
        {
            if (Bag.IsSelect("M11FangDajing"))
            {
                Bag.UseItem(true);
                DoFail("男主受惊");
            }
        }

        public void Btn_Mirror()
        {
            if (Bag.IsSelect("M15TuZiWanOu"))
            {
                Bag.UseItem(true);
                
                StartCoroutine("ManInMirror");
            }
        }

        IEnumerator ManInMirror()
        {
            ManImage[3].SetActive(true);
            yield return new WaitForSeconds(0.25f);
            ManImage[3].SetActive(false);
            
            ManImage[4].SetActive(true);
            yield return new WaitForSeconds(0.25f);
            
            // The mask fades in over 1 s and back out over another 1 s, since a loop count of 2
            // with Yoyo covers both halves.
            Mask[0].DOFade(1, 1.0f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.Linear);
            yield return new WaitForSeconds(1.0f);
            
            // Shown after the 1 s wait, so the mirror appears at full mask opacity while the mask
            // fades back out.
            Mirror.SetActive(true);
            yield return new WaitForSeconds(1.0f);
            
            ScreenTouch(false);
        }
        
        /// <summary>
        /// Succeeds with no item or count check.
        /// </summary>
        public void Btn_MirrorONU()
        {
            Succ();
        }
        
        
        
        public override void DoFail(string operationName)
        {
            // Base handling runs before any scene-specific animation.
            base.DoFail(operationName);
            
            if (operationName == "男主关路由器")
            {
                StartCoroutine("ManCloseFail");
                // The router fail fails after 1.5 s, long enough for the 0.5 s ManCloseFail swap
                // to finish.
                AddStartCollect(1);
                Fail(1.5f, operationName);
            }
            else if (operationName == "男主受惊")
            {
                Mask[0].Show();
                Mask[1].Show();
                // Sound at 1 s, masks cleared and man frame 2 at 1.5 s, Fail at 3 s, so both
                // delayed steps play before the result. This fail passes 2 to AddStartCollect
                // where the router fail passes 1.
                DelayStart(1.0f, ()=>
                {
                    SoundManager.Instance.PlayEffect(SoundName.effect_猫);
                });

                DelayStart(1.5f, () =>
                {
                    for (int i = 0; i < Mask.Length; i++)
                    {
                        Mask[i].SetActive(false);
                    }

                    ManImage[2].SetActive(true);
                });
                
                Fail(3.0f, operationName);
                AddStartCollect(2);
            }
        }
        
        /// <summary>
        /// Unlike ManCloseONU, it leaves the man on frame 1 and the woman on frame 3 with no
        /// restore.
        /// </summary>
        IEnumerator ManCloseFail() 
        {
            ManImage[0].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            ManImage[0].SetActive(false);

            ManImage[1].SetActive(true);
            
            WomanImage[0].SetActive(false);
            WomanImage[3].SetActive(true);
            
        }
        
        public override void Succ()
        {
            base.Succ();
            
            // The Wi-Fi icon swaps at once, the woman changes 1 s later, and Success is called
            // with 2.5 s.
            WiFi[0].InVisiable();
            WiFi[1].Visiable();

            DelayStart(1.0f, () =>
            {
                WomanImage[0].SetActive(false);
                WomanImage[2].SetActive(true);
            });
            
            Success(2.5f);
        }
    }
}
