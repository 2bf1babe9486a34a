/*
 * Drives a scene with a pop-up computer, a girlfriend's phone and scripted image sequences.
 * Buttons either open the pop-up, give a first-tap warning, or fall through to the DoFail and Succ
 * overrides, which close the pop-up and start a named coroutine. Coroutines are started by string,
 * so each name must match its method exactly. The click counter lasts for the object's lifetime
 * and is never reset here.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
	public class NewMission5 : MissionBase
	{
		public Image[] ManImage;
		public Image[] WomanImage;
		public Image[] Anim1;
		public Image[] Anim2;
		public Image[] SuccAnim;
		public Image[] ComputerPopUp;
		/// <summary>
		/// Counts taps on the phone. The first tap plays a warning, and every later tap fails.
		/// </summary>
		int click;

		public void Btn_Hackers()
		{
			// Paired with ScreenTouch(false) in the OnComplete of the second tween, so it is
			// released only when the 0.5 s scale finishes.
			ScreenTouch(true);
			ComputerPopUp[2].raycastTarget = false;
			ComputerPopUp[0].rectTransform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutCubic);
			ComputerPopUp[1].rectTransform.DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.5f).SetEase(Ease.OutCubic)
				.OnComplete(() => { ScreenTouch(false); });
		}

		public void Btn_GirlFriendPhone()
		{
			// Trace: the first tap sets click to 1 and plays StartAnim2. The second tap sets it to
			// 2, which is greater than 1, so the method fails and returns before ClosePop.
			click++;
			if (click > 1)
			{
				DoFail("女主拒接电话");
				return;
			}

			MissionManager.Instance.ClosePop();
			StartCoroutine("StartAnim2");
		}

		IEnumerator StartAnim1()
		{
			Btn_Move(1);
			yield return new WaitForSeconds(1f);
			Anim1[0].SetActive(false);
			Anim1[1].SetActive(true);
			yield return new WaitForSeconds(1f);
			Anim1[1].SetActive(false);
			Anim1[2].SetActive(false);
			Anim1[3].SetActive(true);
			Anim1[4].DOFade(1, 0.5f);
			yield return new WaitForSeconds(1f);
			Anim1[5].DOFade(1, 0.5f);
			Anim1[6].DOFade(1, 0.5f);

			yield return new WaitForSeconds(1f);
			WomanImage[0].SetActive(false);
			WomanImage[1].SetActive(true);
			Anim1[7].DOFade(1, 0.5f);
			yield return new WaitForSeconds(1f);
			Anim1[8].DOFade(1, 0.5f);
			yield return new WaitForSeconds(1f);
			WomanImage[1].SetActive(false);
			WomanImage[4].SetActive(true);
			SoundManager.Instance.PlayEffect(SoundName.effect_WomanAngry);
			Anim1[3].SetActive(false);
			Anim1[9].SetActive(true);
		}

		IEnumerator StartAnim2()
		{
			ScreenTouch(true);
			Btn_Move(1);
			yield return new WaitForSeconds(1f);
			Anim2[0].SetActive(false);
			Anim2[1].SetActive(true);
			yield return new WaitForSeconds(1f);
			WomanImage[0].SetActive(false);
			WomanImage[2].SetActive(true);
			yield return new WaitForSeconds(1f);
			WomanImage[0].SetActive(true);
			WomanImage[2].SetActive(false);

			yield return new WaitForSeconds(1f);
			Btn_Move(0);
			yield return new WaitForSeconds(0.5f);
			ScreenTouch(false);

			// The 20-unit time penalty is applied only at the end, after about 4.5 s of animation
			// and after touch is released.
			Bag.MissTime.TimeReduce(20);
		}

		IEnumerator SuccAnimation()
		{
			Btn_Move(1);
			yield return new WaitForSeconds(1f);
			SuccAnim[0].DOFade(1, 0.5f);
			SuccAnim[1].SetActive(true);
			yield return new WaitForSeconds(1f);
			WomanImage[0].SetActive(false);
			WomanImage[3].SetActive(true);
			yield return new WaitForSeconds(2f);
			Window_Result.Succ();
		}

		public override void DoFail(string operationName)
		{
			base.DoFail(operationName);
			// "女主吃醋" is not raised anywhere in this class. The phone button only raises the other
			// name.
			if (operationName == "女主吃醋")
			{
				MissionManager.Instance.ClosePop();
				StartCoroutine("StartAnim1");
				AddStartCollect(1);
				Fail(8, operationName);
			}
			else if (operationName == "女主拒接电话")
			{
				MissionManager.Instance.ClosePop();
				StartCoroutine("GirlFail");
				AddStartCollect(2);
				Fail(7.5f, operationName);
			}
		}

		IEnumerator GirlFail()
		{
			ScreenTouch(true);
			Btn_Move(1);
			yield return new WaitForSeconds(1f);
			Anim2[0].SetActive(false);
			Anim2[1].SetActive(true);
			yield return new WaitForSeconds(1f);
			WomanImage[0].SetActive(false);
			WomanImage[2].SetActive(true);
			yield return new WaitForSeconds(1f);
			WomanImage[0].SetActive(true);
			WomanImage[2].SetActive(false);
			// Unlike StartAnim2, this branch sets the timer slider to full and does not apply a
			// time penalty.
			Bag.MissTime.m_Slider.fillAmount = 1;
			yield return new WaitForSeconds(1f);
			Btn_Move(0);
			yield return new WaitForSeconds(1f);
			ManImage[0].SetActive(false);
			ManImage[1].SetActive(true);
		}

		public override void Succ()
		{
			base.Succ();
			// Left and Right are hidden before the pop-up closes. SuccAnimation then waits about 4
			// s in total before showing the result window.
			Left.SetActive(false);
			Right.SetActive(false);

			MissionManager.Instance.ClosePop();
			StartCoroutine("SuccAnimation");
		}
	}
}
