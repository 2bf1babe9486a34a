/*
 * Runs a power-switch scene: pulling the switch succeeds only with the glove item selected and
 * fails otherwise. Btn_TV, counted in the click field, allows one harmless remote press that
 * flickers the woman's screen and fails on the second. Btn_RepairRobot moves the robot down in two
 * one-second coroutine steps and records M3RobotMove when it finishes.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


namespace LorneRa
{
    public class NewMission3 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;

        public Image[] ScreenImage;
        public Image[] Robot;
        public Image[] Switch;



        /// <summary>
        /// Counts remote presses on the TV.
        /// </summary>
        private int click;


        public void Btn_Switch()
        {
            if (Bag.IsSelect("M3XiangJiaoShouTao"))
            {
                Bag.UseItem();
                Succ();
                return;
            }
            DoFail("男主拉闸");
        }


        public void Btn_TV()
        {
            // Without the remote selected, the press is ignored and not counted.
            if (!Bag.IsSelect("M2YaoKongQi"))
                return;

            click++;

            if (click > 1)
            {
                DoFail("男主关女主电视");
                return;
            }

            ScreenTouch(true);
            // Timeline: the screen closes over 0.5 s and the woman reacts at 0.5 s. The screen
            // reopens from 0.8 s to 1.3 s, the woman is restored at 1 s, and ScreenTouch(true) is
            // released at 1.5 s.
            ScreenImage[0].rectTransform.DOScaleY(0, .5f).SetEase(Ease.Linear);
            DelayStart(.5f, () =>
            {
                WomanImage[0].SetActive(false);
                WomanImage[1].SetActive(true);
            });

            DelayStart(.8f, () =>
            {
                ScreenImage[0].rectTransform.DOScaleY(1, .5f).SetEase(Ease.Linear);
            });

            DelayStart(1, () =>
            {
                WomanImage[0].SetActive(true);
                WomanImage[1].SetActive(false);
            });

            DelayStart(1.5f, () =>
            {
                ScreenTouch(false);
            });

        }


        public void Btn_RepairRobot()
        {
            // Started by name, so the string must match the RobotMove method exactly.
            StartCoroutine("RobotMove");
        }

        private IEnumerator RobotMove()
        {
            ScreenTouch(true);
            Robot[0].rectTransform.DOAnchorPosY(-65, 1f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(1f);
            // Reparenting Robot[1] under Robot[0] makes it travel with the second tween down to y
            // -220.
            Robot[1].rectTransform.SetParent(Robot[0].rectTransform);
            Robot[0].rectTransform.DOAnchorPosY(-220, 1).SetEase(Ease.Linear);
            // Robot[0] stops taking clicks and its Button is disabled; Robot[1] becomes the
            // clickable part.
            Robot[0].raycastTarget = false;
            Robot[0].GetComponent<Button>().enabled = false;
            Robot[1].raycastTarget = true;
            yield return new WaitForSeconds(1f);
            ScreenTouch(false);
            // Recorded only after the full two-second move.
            GameDataManager.SetOperation("M3RobotMove");
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);


            if (operationName == "男主拉闸")
            {
                ManImage[0].SetActive(true);

                DelayStart(.5f, () =>
                {
                    SoundManager.Instance.PlayEffect(SoundName.effect_电流声);
                    ManImage[0].SetActive(false);
                    ManImage[2].SetActive(true);
                });

                Fail(2f, operationName);

                AddStartCollect(1);
            }
            else if (operationName == "男主关女主电视")
            {
                ScreenImage[0].rectTransform.DOScaleY(0, .5f).SetEase(Ease.Linear);

                DelayStart(.5f, () =>
                {

                    ManImage[3].SetActive(true);
                    WomanImage[0].SetActive(false);
                    WomanImage[2].SetActive(true);
                });

                Fail(2f, operationName);

                AddStartCollect(2);

            }
        }


        public override void Succ()
        {
            base.Succ();

            ManImage[1].SetActive(true);

            DelayStart(.5f,()=> 
            {
                Switch[0].SetActive(false);
                Switch[1].SetActive(true);
                ScreenImage[0].SetActive(false);
            });

            DelayStart(1f,()=> 
            {
                ManImage[1].SetActive(false);
                WomanImage[4].SetActive(true);
            });

            // Ends the sequence after the switch and pose changes at 0.5 s and 1 s.
            Success(3f);
        }

    }
}
