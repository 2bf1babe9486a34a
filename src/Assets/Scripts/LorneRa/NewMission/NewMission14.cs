/*
 * Runs a fish-tank scene. Using M18XianNuBang on the tank succeeds and plays the FishJump
 * coroutine, while a tap on the strip fails in one of two ways depending on whether M14ShuiPiao is
 * selected. DoFail starts the matching coroutine by name and calls Fail with a fixed delay, so
 * each delay must outlast its coroutine's steps.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    /// <summary>
    /// 鱼跃龙门
    /// </summary>
    public class NewMission14 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] FishAnim;
        public Image Fire;
        public Image Screen;
        public Image Effect;
        public void Btn_FishTank()
        {
            if (Bag.IsSelect(ItemName.M18XianNuBang))
            {
                Bag.UseItem(true);
                Succ();
            }
        }
        /// <summary>
        /// Any tap without M14ShuiPiao selected, including one with another item, goes to the kick
        /// failure.
        /// </summary>
        public void Btn_Strip()
        {
            if (Bag.IsSelect(ItemName.M14ShuiPiao))
            {
                Bag.UseItem(true);
                DoFail("水浇插座");
            }
            else
            {
                DoFail("男主拔插排被踢");
            }
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if (operationName == "水浇插座")
            {
                // Coroutines are started by name, so these strings must match the method names
                // Water and Fail1.
                StartCoroutine("Water");
                AddStartCollect(1);
                // Water's steps take 2.3 s (0.5 + 0.5 + 0.3 + 0.5 + 0.5), leaving about 1.2 s on
                // its final frame before the 3.5 s Fail.
                Fail(3.5f, operationName);
            }
            else if(operationName=="男主拔插排被踢")
            {
                StartCoroutine("Fail1");
                AddStartCollect(2);
                // Fail1 takes 1 s, so its final frame holds for about 1.5 s.
                Fail(2.5f, operationName);
            }
        }
        IEnumerator Water()
        {
            ManImage[0].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            ManImage[0].SetActive(false);
            ManImage[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            Fire.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            Screen.rectTransform.DOScale(0, 0.3f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(0.5f);
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            WomanImage[1].SetActive(false);
            WomanImage[2].SetActive(true);
            ManImage[1].SetActive(false);
            ManImage[2].SetActive(true);
        }

        IEnumerator Fail1()
        {
            ManImage[3].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
            yield return new WaitForSeconds(0.5f);
            WomanImage[1].SetActive(false);
            WomanImage[2].SetActive(true);
            ManImage[3].SetActive(false);
            ManImage[2].SetActive(true);
            SoundManager.Instance.PlayEffect(SoundName.effect_WomanAngry);

        }

        public override void Succ()
        {
            base.Succ();
            StartCoroutine("FishJump");
        }
        IEnumerator FishJump()
        {
            Effect.SetActive(true);
            // Four yoyo loops of 0.35 s take 1.4 s, matching the wait below, and an even loop
            // count ends back at the starting rotation.
            Effect.rectTransform.DOLocalRotate(new Vector3(0, 0, -30), 0.35f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.Linear);
            yield return new WaitForSeconds(1.4f);
            Effect.SetActive(false);
            FishAnim[0].SetActive(false);
            FishAnim[1].SetActive(true);
            SoundManager.Instance.PlayEffect(SoundName.effect_水溅出来);
            yield return new WaitForSeconds(0.5f);
            FishAnim[1].SetActive(false);
            FishAnim[2].SetActive(true);
            // The spark frame shows for 0.5 s before the fire replaces it.
            SoundManager.Instance.PlayEffect(SoundName.effect_电流声);
            yield return new WaitForSeconds(0.5f);
            FishAnim[2].SetActive(false);
            Fire.SetActive(true);
            yield return new WaitForSeconds(0.75f);
            // The scale to 0 takes 0.3 s, the same as the wait after it.
            Screen.rectTransform.DOScale(0, 0.3f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(0.3f);
            WomanImage[0].SetActive(false);
            WomanImage[3].SetActive(true);

            // The result opens about 4.45 s after FishJump starts (1.4 + 0.5 + 0.5 + 0.75 + 0.3 +
            // 1).
            yield return new WaitForSeconds(1f);

            Window_Result.Succ();
        }

    }
}
