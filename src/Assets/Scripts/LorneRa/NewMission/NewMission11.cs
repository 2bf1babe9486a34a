/*
 * Runs one puzzle scene. It shows the Return button chosen by GameDataManager.Language and reacts
 * to taps on the man, the woman, the pool and Return. The pool takes two steps: a first tap turns
 * on the faucet, and a later tap with M25Wan selected trades it for M25ShuiWan. The woman accepts
 * M25ShuiWan, which ends the scene through Succ and its SuccAnim coroutine. Return goes to DoFail
 * with its single failure key.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class NewMission11 : MissionBase
    {
        public GameObject ManSign;
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] PoolImage;
        public Image GoldChain;
        public Image Phone;
        public Image[] BtnReturn;
        public Image[] WaterBowls;
        public Image[] ChatBubble;
        public Image FastMan;

        /// <summary>
        /// Lock for Btn_Man so repeated taps don't stack bubble tweens; it is set on entry and
        /// cleared by a delayed callback.
        /// </summary>
        private bool isActive;
        void Start()
        {
            // Language 1 shows BtnReturn[0] and 6 shows [2], while 2 and every other value share
            // [1], so the array needs at least three entries.
            switch (GameDataManager.Language)
            {
                case 1:
                    BtnReturn[0].SetActive(true);

                    break;
                case 2:
                    BtnReturn[1].SetActive(true);
                    break;
                case 6:
                    BtnReturn[2].SetActive(true);
                    break;
                default:
                    BtnReturn[1].SetActive(true);
                    break;
            }
        }

        public override void Btn_Man()
        {
            base.Btn_Man();

            if (isActive)
            {
                return;
            }

            isActive = true;

            SoundManager.Instance.PlayEffect(SoundName.effect_ManCry);
            ChatBubble[0].DOFade(1, 1).SetEase(Ease.Linear);
            ChatBubble[1].DOFade(1, 1).SetEase(Ease.Linear);
            // Timeline: the bubbles fade in over 0–1 s, start fading out at 2 s and are gone at 3
            // s. The lock below is released only then, so a new tap can't overlap the fade-out.
            DelayStart(2, () =>
            {
                ChatBubble[0].DOFade(0, 1).SetEase(Ease.Linear);
                ChatBubble[1].DOFade(0, 1).SetEase(Ease.Linear);
            });

            DelayStart(3, () =>
            {
                isActive = false;
            });
        }

        public void Btn_Woman()
        {
            if (Bag.IsSelect(ItemName.M25ShuiWan))
            {
                Bag.UseItem(true);
                GoldChain.SetActive(false);
                WaterBowls[0].SetActive(true);
                // Loops forever (-1), bobbing between the current Y and 7.
                WaterBowls[1].rectTransform.DOAnchorPosY(7, 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
                Succ();
            }
        }
        public void Btn_Pool()
        {
            if (!GameDataManager.GetOperation(Operation.OpenFaucet))
            {
                PoolImage[0].SetActive(true);
                GameDataManager.SetOperation(Operation.OpenFaucet);
                SoundManager.Instance.PlayEffect(SoundName.effect_水龙头流水声);
            }
            else if (GameDataManager.GetOperation(Operation.OpenFaucet) && Bag.IsSelect(ItemName.M25Wan))
            {
                Bag.UseItem(true);
                Bag.PopAddItem(ItemName.M25ShuiWan, true, true);
                GameDataManager.SetOperation(Operation.GetM25ShuiWan);
            }
        }
        public void Btn_Return()
        {
            DoFail("女主退货生气");
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);

            if (operationName == "女主退货生气")
            {
                MissionManager.Instance.ClosePop();
                FastMan.SetActive(true);
                ManImage[0].SetActive(false);
                ManImage[1].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[2].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_WomanAngry);
                Fail(1.5f, operationName);
                AddStartCollect(1);
            }
        }

        public override void Succ()
        {
            base.Succ();

            // The coroutine is started by its name, so renaming SuccAnim stops it from running;
            // the result window opens 2.5 s later (1 s plus 1.5 s).
            StartCoroutine("SuccAnim");

        }
        IEnumerator SuccAnim()
        {
            yield return new WaitForSeconds(1f);
            Phone.SetActive(false);
            ManImage[0].SetActive(false);
            ManSign.SetActive(true);
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Window_Result.Succ();
        }
    }
}
