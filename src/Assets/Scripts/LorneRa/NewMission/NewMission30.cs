/*
 * Runs a lottery-number scene: digit items go onto the TV one at a time to fill five Number slots,
 * and the result is decided as soon as the fifth slot is filled. Btn_TV keeps the Number images,
 * the TVNumber list and the index field in step. A click with no digit item selected removes the
 * last digit and returns its item to the bag. Start sets the mission timer to 60 and the waypoints
 * the losing ticket flies along in DoFail.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace LorneRa
{
    public class NewMission30 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image[] SuccAnim;
        public Image[] OldEffect;

        public RectTransform FlyLottery;

        public Image[] Number;
        public Sprite[] NumberSprites;

        public Image[] RedEnvelope;

        public PopBase PopLottery;

        public Image Mask;

        /// <summary>
        /// Five local waypoints for FlyLottery, filled in Start and used by DOLocalPath in DoFail.
        /// </summary>
        private Vector3[] m_Path = new Vector3[5];

        /// <summary>
        /// Values of the placed digits in slot order; its count always equals index.
        /// </summary>
        private List<int> TVNumber = new List<int>();
        private int number;

        /// <summary>
        /// Next free Number slot, which is also the number of digits placed.
        /// </summary>
        private int index;

        private void Start()
        {
            m_Path[0] = new Vector3(-180, 177);
            m_Path[1] = new Vector3(-130, 140);
            m_Path[2] = new Vector3(-195, 110);
            m_Path[3] = new Vector3(-115, 86);
            m_Path[4] = new Vector3(-180, 50);


            Bag.MissTime.TimeReset(60);
        }

        public void Btn_Child()
        {
            SoundManager.Instance.PlayEffect(SoundName.effect_ChildCry);
        }



        public void Btn_PickItem()
        {
            number++;

            // The flag is recorded on the fifth click and again on every later click, since number
            // keeps rising.
            if (number > 4)
            {
                GameDataManager.SetOperation("M30PickItem");
            }
        }


        public void Btn_RedEnvelope()
        {
            // The first click shows the second envelope image, slides it to x 70 and records
            // OpenRedEnvelope. Once that image is active, clicks open the lottery popup.
            if (RedEnvelope[1].isActiveAndEnabled)
            {
                PopLottery.Btn_Open();
            }
            else
            {
                RedEnvelope[1].SetActive(true);
                RedEnvelope[1].rectTransform.DOAnchorPosX(70, .5f).SetEase(Ease.Linear);
                GameDataManager.SetOperation("OpenRedEnvelope");
            }
        }

        public void Btn_TV()
        {
            // Item mapping: M19ShuZi0 gives sprite 0 and value 0, M19YingBi sprite 1 and 1,
            // M19ShuZi5 sprite 2 and 5, M19ShuZi31 sprite 3 and 31, M19ShuZi99 sprite 4 and 99.
            // The item is consumed and the next slot is filled.
            if (Bag.IsSelect("M19YingBi"))
            {
                Bag.UseItem();
                Number[index].sprite = NumberSprites[1];
                Number[index].SetNativeSize();
                Number[index].SetActive(true);
                index++;
                TVNumber.Add(1);
            }
            else if (Bag.IsSelect("M19ShuZi0"))
            {
                Bag.UseItem();
                Number[index].sprite = NumberSprites[0];
                Number[index].SetNativeSize();
                Number[index].SetActive(true);
                index++;
                TVNumber.Add(0);
            }
            else if (Bag.IsSelect("M19ShuZi5"))
            {
                Bag.UseItem();
                Number[index].sprite = NumberSprites[2];
                Number[index].SetNativeSize();
                Number[index].SetActive(true);
                index++;
                TVNumber.Add(5);
            }
            else if (Bag.IsSelect("M19ShuZi31"))
            {
                Bag.UseItem();
                Number[index].sprite = NumberSprites[3];
                Number[index].SetNativeSize();
                Number[index].SetActive(true);
                index++;
                TVNumber.Add(31);
            }
            else if (Bag.IsSelect("M19ShuZi99"))
            {
                Bag.UseItem();
                Number[index].sprite = NumberSprites[4];
                Number[index].SetNativeSize();
                Number[index].SetActive(true);
                index++;
                TVNumber.Add(99);
            }
            else
            {
                // With no digit item selected, the last digit is undone: its stored value picks
                // the item returned to the bag, and the slot image and list entry are removed.
                // Nothing happens when no slot is filled.
                if (index > 0)
                {
                    index--;

                    switch (TVNumber[index])
                    {
                        case 0:
                            Bag.PopAddItem("M19ShuZi0");
                            Number[index].SetActive(false);
                            TVNumber.RemoveAt(index);
                            break;
                        case 1:
                            Bag.PopAddItem("M19YingBi");
                            Number[index].SetActive(false);
                            TVNumber.RemoveAt(index);
                            break;
                        case 5:
                            Bag.PopAddItem("M19ShuZi5");
                            Number[index].SetActive(false);
                            TVNumber.RemoveAt(index);
                            break;
                        case 31:
                            Bag.PopAddItem("M19ShuZi31");
                            Number[index].SetActive(false);
                            TVNumber.RemoveAt(index);
                            break;
                        case 99:
                            Bag.PopAddItem("M19ShuZi99");
                            Number[index].SetActive(false);
                            TVNumber.RemoveAt(index);
                            break;

                    }
                }
            }


            // Checked after every click; index reaches 5 only when all five slots are filled.
            if (index > 4)
            {
                // Compares sprites slot by slot, so the winning values are 31, 5, 0, 99, 1. For
                // example, placing 31, 5, 0 and 99 and then the coin succeeds, while any other
                // order fails.
                if (Number[0].sprite == NumberSprites[3] && Number[1].sprite == NumberSprites[2]
                  && Number[2].sprite == NumberSprites[0] && Number[3].sprite == NumberSprites[4] && Number[4].sprite == NumberSprites[1])
                {
                    Succ();
                }
                else
                {
                    DoFail("彩票没中奖");
                }
            }
        }


        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);

            if (operationName == "彩票没中奖")
            {
                ManImage[0].SetActive(false);
                ManImage[1].SetActive(true);

                // Moves the ticket through the five m_Path points in local space over 2 seconds at
                // constant speed.
                FlyLottery.DOLocalPath(m_Path, 2, PathType.Linear, PathMode.Full3D, 10, null).SetEase(Ease.Linear);

                SoundManager.Instance.PlayEffect(SoundName.effect_ManCry);
                Fail(3f, operationName);

                AddStartCollect(1);
            }
        }

        public override void Succ()
        {
            base.Succ();

            // The callback waits until the mask's Show tween completes. It then pauses the timer,
            // hides the mask, resets Move to the origin and shows the celebration, with
            // SuccAnim[2], [3] and [4] following at 1.5, 2 and 2.5 s.
            Mask.Show().OnComplete(() =>
            {
                Bag.MissTime.TimePause();
                Mask.Hide();
                Move.anchoredPosition = new Vector2(0, 0);
                ManImage[0].SetActive(false);
                ManImage[2].SetActive(true);

                ChildImage[0].SetActive(false);
                ChildImage[1].SetActive(true);
                SuccAnim[0].SetActive(true);
                SuccAnim[1].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_欢呼);

                for (int i = 0; i < OldEffect.Length; i++)
                {
                    OldEffect[i].SetActive(false);
                }

                DelayStart(1.5f, () =>
                {
                    SuccAnim[2].SetActive(true);
                });

                DelayStart(2, () =>
                {
                    SuccAnim[3].SetActive(true);
                });

                DelayStart(2.5f, () =>
                {
                    SuccAnim[4].SetActive(true);
                });
            });


            // Timed from the Succ call, not from the mask callback: the mask shows again at 6 s,
            // before Success(7f).
            DelayStart(6, () =>
              {
                  Mask.Show();
              });

            Success(7f);

        }
    }
}
