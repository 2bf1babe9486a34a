/*
 * Runs a shop mission that is won by placing four discount labels on goods, while a child solves
 * sums shown on a timer. Update calls ChildCount every 3 seconds while waitTime runs. Setting
 * waitTime to exactly 0 pauses that cycle, which Btn_Child, DoFail and Succ use, and ChildContinue
 * resumes it with 2. Hitting the child with M15JieChi while the shown sum is wrong holds the
 * child's reply, and doing so while it is right fails. Btn_Pikachu gives the M15DaZheBiaoQian item
 * when M3XiangJiaoShouTao is used on a later tap.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class NewMission27 : MissionBase
    {
        public Image[] Cabinect;
        public Image[] PopSpecialOffer;
        public Image[] PopDiscount;
        public Image[] Price;
        public Text[] BoyNumber;
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image[] Pikachu;
        public Image Fastman;
        public Image ComputerScreen;

        /// <summary>
        /// Countdown to the next ChildCount. The starting 0.5 makes the first sum appear shortly
        /// after the scene starts.
        /// </summary>
        private float waitTime = 0.5f;
        private int number;
        /// <summary>
        /// Next goods slot for Btn_PopGoods, counting from 0 up to 4.
        /// </summary>
        private int index;
        /// <summary>
        /// Whether the sum last written by ChildCount is correct.
        /// </summary>
        private bool isChildRight;
        /// <summary>
        /// Counts ChildCount calls, and its parity picks a right or a wrong answer.
        /// </summary>
        private int right;
        /// <summary>
        /// 0 until Pikachu is first tapped, then 1.
        /// </summary>
        private int num;
        public void Btn_PickItem()
        {
            number++;
            if (number > 1)
            {
                GameDataManager.SetOperation("M27PickItem");
            }
        }

        private void Update()
        {
            // Neither test is true when waitTime is exactly 0, so 0 stops the cycle until
            // something sets it positive again. A positive value drops below zero on a later frame
            // and fires ChildCount once.
            if (waitTime > 0f)
            {
                waitTime -= Time.deltaTime;
            }
            if (waitTime < 0f)
            {
                ChildCount();
                waitTime = 3f;
            }
        }

        public void Btn_Cabinet(int index)
        {
            switch (index)
            {
                case 0:
                    if (Cabinect[0].isActiveAndEnabled)
                    {
                        Cabinect[0].SetActive(false);
                        Cabinect[1].SetActive(true);
                    }
                    else
                    {
                        Cabinect[0].SetActive(true);
                        Cabinect[1].SetActive(false);
                    }
                    break;
                case 1:
                    if (Cabinect[2].isActiveAndEnabled)
                    {
                        Cabinect[2].SetActive(false);
                        Cabinect[3].SetActive(true);
                    }
                    else
                    {
                        Cabinect[2].SetActive(true);
                        Cabinect[3].SetActive(false);
                    }
                    break;
                case 2:
                    if (Cabinect[4].isActiveAndEnabled)
                    {
                        Cabinect[4].SetActive(false);
                        Cabinect[5].SetActive(true);
                    }
                    else
                    {
                        Cabinect[4].SetActive(true);
                        Cabinect[5].SetActive(false);
                    }
                    break;
            }
        }
        /// <summary>
        /// 挂特价标签价格
        /// </summary>
        public void Btn_PopGoods()
        {
            // Each label fills slot index, hides Price[index] and shows the next price. Example:
            // on the fourth label, index goes from 3 to 4, Price[4] is shown and Succ runs, so
            // Price needs five entries and the other two arrays need four.
            if (Bag.IsSelect("M15DaZheBiaoQian"))
            {
                Bag.UseItem();
                PopSpecialOffer[index].SetActive(true);
                PopDiscount[index].SetActive(true);
                Price[index].SetActive(false);
                index++;
                Price[index].SetActive(true);
                if (index == 4)
                {
                    Succ();
                }
            }
        }
        /// <summary>
        /// 对小孩
        /// </summary>
        public void Btn_Child()
        {
           
            if(Bag.IsSelect("M15JieChi"))
            {
                Bag.UseItem();
                ManImage[0].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
                // The man image and impact sound come before this check, so they appear in both
                // outcomes.
                if (isChildRight)
                {
                    DoFail("小孩做对疑惑");
                    return;
                }
                // Zero freezes the timer, so the wrong sum stays on screen until ChildContinue.
                waitTime = 0f;
                ChildImage[0].SetActive(false);
                ChildImage[1].SetActive(true);
            }

        }

        /// <summary>
        /// 小孩算数
        /// </summary>
        private void ChildCount()
        {
            // The first call gives right a value of 1, which is odd, so the first sum is wrong,
            // and right and wrong alternate after that. Example: 3 and 4 give 7, and error is
            // drawn from 5 to 24 and redrawn while it equals 7.
            right++;
            System.Random random = new System.Random();
            int firstNumber = random.Next(0, 10);
            int secondNumber = random.Next(0, 10);
            int error= random.Next(5, 25);
            while (error == firstNumber + secondNumber)
            {
                error = random.Next(5, 25);
            }
            BoyNumber[0].text = firstNumber.ToString();
            BoyNumber[1].text = secondNumber.ToString();
            if (right % 2 == 0)
            {
                BoyNumber[2].text = (firstNumber + secondNumber).ToString();
                isChildRight = true;
            }
            else
            {
                BoyNumber[2].text = error.ToString();
                isChildRight = false;
            }
        }

        /// <summary>
        /// 小孩算术对话框点击
        /// </summary>
        public void ChildContinue()
        {
            // Resumes the cycle, so the next sum appears about 2 seconds later.
            waitTime = 2f;
            ChildImage[0].SetActive(true);
            ChildImage[1].SetActive(false);
            ManImage[0].SetActive(false);
        }

        /// <summary>
        /// 点击皮卡丘
        /// </summary>
        public void Btn_Pikachu()
        {
           
            // The first tap only reveals Pikachu[1] with its sound and returns, so items are
            // checked only from the second tap on.
            if(num==0)
            {
                Pikachu[1].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_皮卡);
                num = 1;
                return;
            }
            // Once "GetPikachu" is recorded, further taps do nothing.
            if (IsDo("GetPikachu")) return;
            if(Bag.IsSelect("M3XiangJiaoShouTao"))
            {
                Bag.UseItem();
                Bag.PopAddItem("M15DaZheBiaoQian",true,true);
                GameDataManager.SetOperation("GetPikachu");
                Pikachu[1].Hide();
            }
            else
            {
                DoFail("男主被皮卡丘电");
            }
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            // Stops the arithmetic cycle for every failure name.
            waitTime = 0f;
            if (operationName == "小孩做对疑惑")
            {
                ChildImage[0].SetActive(false);
                ChildImage[2].SetActive(true);

                Fail(1.5f, operationName);
                AddStartCollect(1);
            }
            else if (operationName == "男主被皮卡丘电")
            {
                ManImage[2].SetActive(true);

                Fail(1.5f, operationName);
                AddStartCollect(2);
            }
        }

        public override void Succ()
        {
            base.Succ();
            waitTime = 0f;
            // After 1, the pop-up closes and Fastman slides to anchored x -125 over 1, then the
            // woman switches images. The result window follows at 5 from the Succ call.
            DelayStart(1f,()=> 
            {
                MissionManager.Instance.ClosePop();
                Fastman.rectTransform.DOAnchorPosX(-125, 1).SetEase(Ease.Linear).OnComplete(() => 
                {
                    WomanImage[0].SetActive(false);
                    WomanImage[1].SetActive(true);
                });
            });
            DelayStart(5f, () => 
            {
                Window_Result.Succ();
            });

        }

    }
}
