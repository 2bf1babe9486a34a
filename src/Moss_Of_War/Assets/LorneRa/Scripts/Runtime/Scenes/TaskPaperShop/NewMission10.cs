/*
 * Runs a mission built on using items on objects: each Btn_ handler checks which bag item is
 * selected and either advances the puzzle or calls DoFail with a named failure. Winning needs a
 * set order: M10FangFengFu on the man, then M10FengMi on the pot, then M14HuaSao on the pot.
 * GameDataManager operation flags carry progress between these taps. DoFail maps each failure name
 * to its images, sound, fail delay and collection index, and Succ plays the win animation before
 * opening the result window.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class NewMission10 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image Grass;
        public Image BtnGrass;
        public Sprite[] GrassSprites;
        public Image[] Potted;
        public Image[] Flower;
        public Image[] Bees;
        public Image BigMom;
        /// <summary>
        /// Number of M14HuaSao uses on the grass so far; it also picks the next grass sprite.
        /// </summary>
        private int State;


        public void Btn_Grass()
        {
            // This use only unselects the item and does not consume it. Trace: State 0 shows
            // sprite 0, 1 shows sprite 1 and 2 shows sprite 2, and the third use makes State 3 and
            // fails.
            if (Bag.IsSelect("M14HuaSao"))
            {
                // Input is blocked for the 0.5-second animation so taps cannot overlap it.
                ScreenTouch(true);
                Bag.UnSelect();
                ManImage[1].SetActive(true);
                DelayStart(0.5f, delegate
                {
                    ScreenTouch(false);
                    ManImage[1].SetActive(false);
                    Grass.sprite = GrassSprites[State];
                    State++;
                    if (State > 2)
                    {
                        DoFail("杂草飞涨");
                    }
                });
            }
            else
            {
                // M17ChanZi works only while State is 0; after any M14HuaSao use the grass can no
                // longer be removed this way.
                if (State == 0)
                {
                    if(Bag.IsSelect("M17ChanZi"))
                    {
                        // Removing the grass adds M17ZaoCao to the bag, and using that on the pot
                        // fails.
                        Bag.PopAddItem("M17ZaoCao", true, true);
                        Grass.SetActive(false);
                        BtnGrass.SetActive(false);
                    }
                }


            }
        }

        public void Btn_Potted()
        {
            if (Bag.IsSelect("M17ZaoCao"))
            {
                Bag.UseItem(true);
                DoFail("种杂草");
            }
            else if (Bag.IsSelect("M10FengMi"))
            {
                // The item is used up before the check, whether or not this step succeeds.
                Bag.UseItem(true);
                // Succeeds only after Btn_Man recorded SetM10FangFengFu.
                if (IsDo("SetM10FangFengFu"))
                {
                    // Input stays blocked until the bee swap finishes and ManImage[8] returns.
                    ScreenTouch(true);
                    ManImage[8].SetActive(false);
                    ManImage[9].SetActive(true);
                    Bees[0].Hide();
                    Bees[1].Show().OnComplete(()=>
                    {
                        ManImage[8].SetActive(true);
                        ManImage[9].SetActive(false);
                        ScreenTouch(false);
                    });
                    GameDataManager.SetOperation("SetM10FengMi");
                }
                else
                {
                    DoFail("被蜜蜂蛰");
                }
            }
            else if (Bag.IsSelect("M14HuaSao"))
            {
                // Wins only once SetM10FengMi is recorded; before that the tap does nothing and
                // the item stays selected.
                if (IsDo("SetM10FengMi"))
                {
                    Bag.UseItem(true);
                    Succ();
                }
            }
        }

        public void Btn_Flower()
        {
            if (Bag.IsSelect("M17ChanZi"))
            {
                Bag.UseItem(true);
                DoFail("大妈制止");
            }
            else
            {
                // Finishing any running tween first keeps repeated taps from stacking rotations;
                // the wiggle then swings to 15 degrees and back twice, over 2 seconds.
                Flower[0].rectTransform.DOComplete(false);
                Flower[0].rectTransform.DOLocalRotate(new Vector3(0, 0, 15), 0.5f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo);
            }
        }

        public override void Btn_Man()
        {
            if (Bag.IsSelect("M10FangFengFu"))
            {
                Bag.UseItem(true);
                ManImage[0].SetActive(false);
                ManImage[8].SetActive(true);
                GameDataManager.SetOperation("SetM10FangFengFu");
            }
        }

        /// <summary>
        /// Each of the four known names shows its own images, passes Fail a delay and passes
        /// AddStartCollect a distinct index from 1 to 4; any other name runs only the base
        /// handling. The 2.3-second delays outlast the 0.8-second image swaps they start.
        /// </summary>
        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if (operationName == "杂草飞涨")
            {
                ManImage[2].SetActive(true);
                Fail(1.5f,operationName);
                AddStartCollect(1);
            }
            else if (operationName == "种杂草")
            {
                Potted[0].SetActive(true);
                Potted[1].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[1].SetActive(true);
                Fail(1.5f, operationName);
                AddStartCollect(2);
            }
            else if (operationName == "大妈制止")
            {
                ManImage[4].SetActive(true);
                DelayStart(0.8f, delegate
                {
                    ManImage[4].SetActive(false);
                    ManImage[5].SetActive(true);
                    BigMom.SetActive(true);
                    SoundManager.Instance.PlayEffect(SoundName.effect_Whistle);
                });
                Fail(2.3f, operationName);
                AddStartCollect(3);
            }
            else if (operationName == "被蜜蜂蛰")
            {
                ManImage[0].SetActive(false);
                ManImage[6].SetActive(true);
                DelayStart(0.8f, delegate
                {
                    ManImage[6].SetActive(false);
                    ManImage[7].SetActive(true);
                    SoundManager.Instance.PlayEffect(SoundName.effect_蜜蜂);
                });
                Fail(2.3f, operationName);
                AddStartCollect(4);
            }
        }

        /// <summary>
        /// The fade, the woman's image swap and the result window are spaced at 0.5, 1 and 2.5
        /// seconds, so each shows before the next.
        /// </summary>
        public override void Succ()
        {
            base.Succ();
            Potted[4].DOFade(1, 0.5f).SetEase(Ease.Linear);
            Potted[2].SetActive(true);
            Potted[3].SetActive(true);
            DelayStart(1, delegate
            {
                WomanImage[0].SetActive(false);
                WomanImage[2].SetActive(true);
            });
            DelayStart(2.5f, delegate
            {
                Window_Result.Succ();
            });
        }
    }
}
