/*
 * Handles a power-switch level that has no winning input of its own. Btn_Switch always fails with
 * "男主拉闸". DoFail also plays a courier-arrival failure. Succ briefly shows ScreenImage [1], then
 * collapses ScreenImage [0] to zero height.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新任务21：红色快递员
/// 时间：深夜两点半
/// 场景：电脑
/// 关卡事件：红色快递员拿到实物打算挂电脑，断电
/// </summary>
namespace LorneRa
{
    public class NewMission21 : MissionBase
    {
        [Header("Ref")]
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ScreenImage;
        public Image[] Robot;
        public RectTransform FastMan;

        public void Btn_Switch()
        {
            DoFail("男主拉闸");
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if (operationName == "男主拉闸")
            {
                ManImage[0].SetActive(true);

                DelayStart(0.5f, () =>
                {
                    SoundManager.Instance.PlayEffect(SoundName.effect_电流声);
                    ManImage[0].SetActive(false);
                    ManImage[1].SetActive(true);
                });
                Fail(2, operationName);//延迟后弹出失败
                AddStartCollect(1);
            }
            else if (operationName == "快递员上门")
            {
                // Open popups are closed first, then the courier walks to x = -225 in 0.75 s
                // before the last man frame appears.
                MissionManager.Instance.CloseAllPop();
                FastMan.DOAnchorPosX(-225, 0.75f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    ManImage[2].SetActive(true);
                });
                Fail(3, operationName);//延迟后弹出失败
                AddStartCollect(2);
            }
        }

        public override void Succ()
        {
            base.Succ();

            ScreenImage[1].SetActive(true);
            // The screen collapses over 0.25 s after a 0.75 s pause, so it ends at 1 s, inside the
            // 2 s before success.
            DelayStart(0.75f, () =>
            {
                ScreenImage[0].rectTransform.DOScaleY(0, 0.25f).SetEase(Ease.Linear);
            });

            Success(2);
        }
    }
}
