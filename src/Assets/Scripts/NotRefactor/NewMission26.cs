/*
 * Runs a mission with a timer, reset to 60 in Start, in which the player places six different bead
 * items on the magician. Once all six Beads images are active, Succ plays a fading light sequence
 * and shows the result window. Btn_Carpet needs the M16DouMaoBang item to move the cat and carpet,
 * and any other tap there fails with the cat attack. Btn_PickItem counts pickups into the
 * "M26PickTwo" operation, while the cabinet, light and TV buttons only swap images.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class NewMission26 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image[] Cabinect;
        public Image[] Light;
        public Image[] Carpet;
        public Image[] Cat;
        public Image[] Beads;
        public Image[] SuccAnim;
        public Image FastMan;
        public Image EmptyPurse;
        public Image ScreenImage;

        /// <summary>
        /// Pickups counted by Btn_PickItem. It is never reset in this class.
        /// </summary>
        private int number;
        /// <summary>
        /// Starts false, so the first Btn_Light tap shows Light[0] and hides Light[1].
        /// </summary>
        private bool isLight;

        private void Start()
        {
            Bag.MissTime.TimeReset(60f);
        }
        public void Btn_PickItem()
        {
            // Example: the first call makes number 1 and sets nothing. The second call makes it 2
            // and sets "M26PickTwo", and every later call sets it again.
            number++;
            if (number > 1)
            {
                GameDataManager.SetOperation("M26PickTwo");
            }
        }

        public void Btn_Cabinet(int index)
        {
            // Case k toggles Cabinect[2k] against Cabinect[2k+1]. Other indices are ignored.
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

        public void Btn_Light()
        {
            if (isLight)
            {
                Light[0].SetActive(false);
                Light[1].SetActive(true);
                isLight = false;
            }
            else
            {
                Light[0].SetActive(true);
                Light[1].SetActive(false);
                isLight = true;
            }
        }

        public void Btn_TV()
        {
            if (Bag.IsSelect("M2YaoKongQi"))
            {
                Bag.UseItem();
                ChildImage[0].SetActive(false);
                ChildImage[1].SetActive(true);
                ScreenImage.rectTransform.DOScaleY(1f, .5f).SetEase(Ease.Linear);
            }
        }
        /// <summary>
        /// 拆地毯
        /// </summary>
        public void Btn_Carpet()
        {
            // Without this item selected, even with nothing selected, the tap fails. Success
            // switches the carpet and cat to their moved images and shows ManImage[0].
            if(Bag.IsSelect("M16DouMaoBang"))
            {
                Bag.UseItem();
                Carpet[0].SetActive(false);
                Carpet[1].SetActive(true);
                Carpet[2].SetActive(false);
                Cat[0].SetActive(false);
                Cat[2].SetActive(true);
                Cat[3].SetActive(false);
                ManImage[0].SetActive(true);
            }
            else
            {
                DoFail("被猫抓");
            }
        }
        /// <summary>
        /// 魔法师
        /// </summary>
        public void Btn_Magic()
        {
            // Each tap uses only the first matching bead item in this order, and each item turns
            // on its own Beads slot, so the array needs six entries.
            if(Bag.IsSelect("M16YiXingZhu"))
            {
                Bag.UseItem();
                Beads[0].SetActive(true);
            }
            else if(Bag.IsSelect("M16ErXingZhu"))
            {
                Bag.UseItem();
                Beads[1].SetActive(true);
            }
            else if (Bag.IsSelect("M16SanXingZhu"))
            {
                Bag.UseItem();
                Beads[2].SetActive(true);
            }
            else if (Bag.IsSelect("M16SiXingZhu"))
            {
                Bag.UseItem();
                Beads[3].SetActive(true);
            }
            else if (Bag.IsSelect("M16WuXingZhu"))
            {
                Bag.UseItem();
                Beads[4].SetActive(true);
            }
            else if (Bag.IsSelect("M16LiuXingZhu"))
            {
                Bag.UseItem();
                Beads[5].SetActive(true);
            }
            // The completion check runs on every tap, even when no bead item was selected. Succ
            // hides all beads, so the condition is false right after success.
            if(Beads[0].isActiveAndEnabled&&Beads[1].isActiveAndEnabled&&Beads[2].isActiveAndEnabled&&
                Beads[3].isActiveAndEnabled&&Beads[4].isActiveAndEnabled&&Beads[5].isActiveAndEnabled)
            {
                Succ();
            }
        }

        public override void DoFail(string operationName)
        {
            // Only "被猫抓" has a branch here, and any other name does nothing. After 1, the man
            // switches images, the carpet and cat change, and Cat[1] jumps to anchored (823, -133)
            // in 0.1 with the cat sound. Fail is given 3.
            if(operationName=="被猫抓")
            {
                ManImage[1].SetActive(true);
                DelayStart(1f,()=> 
                {
                    ManImage[1].SetActive(false);
                    ManImage[2].SetActive(true);
                    Carpet[0].SetActive(false);
                    Carpet[1].SetActive(true);
                    Carpet[2].SetActive(false);
                    Cat[0].SetActive(false);
                    Cat[1].SetActive(true);
                    Cat[1].rectTransform.DOAnchorPos(new Vector2(823f,-133f),0.1f).SetEase(Ease.Linear);
                    SoundManager.Instance.PlayEffect(SoundName.effect_猫);
                });
                Fail(3f, operationName);
                AddStartCollect(1);
            }

        }

        public override void Succ()
        {
            base.Succ();
            for (int i = 0; i < Beads.Length; i++)
            {
                Beads[i].SetActive(false);
            }
            // Chain: SuccAnim[0] fades in over 0.3, then the sound plays and SuccAnim[1] fades in
            // over 0.5. The woman then switches images, and 1 later images 0 and 1 fade out while
            // image 2 fades in. That is about 2.1 in all, before the result at 4.
            SuccAnim[0].DOFade(1f, .3f).SetEase(Ease.Linear).OnComplete(() => 
            {
                SoundManager.Instance.PlayEffect(SoundName.effect_MagicSucc);
                SuccAnim[1].DOFade(1f, .5f).SetEase(Ease.Linear).OnComplete(()=> 
                {
                    WomanImage[0].SetActive(false);
                    WomanImage[1].SetActive(true);
                    DelayStart(1f,()=> 
                    {
                        SuccAnim[0].DOFade(0f, .3f).SetEase(Ease.Linear);
                        SuccAnim[1].DOFade(0f, .3f).SetEase(Ease.Linear);
                        SuccAnim[2].DOFade(1f, .2f).SetEase(Ease.Linear);
                    });
                });
            });
            // This delay counts from the Succ call, not from the end of the tween chain.
            DelayStart(4, () => 
            {
                Window_Result.Succ();
            });
        }



    }
}
