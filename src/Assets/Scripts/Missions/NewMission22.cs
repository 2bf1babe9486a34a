/*
 * Runs a level where using "M22ShiZi" on Air briefly swaps its images and back the first time, and
 * fails on the second use. The item is not consumed, and the counter is never reset. Succ plays a
 * sound and, after a delay, swaps in WomanImage [1].
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新任务22：世界被毁灭了
/// 时间：深夜3点
/// 场景：房间 
/// 关卡事件：女主听见世界毁灭的声音
/// </summary>
namespace LorneRa
{
    public class NewMission22 : MissionBase
    {
        [Header("Ref")]
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] Air;

        private int click = 0;
        public void Btn_Air()
        {
            //检查点击的道具
            if (Bag.IsSelect("M22ShiZi"))
            {
                // Only clicks with the item selected are counted. Other clicks neither animate nor
                // move toward failure.
                click++;
                if (click > 1) { DoFail("女主美梦破碎"); }
                else
                {
                    ScreenTouch(true);
                    Air[0].SetActive(false);
                    Air[1].SetActive(true);

                    DelayStart(() =>
                    {
                        Air[1].SetActive(false);
                        Air[0].SetActive(true);
                        ScreenTouch(false);
                    });
                }
            }
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if (operationName == "女主美梦破碎")
            {
                // Unlike the first use, Air [0] is not restored afterwards, and the woman frame
                // changes once the delay passes.
                Air[0].SetActive(false);
                Air[1].SetActive(true);

                DelayStart(() =>
                {
                    Air[1].SetActive(false);
                    WomanImage[0].SetActive(false);
                    WomanImage[2].SetActive(true);
                });
                Fail(2.5f, operationName);//延迟后弹出失败
                AddStartCollect(1);
            }
        }
        public override void Succ()
        {
            base.Succ();

            SoundManager.Instance.PlayEffect(SoundName.effect_鸡鸣);
            // Air [0] is hidden and the woman frame changed inside the delayed callback, while
            // Success(2.5) is called right away.
            DelayStart(() =>
            {
                Air[0].SetActive(false);
                WomanImage[0].SetActive(false);
                WomanImage[1].SetActive(true);
            });

            Success(2.5f);
        }
    }
}
